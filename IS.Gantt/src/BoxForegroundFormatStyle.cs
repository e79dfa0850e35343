/*
 * Defines two serializable box format styles. BoxFormatStyle owns a glossy background and a
 * gradient border and draws a box either as a plain rectangle or as a rounded shape;
 * BoxForegroundFormatStyle adds a ForegroundStyle to it. Each class owns its style objects:
 * replacing one through a property setter disposes the old instance, and CleanupManagedResources
 * disposes the current ones before the base cleanup runs. GetObjectData writes each style under
 * its property name, and the serialization constructor reads it back by that same name. Clone
 * builds a new instance for the target context, and CopyTo swaps in clones of every style.
 */
#region Using

using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using IS.Foundation;
using Newtonsoft.Json;

#endregion

namespace IS.Gantt {
	#region Base Format Styles


	[Serializable]
	[XmlInclude( typeof( FormatStyleBase ) )]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	[DataContract]
	[JsonObject( MemberSerialization.OptIn )]
	public class BoxForegroundFormatStyle : BoxFormatStyle, ICloneable, ISerializable, INotifyPropertyChanged {
		#region Data Member (m_ForegroundStyle)

		/// <summary>
		/// Owned by this instance: the setter disposes the previous object, so a caller must not
		/// keep using a style after replacing it.
		/// </summary>
		protected ForegroundStyle m_ForegroundStyle;

		/// <summary>
		/// This property provides the ForegroundStyle object for this class.
		/// </summary>
		[DataMember]
		public virtual ForegroundStyle ForegroundStyle {
			get {
				return m_ForegroundStyle;
				}
			set {
				if(m_ForegroundStyle != value) {
					if(m_ForegroundStyle != null) { m_ForegroundStyle.Dispose(); }
					m_ForegroundStyle = value;
					}
				}
			}
		#endregion

		#region Ctor(s)

		public BoxForegroundFormatStyle() {
			InitCtor();
			}

		public BoxForegroundFormatStyle( IModelContext context )
			: base( context ) {
			InitCtor();
			}

		/// <summary>
		/// Runs after the BoxFormatStyle constructor has created the background and border, so an
		/// instance built by either constructor above has all three styles. It sets the field
		/// directly because there is no old value to dispose.
		/// </summary>
		private void InitCtor() {
			m_ForegroundStyle = new ForegroundStyle();
			}

		#endregion

		#region Utility Method

		private void FormatStyle_PropertyChanged( object sender, PropertyChangedEventArgs e ) {
			base.NotifyPropertyChanged( nameof( BoxForegroundFormatStyle ) );
			}

		#endregion
		#region MustOverride

		protected override int GetUnchangedHash() {
			// Chains the foreground style's SafeHash onto the hash that BoxFormatStyle computes
			// from its background and border.
			return base.GetUnchangedHash().CombineHash( m_ForegroundStyle.SafeHash() );
			}

		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[System.Security.Permissions.SecurityPermissionAttribute( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		public override void GetObjectData( SerializationInfo info, StreamingContext context ) {
			base.GetObjectData( info, context );
			// The entry key is nameof(ForegroundStyle), so renaming the property changes the key,
			// and the constructor below would no longer find data written under the old name.
			info.AddValue( nameof( ForegroundStyle ), m_ForegroundStyle, typeof( ForegroundStyle ) );
			}

		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public BoxForegroundFormatStyle( SerializationInfo info, StreamingContext context )
			: base( info, context ) {
			// This constructor does not run InitCtor, so the field starts null and the setter has
			// nothing to dispose. Entries with other names are ignored, and a value of the wrong
			// type becomes null through the as cast.
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while(enumerator.MoveNext()) {
				SerializationEntry entry = enumerator.Current;

				switch(entry.Name) {
					case nameof( ForegroundStyle ):
						ForegroundStyle = entry.Value as ForegroundStyle;
						break;
					}
				}
			}

		public override object CopyTo( FoundationItem retval, IModelContext targetContext ) {
			base.CopyTo( retval, targetContext );
			((BoxForegroundFormatStyle)retval).ForegroundStyle = (ForegroundStyle)m_ForegroundStyle.Clone();
			return retval;
			}
		protected override void CleanupManagedResources() {
			if(m_ForegroundStyle != null) {
				m_ForegroundStyle.Dispose();
				}
			base.CleanupManagedResources();
			}
		public override object Clone( IModelContext targetContext ) {
			return this.CopyTo( new BoxForegroundFormatStyle( targetContext ), targetContext );
			}
		#endregion

		}
	#endregion
	#region FormatStyles

	[Serializable]
	[XmlInclude( typeof( FormatStyleBase ) )]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	[DataContract]
	[JsonObject( MemberSerialization.OptIn )]
	public class BoxFormatStyle : FormatStyleBase, ICloneable, ISerializable, INotifyPropertyChanged {
		#region Data Member (m_BackgroundStyle)

		/// <summary>
		/// Owned by this instance, like the border field below; replacing either one through its
		/// setter disposes the old object.
		/// </summary>
		protected GlossyBackgroundStyle m_BackgroundStyle;

		/// <summary>
		/// This property provides the GlossyBackgroundStyle object for this class.
		/// </summary>
		[DataMember]
		public virtual GlossyBackgroundStyle BackgroundStyle {
			get {
				return m_BackgroundStyle;
				}
			set {
				if(m_BackgroundStyle != value) {
					if(m_BackgroundStyle != null) { m_BackgroundStyle.Dispose(); }
					m_BackgroundStyle = value;
					}
				}
			}
		#endregion

		#region Data Member (m_BorderStyle)

		protected GradientLineStyle m_BorderStyle;

		/// <summary>
		/// This property provides the GradientLineStyle object for this class.
		/// </summary>
		[DataMember]
		public GradientLineStyle BorderStyle {
			get {
				return m_BorderStyle;
				}
			set {
				if(m_BorderStyle != value) {
					if(m_BorderStyle != null) { m_BorderStyle.Dispose(); }
					m_BorderStyle = value;
					}
				}
			}
		#endregion


		#region Ctor(s)

		public BoxFormatStyle() {
			InitCtor();
			}

		public BoxFormatStyle( IModelContext context )
			: base( context ) {
			InitCtor();
			}

		private void InitCtor() {
			BackgroundStyle = new GlossyBackgroundStyle();
			BorderStyle = new GradientLineStyle();
			}

		#endregion

		#region Utility Method

		private void FormatStyle_PropertyChanged( object sender, PropertyChangedEventArgs e ) {
			base.NotifyPropertyChanged( nameof(BoxFormatStyle) );
			}

		#endregion
		#region MustOverride


		protected override int GetUnchangedHash() {
			return (base.GetUnchangedHash().CombineHash( m_BackgroundStyle.SafeHash() )).CombineHash( m_BorderStyle.SafeHash() );
			}

		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[System.Security.Permissions.SecurityPermissionAttribute( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		public override void GetObjectData( SerializationInfo info, StreamingContext context ) {
			base.GetObjectData( info, context );
			// Keys come from nameof, so renaming BackgroundStyle or BorderStyle stops data written
			// under the old names from being read back.
			info.AddValue( nameof( BackgroundStyle ), m_BackgroundStyle, typeof( GlossyBackgroundStyle ) );
			info.AddValue( nameof( BorderStyle ), m_BorderStyle, typeof( GradientLineStyle ) );
			}

		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public BoxFormatStyle( SerializationInfo info, StreamingContext context )
			: base( info, context ) {
			// Missing entries leave a style null, because InitCtor is not called here; entries
			// with unknown names are skipped.
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while(enumerator.MoveNext()) {
				SerializationEntry entry = enumerator.Current;

				switch(entry.Name) {
					case nameof( BackgroundStyle ):
						BackgroundStyle = entry.Value as GlossyBackgroundStyle;
						break;

					case nameof( BorderStyle ):
						BorderStyle = entry.Value as GradientLineStyle;
						break;
					}
				}
			}

		/// <summary>
		/// Draws a box shape
		/// </summary>
		/// <param name="gfx"></param>
		/// <param name="R"></param>
		/// <param name="barStyle"></param>
		public void DrawBox( Graphics gfx,Rectangle R, GanttControl.BarStyles barStyle ) {
			// Normal draws a plain rectangle, and any other bar style takes the rounded branch.
			// The fill comes before the border, so the border is painted on top.
			if(barStyle == GanttControl.BarStyles.Normal) {
				m_BackgroundStyle.FillRectangle( gfx, R );
				m_BorderStyle.DrawBox( gfx, R );
				}
			else {
				GraphicsPath gp = null;
				float d = 0;
				// GetRoundedRect gets half the height for both corner arguments: 10 for a
				// 20-pixel-high bar, and 7.5 for a 15-pixel-high bar, because dividing by 2.0 is
				// floating point.
				d = (float)(R.Height / 2.0);
				gp = FormatStyleExtensions.GetRoundedRect( R, d, d );
				// When GetRoundedRect returns null, nothing is drawn for this box.
				if(gp != null) {
					m_BackgroundStyle.FillPath( gfx, gp, R );
					m_BorderStyle.DrawPath( gfx, gp, R );
					}
				}
			}
		public override object CopyTo( IS.Foundation.FoundationItem retval, IModelContext targetContext ) {
			// After the base copies its data, both styles are cloned into the target; the setters
			// dispose the defaults that the target's constructor created.
			base.CopyTo( retval, targetContext );
			((BoxFormatStyle)retval).BackgroundStyle = (GlossyBackgroundStyle)m_BackgroundStyle.Clone();
			((BoxFormatStyle)retval).BorderStyle = (GradientLineStyle)m_BorderStyle.Clone();
			return retval;
			}
		protected override void CleanupManagedResources() {
			if(m_BackgroundStyle != null) {
				m_BackgroundStyle.Dispose();
				}
			if(m_BorderStyle != null) {
				m_BorderStyle.Dispose();
				}
			base.CleanupManagedResources();
			}
		public override object Clone( IModelContext targetContext ) {
			return this.CopyTo( new BoxFormatStyle( targetContext ), targetContext );
			}
		#endregion

		}
	#endregion
	}

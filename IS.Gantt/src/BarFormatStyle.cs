/*
 * Adds a percent-complete bar fill to a box foreground style: one nested BackgroundStyle that this
 * style owns. The owned instance is created in the normal constructors and disposed when it is
 * replaced or when this style is cleaned up. It is replaced by a copy obtained from Clone() on
 * CopyTo, and it is also included in the hash and in binary serialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Security.Permissions;
using IS.Foundation;

namespace IS.Gantt
{
	/// <summary>
	/// Defines style attributes for a box area.
	/// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
	[XmlInclude(typeof(FormatStyleBase))]
	[DataContract]
    [Newtonsoft.Json.JsonObject(Newtonsoft.Json.MemberSerialization.OptIn)]
	public class BarFormatStyle : BoxForegroundFormatStyle
	{
		#region Public members
		/// <summary>
		/// Owned by this instance; the setter and CleanupManagedResources dispose it, so callers
		/// should not keep using an instance that has been replaced.
		/// </summary>
		protected BackgroundStyle m_PercentBarFillStyle;
		[DataMember]
		public BackgroundStyle PercentBarFillStyle
		{
			get
			{
				return m_PercentBarFillStyle;
			}
			set
			{
				// Reference comparison makes reassigning the current instance a no-op, so it is
				// not disposed while still in use. The setter raises no PropertyChanged.
				if ( m_PercentBarFillStyle != value )
				{
					if ( m_PercentBarFillStyle != null ) m_PercentBarFillStyle.Dispose();
					m_PercentBarFillStyle = value;
				}
			}
		}
		#endregion
		#region Constructor/Destructor

		public BarFormatStyle()
		{
			InitCtor(null);
		}

		public BarFormatStyle(IModelContext context) : base(context)
		{
			InitCtor(context);
		}

		/// <summary>
		/// Gives every normally constructed bar style its own fill style bound to the same model
		/// context.
		/// </summary>
		private void InitCtor(IModelContext context)
		{
			PercentBarFillStyle = new BackgroundStyle(context);
		}
		#endregion
		#region Event Handlers
		private void FormatStyle_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			NotifyPropertyChanged("BarFormatStyle");
		}
		#endregion
		#region Format Style

		protected override int GetUnchangedHash()
		{
			// SafeHash on the nested style makes its settings part of this style's
			// change-detection hash.
			return base.GetUnchangedHash().CombineHash(m_PercentBarFillStyle.SafeHash());
		}

		#region Serialization
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[SecurityPermissionAttribute( SecurityAction.LinkDemand , Flags = SecurityPermissionFlag.SerializationFormatter )]
		public override void GetObjectData( SerializationInfo info , StreamingContext context )
		{
			base.GetObjectData (info, context);
			info.AddValue("PercentBarFillStyle" , m_PercentBarFillStyle , typeof(BackgroundStyle));
		}

		/// <summary>
		/// Does not call InitCtor, so the fill style is null unless the stream contains a
		/// "PercentBarFillStyle" entry. The entry is applied through the disposing setter.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public BarFormatStyle( SerializationInfo info , StreamingContext context ) : base (info, context)
		{
			SerializationInfoEnumerator enumerator = info.GetEnumerator();
			while ( enumerator.MoveNext() )
			{
				SerializationEntry e = enumerator.Current;
				switch ( e.Name )
				{
					case "PercentBarFillStyle":
						PercentBarFillStyle = e.Value as BackgroundStyle;
						break;
				}
			}
		}
		#endregion
		#region ICloneable Members
		public override object CopyTo(FoundationItem retval, IModelContext targetContext)
		{
			base.CopyTo (retval, targetContext);

			BarFormatStyle target = (BarFormatStyle)retval;
			// The target's own fill style, created by its constructor, is disposed by the setter
			// and replaced with the result of Clone() on the source's fill style rather than the
			// source's own reference, so the two owners do not share one instance.
			target.PercentBarFillStyle = (BackgroundStyle)m_PercentBarFillStyle.Clone();

			return retval;
		}
		protected override void CleanupManagedResources()
		{
			if ( m_PercentBarFillStyle != null ) m_PercentBarFillStyle.Dispose();
			base.CleanupManagedResources ();
		}

        public override object Clone(IModelContext targetContext)
        {
            // The new BarFormatStyle creates a fill style in its constructor, which CopyTo then
            // disposes and replaces.
            return this.CopyTo(new BarFormatStyle(targetContext), targetContext);
        }
		#endregion
		#endregion
	}
}

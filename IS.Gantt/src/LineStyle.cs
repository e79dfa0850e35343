/*
 * Describes how a line is drawn (color, dash style and width) and turns that into GDI+ pens and
 * drawing calls. Each property setter stores a value and raises a change notification only when
 * the value differs. The three values travel through XML (Color as a string via XmlColor),
 * data-contract/JSON and binary ISerializable serialization. They also feed the change-detection
 * hash and are copied field by field by CopyTo and Clone. The Draw helpers each build a
 * short-lived pen and skip drawing when the width is under one or the color is Color.Empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.Design;
using IS.Foundation;


namespace IS.Gantt
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[Serializable]	
	[DataContract] //Needed for RESTful JSON Serialization
	[JsonObject(MemberSerialization.OptIn)]
	[XmlInclude(typeof(IS.Gantt.FormatStyleBase))]
	public class LineStyle : FormatStyleBase, System.ICloneable, ISerializable
	{
		#region Public Properties
		/// <summary>
		/// Hidden from XML and data-contract serialization; XmlColor carries its value there
		/// instead. The != check avoids a notification when the same color is assigned again.
		/// </summary>
		[Category("Appearance"), Description("Line Color with alpha"), XmlIgnore]
		[DefaultValue(typeof(System.Drawing.Color), "Blue")]
		[IgnoreDataMember]
		public Color Color
		{
			get { return m_Color; }
			set
			{
				if (m_Color != value)
				{
					m_Color = value;
					this.NotifyPropertyChanged("Color");
				}
			}
		}

		/// <summary>
		/// Serialized form of Color for XML and data contracts, written and parsed by XmlHelpers.
		/// The setter goes through Color, so loading a different value raises the Color change
		/// notification.
		/// </summary>
		[Browsable(false), XmlElement("Color"), DataMember(Name = "Color")]
		[DefaultValue(typeof(string), "Blue")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string XmlColor
		{
			get
			{
				return XmlHelpers.SerializeColor(m_Color);
			}
			set
			{
				this.Color = XmlHelpers.DeserializeColor(value);
			}
		}


		/// <summary>
		/// StringEnumConverter writes this to JSON as the enum name, for example "Dash" rather than
		/// its number.
		/// </summary>
		[DefaultValue(DashStyle.Solid)]
		[Category("Appearance"), Description("Dash style")]
		[DataMember]
		[JsonConverter(typeof(StringEnumConverter))]
		public DashStyle DashStyle
		{
			get { return m_DashStyle; }
			set 
			{ 
				if (m_DashStyle != value)
				{
					m_DashStyle = value;
					this.NotifyPropertyChanged("DashStyle");
				}
			}
		}

		/// <summary>
		/// Values below 1.0 make every Draw helper return without drawing, though GetPen still
		/// builds a pen with them.
		/// </summary>
		[DefaultValue(1.0F)]
		[Category("Appearance"), Description("Line width")]
		[DataMember]
		public float LineWidth
		{
			get { return m_LineWidth; }
			set 
			{
				if (m_LineWidth != value)
				{
					m_LineWidth = value;
					this.NotifyPropertyChanged("LineWidth");
				}
			}
		}
		#endregion

		#region Constructor/Destructor
		public LineStyle() {}

		public LineStyle(IModelContext context) : base(context) {}
		#endregion

		/// <summary>
		/// Folds the base hash with color, dash style and width in that order, so all three take
		/// part in the result.
		/// </summary>
		protected override int GetUnchangedHash()
		{
			return HashExtensions.CombineHash(HashExtensions.CombineHash(HashExtensions.CombineHash(base.GetUnchangedHash(), m_Color.GetHashCode()), m_DashStyle.GetHashCode()), m_LineWidth.GetHashCode());
		}

		#region ISerializable Members
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Base data goes first; the three entries below are keyed by the names the
			// deserialization constructor matches on.
			base.GetObjectData(info, context);
			info.AddValue("Color", m_Color, typeof(System.Drawing.Color));
			info.AddValue("DashStyle", m_DashStyle, typeof(System.Drawing.Drawing2D.DashStyle));			
			info.AddValue("LineWidth", m_LineWidth);			
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public LineStyle(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
			// Walks every entry instead of asking for each name, so entries with other names are
			// passed over, and a missing entry leaves its field at the initializer value (Blue,
			// Solid, 1.0).
			System.Runtime.Serialization.SerializationInfoEnumerator enumerator = info.GetEnumerator();			
			while (enumerator.MoveNext())
			{
				System.Runtime.Serialization.SerializationEntry entry = enumerator.Current;
				switch (entry.Name)
				{
					case "Color":
						m_Color = (System.Drawing.Color)entry.Value;
						break;
					case "DashStyle":
						m_DashStyle = (System.Drawing.Drawing2D.DashStyle)entry.Value;
						break;
					case "LineWidth":
						m_LineWidth = (float)entry.Value;
						break;
				}
			}
		}
		#endregion

		/// <summary>
		/// returns new instanse of pen with parameters set
		/// </summary>
		/// <returns>Pen object</returns>
		public virtual Pen GetPen()
		{
			// The pen is not disposed here; the caller owns it and should dispose it. Unlike the
			// Draw helpers, this applies no width or empty-color check.
			Pen retval = new Pen(m_Color, m_LineWidth);
			retval.DashStyle = m_DashStyle;
			return retval;
		}

		#region Help Routines: Drawing
		/// <summary>
		/// Converts the coordinates to points and delegates, so the skip rule and pen handling live
		/// in the Point overload.
		/// </summary>
		public virtual void DrawLine(Graphics gfx, int x1, int y1, int x2, int y2)
		{
			this.DrawLine(gfx, new Point(x1, y1), new Point(x2, y2));
		}

		public virtual void DrawLine(Graphics gfx, Point p1, Point p2)
		{
			// Skip rule shared by all Draw helpers: a width of 0.5, for example, or Color.Empty
			// draws nothing. Color.Transparent is not equal to Color.Empty and still passes.
			if (m_LineWidth < 1.0F || m_Color == Color.Empty)
			{
				return;
			}

			// Each call creates and disposes its own pen, so no pen is held between calls.
			using (Pen pen = new Pen(m_Color, m_LineWidth))
			{
				pen.DashStyle = m_DashStyle;
				gfx.DrawLine(pen, p1, p2);
			}
		}


		public virtual void DrawLines(Graphics gfx, Point[] points)
		{
			if (m_LineWidth < 1.0F || m_Color == Color.Empty)
			{
				return;
			}
			using (Pen pen = new Pen(m_Color, m_LineWidth))
			{
				pen.DashStyle = m_DashStyle;
				gfx.DrawLines(pen, points);
			}
		}

		public virtual void DrawBox(Graphics gfx, Rectangle rect)
		{
			if (m_LineWidth < 1.0F || m_Color == Color.Empty)
			{
				return;
			}
			using (Pen pen = new Pen(m_Color, m_LineWidth))
			{
				pen.DashStyle = m_DashStyle;
				gfx.DrawRectangle(pen, rect);
			}


		}

		/// <summary>
		/// Same as the Rectangle overload, with the box given as separate integers.
		/// </summary>
		public virtual void DrawBox(Graphics gfx, int x, int y, int width, int height)
		{
			if (m_LineWidth < 1.0F || m_Color == Color.Empty)
			{
				return;
			}
			using (Pen pen = new Pen(m_Color, m_LineWidth))
			{
				pen.DashStyle = m_DashStyle;
				gfx.DrawRectangle(pen, x, y, width, height);
			}
		}

		public virtual void DrawPolygon(Graphics gfx, Point[] points)
		{
			if (m_LineWidth < 1.0F || m_Color == Color.Empty)
			{
				return;
			}
			using (Pen pen = new Pen(m_Color, m_LineWidth))
			{
				pen.DashStyle = m_DashStyle;

				gfx.DrawPolygon(pen, points);
			}
		}

		public virtual void DrawPath(Graphics gfx, GraphicsPath path)
		{
			if (m_LineWidth < 1.0F || m_Color == Color.Empty)
			{
				return;
			}

			using (Pen pen = new Pen(m_Color, m_LineWidth))
			{
				
				pen.DashStyle = m_DashStyle;
				gfx.DrawPath(pen, path);
			}
		}
		#endregion
		#region ICloneable Members
		public override object CopyTo(FoundationItem retval, IModelContext targetContext)
		{
			base.CopyTo(retval, targetContext);
			// The cast throws InvalidCastException when retval is not a LineStyle. Fields are
			// assigned directly, bypassing the setters, so the destination raises no change
			// notifications.
			LineStyle dest = (LineStyle)retval;
			// set properties
			dest.m_Color = m_Color;
			dest.m_DashStyle = m_DashStyle;
			dest.m_LineWidth = m_LineWidth;

			return retval;
		}

		public override object Clone(IModelContext targetContext)
		{
			// The new instance is created in the target context, then filled by CopyTo.
			return CopyTo(new LineStyle(targetContext), targetContext);
		}

		#endregion

		#region Protected Data Members
		/// <summary>
		/// Initial values match the DefaultValue attributes (Blue, Solid, 1.0), so the designer and
		/// XmlSerializer treat unchanged values as defaults.
		/// </summary>
		protected System.Drawing.Color m_Color = System.Drawing.Color.Blue;
		protected DashStyle m_DashStyle = DashStyle.Solid; // the type of line
		protected float m_LineWidth = 1.0F; // the width of the line in pixels
		#endregion
	}
}

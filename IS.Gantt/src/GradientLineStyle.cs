using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using IS.Foundation;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace IS.Gantt
{
	/// <summary>
	/// Line style that can draw its outlines with a gradient running from Color to ColorEffect
	/// across the bounds of the shape. Without Gradient it draws like a plain LineStyle.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[XmlInclude(typeof(FormatStyleBase))]
	[DataContract]
	[JsonObject(MemberSerialization.OptIn)]
	public class GradientLineStyle : LineStyle
	{
		#region Protected Data Members
		protected Color m_ColorEffect = Color.White;
		protected bool m_Gradient = false;
		protected LinearGradientMode m_GradientMode = LinearGradientMode.Vertical;
		protected GradientBlendStyle m_GradientBlendStyle = GradientBlendStyle.None;
		[NonSerialized]
		protected DefaultGradientBlends DefaultBlends = null;
		#endregion

		#region Public Properties
		[Category("Gradient"), Description("End color of the gradient"), XmlIgnore]
		[IgnoreDataMember]
		public Color ColorEffect
		{
			get { return m_ColorEffect; }
			set
			{
				if (m_ColorEffect != value)
				{
					m_ColorEffect = value;
					NotifyPropertyChanged("ColorEffect");
				}
			}
		}

		/// <summary>
		/// String form of ColorEffect for XML and JSON, where Color itself is ignored.
		/// </summary>
		[Browsable(false), XmlElement("ColorEffect"), DataMember(Name = "ColorEffect")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string XmlColorEffect
		{
			get { return XmlHelpers.SerializeColor(m_ColorEffect); }
			set { ColorEffect = XmlHelpers.DeserializeColor(value); }
		}

		[DefaultValue(false)]
		[Category("Gradient"), Description("Gradient on/off")]
		[DataMember]
		public bool Gradient
		{
			get { return m_Gradient; }
			set
			{
				if (m_Gradient != value)
				{
					m_Gradient = value;
					NotifyPropertyChanged("Gradient");
				}
			}
		}

		[DefaultValue(LinearGradientMode.Vertical)]
		[Category("Gradient"), Description("Gradient mode")]
		[DataMember]
		[JsonConverter(typeof(StringEnumConverter))]
		public LinearGradientMode GradientMode
		{
			get { return m_GradientMode; }
			set
			{
				if (m_GradientMode != value)
				{
					m_GradientMode = value;
					NotifyPropertyChanged("GradientMode");
				}
			}
		}

		[DefaultValue(GradientBlendStyle.None)]
		[Category("Gradient"), Description("Gradient blend style")]
		[DataMember]
		[JsonConverter(typeof(StringEnumConverter))]
		public GradientBlendStyle GradientBlendStyle
		{
			get { return m_GradientBlendStyle; }
			set
			{
				if (m_GradientBlendStyle != value)
				{
					m_GradientBlendStyle = value;
					NotifyPropertyChanged("GradientBlendStyle");
				}
			}
		}
		#endregion

		#region Constructor/Destructor
		public GradientLineStyle() {}

		public GradientLineStyle(IModelContext context) : base(context) {}
		#endregion

		protected override int GetUnchangedHash()
		{
			return base.GetUnchangedHash().CombineHash(m_ColorEffect.GetHashCode()).CombineHash(m_Gradient.GetHashCode())
				.CombineHash(m_GradientMode.GetHashCode()).CombineHash(m_GradientBlendStyle.GetHashCode());
		}

		#region ISerializable Members
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("ColorEffect", m_ColorEffect, typeof(Color));
			info.AddValue("Gradient", m_Gradient);
			info.AddValue("GradientMode", m_GradientMode, typeof(LinearGradientMode));
			info.AddValue("GradientBlendStyle", m_GradientBlendStyle, typeof(GradientBlendStyle));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public GradientLineStyle(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Entries are read by name; missing ones keep their field defaults.
			SerializationInfoEnumerator enumerator = info.GetEnumerator();
			while (enumerator.MoveNext())
			{
				SerializationEntry entry = enumerator.Current;
				switch (entry.Name)
				{
					case "ColorEffect":
						m_ColorEffect = (Color)entry.Value;
						break;
					case "Gradient":
						m_Gradient = (bool)entry.Value;
						break;
					case "GradientMode":
						m_GradientMode = (LinearGradientMode)entry.Value;
						break;
					case "GradientBlendStyle":
						m_GradientBlendStyle = (GradientBlendStyle)entry.Value;
						break;
				}
			}
		}
		#endregion

		#region Help Routines: Drawing
		/// <summary>
		/// Draws the path; with Gradient the pen is filled with a gradient over r.
		/// </summary>
		public virtual void DrawPath(Graphics gfx, GraphicsPath path, Rectangle r)
		{
			if (!m_Gradient)
			{
				DrawPath(gfx, path);
				return;
			}
			if (m_LineWidth < 1.0F || m_Color == Color.Empty)
			{
				return;
			}
			using (Pen pen = GetGradientPen(r))
			{
				gfx.DrawPath(pen, path);
			}
		}

		/// <summary>
		/// Draws the connected lines; with Gradient the pen is filled with a gradient over r.
		/// </summary>
		public virtual void DrawLines(Graphics gfx, Point[] points, Rectangle r)
		{
			if (!m_Gradient)
			{
				DrawLines(gfx, points);
				return;
			}
			if (m_LineWidth < 1.0F || m_Color == Color.Empty)
			{
				return;
			}
			using (Pen pen = GetGradientPen(r))
			{
				gfx.DrawLines(pen, points);
			}
		}

		/// <summary>
		/// A pen painted with the gradient from Color to ColorEffect. The brush rectangle is one
		/// pixel larger on each side, so a flat rectangle (a straight line) still gets a brush.
		/// </summary>
		protected virtual Pen GetGradientPen(Rectangle r)
		{
			if (DefaultBlends == null)
			{
				DefaultBlends = new DefaultGradientBlends();
			}
			r.Inflate(1, 1);
			using (var brush = new LinearGradientBrush(r, m_Color, m_ColorEffect, m_GradientMode))
			{
				// None and Linear keep the brush's even blend; the custom blends have no data here.
				if (m_GradientBlendStyle != GradientBlendStyle.None && m_GradientBlendStyle != GradientBlendStyle.Linear
					&& m_GradientBlendStyle != GradientBlendStyle.CustomBlend && m_GradientBlendStyle != GradientBlendStyle.CustomColorBlend)
				{
					brush.Blend = DefaultBlends.GetBlend(m_GradientBlendStyle);
				}
				return new Pen(brush, m_LineWidth) { DashStyle = m_DashStyle };
			}
		}
		#endregion

		#region ICloneable Members
		public override object CopyTo(FoundationItem retval, IModelContext targetContext)
		{
			base.CopyTo(retval, targetContext);
			GradientLineStyle dest = (GradientLineStyle)retval;
			dest.m_ColorEffect = m_ColorEffect;
			dest.m_Gradient = m_Gradient;
			dest.m_GradientMode = m_GradientMode;
			dest.m_GradientBlendStyle = m_GradientBlendStyle;
			return retval;
		}

		public override object Clone(IModelContext targetContext)
		{
			return CopyTo(new GradientLineStyle(targetContext), targetContext);
		}
		#endregion
	}
}

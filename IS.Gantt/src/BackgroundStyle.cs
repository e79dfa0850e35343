/*
 * Describes how a control background is painted and persisted. FillRectangle, FillPolygon and
 * FillPath each have an overload that uses the stored colour, effect colour and hatch settings,
 * and one that takes explicit values. The explicit overload falls back to the stored values when
 * the passed colour is empty. Each overload calls a virtual Impl method that builds a solid,
 * hatch, texture or linear gradient brush, fills the shape and disposes the brush. Only the
 * rectangle path draws the image layer afterwards. The style is persisted through ISerializable,
 * through DataContract/Json via the string-valued Xml* properties, and copied through
 * CopyTo/Clone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using IS.Foundation;
using Drawing2D = System.Drawing.Drawing2D;

namespace IS.Gantt
{
	/// <summary>
	/// Control background style manager class.
	/// It supports two background layer:
	/// 1. image layer, which eg. may be used to paint a company logo to a control background
	/// 2. gradiend & hatch layer.
	/// 3. hatch & texture background
	/// </summary>
	[Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
	[XmlInclude(typeof(FormatStyleBase))]
	[DataContract]
    [Newtonsoft.Json.JsonObject(Newtonsoft.Json.MemberSerialization.OptIn)]
	public class BackgroundStyle : FormatStyleBase
	{
		#region Private members
		/// <summary>
		/// Fill colour and second colour; m_ColorEffect is the gradient end colour and the hatch
		/// foreground colour, with m_Color as the hatch background.
		/// </summary>
		protected Color m_Color = SystemColors.Control;
        protected Color m_ColorEffect = Color.Blue;
        /// <summary>
        /// m_Gradient takes precedence over m_Hatch: when it is set, the hatch flag and hatch style
        /// are not used by any Fill method.
        /// </summary>
        protected bool m_Gradient = false, m_Hatch = false;
		/// <summary>
		/// Optional image layer. In FillRectangle it is drawn over the fill according to
		/// m_ImageLayout and m_ImageAlign. In FillPolygon and FillPath it becomes a texture brush
		/// when neither gradient nor hatch applies.
		/// </summary>
		protected Image m_Image = null;
		protected Drawing2D.LinearGradientMode m_GradientMode = Drawing2D.LinearGradientMode.Vertical;
		protected Drawing2D.HatchStyle m_HatchStyle = Drawing2D.HatchStyle.Horizontal;
		protected ImageLayout m_ImageLayout = ImageLayout.None;

        /// <summary>
        /// Chooses how the gradient brush's Blend is set. CustomBlend and CustomColorBlend use the
        /// public fields below, None keeps the brush's linear default, and any other value is
        /// looked up in DefaultBlends.
        /// </summary>
        protected GradientBlendStyle m_GradientBlendStyle = GradientBlendStyle.None;

		protected ContentAlignment m_ImageAlign = ContentAlignment.MiddleCenter;

	    /// <summary>
	    /// Created lazily by the first Fill*Impl call and reused afterwards. It is excluded from
	    /// binary serialization, so a deserialized instance starts without it and builds it on
	    /// first paint.
	    /// </summary>
	    [NonSerialized]
        protected DefaultGradientBlends DefaultBlends = null;
        /// <summary>
        /// Define a custom blend, please also set GradientBlendType to CustomBlend
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember] // Json.net build-in serializer
        [NonSerialized] // BinarySerializer (with [Serializable])
        [XmlIgnore]
        public Drawing2D.Blend CustomBlend;

        /// <summary>
        /// please also set GradientBlendType to CustomColorBlend
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember] // Json.net build-in serializer
        [NonSerialized] // BinarySerializer (with [Serializable])
        [XmlIgnore]
        public Drawing2D.ColorBlend CustomColorBlend;
		#endregion

		/// <summary>
		/// The parameterless constructor exists for serializers and designers; the context overload
		/// passes the model context to the base class.
		/// </summary>
		public BackgroundStyle() {}
		public BackgroundStyle(IModelContext context) : base(context) { }
		/// <summary>
		/// Combines every value that GetObjectData writes into one hash, so changing any persisted
		/// setting changes the result. CustomBlend and CustomColorBlend are not part of it.
		/// </summary>
		protected override int GetUnchangedHash()
		{
			return base.GetUnchangedHash().CombineHash(m_Image.SafeHash()).CombineHash(m_ImageLayout.GetHashCode()).CombineHash(m_ImageAlign.GetHashCode())
				.CombineHash(m_Color.GetHashCode()).CombineHash(m_Gradient.GetHashCode()).CombineHash(m_ColorEffect.GetHashCode()).CombineHash(m_GradientMode.GetHashCode()).CombineHash(m_GradientBlendStyle.GetHashCode())
				.CombineHash(m_Hatch.GetHashCode()).CombineHash(m_HatchStyle.GetHashCode());
		}

		#region Serialization
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[SecurityPermissionAttribute( SecurityAction.LinkDemand , Flags = SecurityPermissionFlag.SerializationFormatter )]
		public override void GetObjectData( SerializationInfo info , StreamingContext context )
		{
			// The base class writes its entries first; this class then adds its own under fixed
			// names, which the deserialization constructor matches by string.
			base.GetObjectData (info, context);
			info.AddValue("Color" , m_Color , typeof(Color));
			info.AddValue("Gradient" , m_Gradient );
			info.AddValue("ColorEffect" , m_ColorEffect , typeof(Color));
			info.AddValue("GradientMode" , m_GradientMode , typeof(System.Drawing.Drawing2D.LinearGradientMode));
			info.AddValue("GradientBlendStyle" , m_GradientBlendStyle , typeof(GradientBlendStyle));
			info.AddValue("Hatch" , m_Hatch );
			info.AddValue("HatchStyle" , m_HatchStyle , typeof(System.Drawing.Drawing2D.HatchStyle));
			// The Image object itself is stored, so it goes through the formatter's own
			// serialization of Image.
			info.AddValue("Image" , m_Image , typeof(Image));
			info.AddValue("ImageLayout" , m_ImageLayout , typeof(ImageLayout));
			info.AddValue("ImageAlign" , m_ImageAlign , typeof(ContentAlignment));
		}

		/// <summary>
		/// Walks every entry and picks up the known names. Unknown names are ignored, and a field
		/// whose name is absent keeps its default. CustomBlend and CustomColorBlend are never
		/// restored and must be reassigned after loading.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public BackgroundStyle( SerializationInfo info , StreamingContext context ) : base (info, context)
		{
			m_Color = SystemColors.Control;
			m_ColorEffect = Color.Blue;
			m_GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			m_ImageAlign = ContentAlignment.MiddleCenter;
			SerializationInfoEnumerator enumerator = info.GetEnumerator();
			while ( enumerator.MoveNext() )
			{
				SerializationEntry e = enumerator.Current;
				switch ( e.Name )
				{
					case "Color" :
						m_Color = (Color)e.Value;
						break;
					case "Gradient" :
						m_Gradient = (bool)e.Value;
						break;
					case "ColorEffect" :
						m_ColorEffect = (Color)e.Value;
						break;
					case "GradientMode" :
						m_GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)e.Value;
						break;
					case "GradientBlendStyle":
						m_GradientBlendStyle = (GradientBlendStyle)e.Value;
						break;
					case "Hatch" :
						m_Hatch = (bool)e.Value;
						break;
					case "HatchStyle" :
						m_HatchStyle = (System.Drawing.Drawing2D.HatchStyle)e.Value;
						break;
					case "Image" :
						// Uses "as" so that a null or non-Image value leaves the field null
						// instead of throwing.
						m_Image = e.Value as Image;
						break;
					case "ImageLayout" :
						m_ImageLayout = (ImageLayout)e.Value;
						break;
					case "ImageAlign" :
						m_ImageAlign = (ContentAlignment)e.Value;
						break;
				}
			}
		}
		#endregion

		#region Public functions
		/// <summary>
		/// Paints with the given colours but with this style's gradient flag, gradient mode, blend
		/// style and image. An empty colour ignores all passed values and uses the stored ones. An
		/// empty colorEffect is replaced by the stored effect colour; FillPolygon and FillPath do
		/// not do this.
		/// </summary>
		public void FillRectangle(Graphics gfx, Rectangle rect, Color color, Color colorEffect, bool hatch, System.Drawing.Drawing2D.HatchStyle hatchStyle)
		{
			if (!color.IsEmpty)
			{
				if (colorEffect.IsEmpty)
					colorEffect = m_ColorEffect;
				FillRectangleImpl(gfx, rect, color, colorEffect, hatch, hatchStyle);
			}
			else
				FillRectangle(gfx, rect);
		}

		/// <summary>
		/// Creates a background layer to a control based on the background style information.
		/// </summary>
		/// <param name="gfx">Device context</param>
		/// <param name="rect">Paint area</param>
		public void FillRectangle(Graphics gfx, Rectangle rect)
		{
			FillRectangleImpl(gfx, rect, m_Color, m_ColorEffect, m_Hatch, m_HatchStyle);
		}

		/// <summary>
		/// The brush is chosen in this order: gradient when m_Gradient is set, else hatch when the
		/// hatch argument is true, else solid colour. The image layer is then drawn on top of the
		/// fill.
		/// </summary>
		protected virtual void FillRectangleImpl(Graphics gfx, Rectangle rect, Color color, Color colorEffect, bool hatch, System.Drawing.Drawing2D.HatchStyle hatchStyle)
		{
			if ( DefaultBlends == null )
			{
				DefaultBlends = new DefaultGradientBlends();
			}
			// according to GDI+ specification rectangles with negative sizes or zero sizes 
			// are not supported.
			if ( rect.Width < 0 || rect.Height < 0 )
				return;
			Brush brush;
			if ( ! m_Gradient )
                brush = hatch ? new Drawing2D.HatchBrush(hatchStyle, colorEffect, color) : new SolidBrush(color);
			else
			{
				// Inflating the copy by one pixel on each side makes the gradient bounds wider
				// than the fill. For example, (10,10,100,20) becomes (9,9,102,22), so the filled
				// pixels lie inside the gradient rather than on the edge where it starts
				// repeating. The copy keeps rect itself unchanged for the fill and the image
				// layer.
				Rectangle rect1 = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height);
				rect1.Inflate(1,1);
				brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect1, color ,colorEffect, m_GradientMode);
				switch ( m_GradientBlendStyle )
				{
					// The custom blend objects are assigned by reference. A null custom blend
					// leaves the brush with its plain linear blend.
					case GradientBlendStyle.CustomBlend :
						if ( CustomBlend != null )
						{
							((System.Drawing.Drawing2D.LinearGradientBrush)brush).Blend = CustomBlend;
						}
						break;
					case GradientBlendStyle.CustomColorBlend :
						if ( CustomColorBlend != null )
						{
							((System.Drawing.Drawing2D.LinearGradientBrush)brush).InterpolationColors = CustomColorBlend;
						}
						break;
					case GradientBlendStyle.None :
						break;
					default	:	
						((System.Drawing.Drawing2D.LinearGradientBrush)brush).Blend = DefaultBlends.GetBlend(m_GradientBlendStyle);
						break;
				}
			}
			// The brush is disposed right after filling, because brushes hold GDI+ handles and
			// none is cached between calls.
			gfx.FillRectangle(brush , rect);
			brush.Dispose();

			// The image is drawn after the fill so it appears above the colour layer.
			if ( m_Image != null )
			{
				FillImage( gfx, rect );
			}
		}

        /// <summary>
		/// Create background layer for a control based on the background style information. 
		/// </summary>
		/// <param name="gfx">Device context</param>
		/// <param name="points">Points of the polygon</param>
        public void FillPolygon(Graphics gfx, Point[] points, Rectangle boundingRect, Color color, Color colorEffect, bool hatch, System.Drawing.Drawing2D.HatchStyle hatchStyle)
        {
            // An empty colour makes the stored style take over completely. Unlike FillRectangle,
            // an empty colorEffect is passed through unchanged.
            if (!color.IsEmpty)
            {
                FillPolygonImpl(gfx, points, boundingRect, color, colorEffect, hatch, hatchStyle);
            }
            else
                FillPolygon(gfx, points, boundingRect);
        }

        public void FillPolygon(Graphics gfx, Point[] points, Rectangle boundingRect)
        {
            FillPolygonImpl(gfx, points, boundingRect, m_Color, m_ColorEffect, m_Hatch, m_HatchStyle);
        }

        /// <summary>
        /// boundingRect only sizes the gradient; the polygon itself is filled with the points. No
        /// separate image layer is drawn. Instead, without gradient or hatch, a set image becomes a
        /// tiling texture brush in place of the solid colour.
        /// </summary>
        protected virtual void FillPolygonImpl(Graphics gfx, Point[] points, Rectangle boundingRect, 
            Color color, Color colorEffect, bool hatch, System.Drawing.Drawing2D.HatchStyle hatchStyle)
        {
			if ( DefaultBlends == null )
			{
				DefaultBlends = new DefaultGradientBlends();
			}
            Brush brush;
            if (!m_Gradient)
                brush = hatch ? new Drawing2D.HatchBrush(hatchStyle, colorEffect, color) 
					: ( m_Image == null ? (Brush)(new SolidBrush(color)) : (Brush)(new System.Drawing.TextureBrush(m_Image)));
            else
            {
                // boundingRect is a value-type parameter, so inflating it changes only this
                // method's copy.
                boundingRect.Inflate(1, 1);
                brush = new System.Drawing.Drawing2D.LinearGradientBrush(boundingRect, color, colorEffect, m_GradientMode);
                switch (m_GradientBlendStyle)
                {
                    case GradientBlendStyle.CustomBlend:
                        if (CustomBlend != null)
                        {
                            ((System.Drawing.Drawing2D.LinearGradientBrush)brush).Blend = CustomBlend;
                        }
                        break;
                    case GradientBlendStyle.CustomColorBlend:
                        if (CustomColorBlend != null)
                        {
                            ((System.Drawing.Drawing2D.LinearGradientBrush)brush).InterpolationColors = CustomColorBlend;
                        }
                        break;
                    case GradientBlendStyle.None:
                        break;
                    default:
						((System.Drawing.Drawing2D.LinearGradientBrush)brush).Blend = DefaultBlends.GetBlend(m_GradientBlendStyle);
                        break;
                }
            }

            gfx.FillPolygon(brush, points);
            brush.Dispose();
        }

		/// <summary>
		/// Create background layer for a control based on the background style information. 
		/// </summary>
		/// <param name="gfx">Device context</param>
		/// <param name="path">Path to fill</param>
		public void FillPath(Graphics gfx, System.Drawing.Drawing2D.GraphicsPath path, Rectangle boundingRect, Color color, Color colorEffect, bool hatch, System.Drawing.Drawing2D.HatchStyle hatchStyle)
		{
			if (!color.IsEmpty)
			{
				FillPathImpl(gfx, path, boundingRect, color, colorEffect, hatch, hatchStyle);
			}
			else
				FillPath(gfx, path, boundingRect);
		}

		public void FillPath(Graphics gfx, System.Drawing.Drawing2D.GraphicsPath path, Rectangle boundingRect)
		{
			FillPathImpl(gfx, path, boundingRect, m_Color, m_ColorEffect, m_Hatch, m_HatchStyle);
		}

		/// <summary>
		/// Works the same way as FillPolygonImpl, with a GraphicsPath in place of the point array:
		/// the gradient is sized from the inflated bounding rectangle, and without gradient or
		/// hatch an image becomes a texture brush.
		/// </summary>
		protected virtual void FillPathImpl(Graphics gfx, System.Drawing.Drawing2D.GraphicsPath path, Rectangle boundingRect, 
			Color color, Color colorEffect, bool hatch, System.Drawing.Drawing2D.HatchStyle hatchStyle)
		{
			if ( DefaultBlends == null )
			{
				DefaultBlends = new DefaultGradientBlends();
			}
			Brush brush;
			if (!m_Gradient)
				brush = hatch ? new Drawing2D.HatchBrush(hatchStyle, colorEffect, color) 
					: ( m_Image == null ? (Brush)(new SolidBrush(color)) : (Brush)(new System.Drawing.TextureBrush(m_Image)));
			else
			{
				boundingRect.Inflate(1,1);
				brush = new System.Drawing.Drawing2D.LinearGradientBrush(boundingRect, color , colorEffect, m_GradientMode);
				switch ( m_GradientBlendStyle )
				{
					case GradientBlendStyle.CustomBlend :
						if ( CustomBlend != null )
						{
							((System.Drawing.Drawing2D.LinearGradientBrush)brush).Blend = CustomBlend;
						}
						break;
					case GradientBlendStyle.CustomColorBlend :
						if ( CustomColorBlend != null )
						{
							((System.Drawing.Drawing2D.LinearGradientBrush)brush).InterpolationColors = CustomColorBlend;
						}
						break;
					case GradientBlendStyle.None :
						break;
					default:
                        ((System.Drawing.Drawing2D.LinearGradientBrush)brush).Blend = DefaultBlends.GetBlend(m_GradientBlendStyle);
						break;
				}
			}

			gfx.FillPath(brush, path);
			brush.Dispose();
		}
		#endregion

		#region Private functions
		#region Image related
		/// <summary>
		/// Requires m_Image to be non-null, since its size is read at once. imageRect starts at the
		/// top-left of rect with the image's natural size, and each layout then adjusts or ignores
		/// it.
		/// </summary>
		public void FillImage( Graphics gfx, Rectangle rect )
		{
			Rectangle imageRect = new Rectangle(rect.Left , rect.Top, m_Image.Width , m_Image.Height);
			switch ( m_ImageLayout )
			{
				case ImageLayout.None:
				case ImageLayout.Zoom:
					if ( m_ImageLayout == ImageLayout.Zoom)
					{
						// Zoom keeps the aspect ratio by taking the smaller of the two scale
						// factors. For rect 200x100 and a 50x50 image, the factors are 4 and 2, so
						// the ratio is 2 and the image is drawn at 100x100. Ceiling rounds
						// fractional sizes up.
						float ratio = Math.Min((float) rect.Width / (float)m_Image.Size.Width , (float) rect.Height / (float)m_Image.Size.Height);
						imageRect.Width = (int)Math.Ceiling(m_Image.Width * ratio);
						imageRect.Height = (int)Math.Ceiling(m_Image.Height * ratio);
                        
					}
					
					// TopLeft and any value not listed keep the starting position at rect's
					// top-left. Centering uses integer division: rect width 100 and image width 41
					// give an offset of 29.
					switch ( m_ImageAlign ) // please note top-left is the 'default'-case
					{
						case ContentAlignment.TopCenter:
							// With MiddleCenter and the zoomed 100x100 image in a 200x100 rect, X
							// becomes Left+50 and Y stays Top.
							imageRect.X = rect.Left + ((rect.Width - imageRect.Width)/2);
							break;
						case ContentAlignment.TopRight:
							imageRect.X = (rect.Right - imageRect.Width);
							break;
						case ContentAlignment.MiddleLeft:
							imageRect.Y = rect.Top + ((rect.Height - imageRect.Height) / 2);
							break;
						case ContentAlignment.MiddleCenter:
							imageRect.X = rect.Left + ((rect.Width - imageRect.Width)/2);
							imageRect.Y = rect.Top + ((rect.Height - imageRect.Height) / 2);
							break;
						case ContentAlignment.MiddleRight:
							imageRect.X = (rect.Right - imageRect.Width);
							imageRect.Y = rect.Top + ((rect.Height - imageRect.Height) / 2);
							break;
						case ContentAlignment.BottomLeft:
							imageRect.Y = (rect.Bottom - imageRect.Height);
							break;
						case ContentAlignment.BottomCenter:
							imageRect.X = rect.Left + ((rect.Width - imageRect.Width)/2);
							imageRect.Y = (rect.Bottom - imageRect.Height);
							break;
						case ContentAlignment.BottomRight:
							imageRect.X = (rect.Right - imageRect.Width);
							imageRect.Y = (rect.Bottom - imageRect.Height);
							break;
					}
					// Under None the image keeps its natural size, so it can extend past rect when
					// it is larger than the area.
					gfx.DrawImage( m_Image , imageRect);
					break;
				case ImageLayout.Stretch:
					// Stretch ignores the aspect ratio and alignment and fills rect exactly.
					gfx.DrawImage( m_Image , rect );
					break;
				case ImageLayout.Tile:
					// The texture brush tiles from the Graphics coordinate origin, not from rect's
					// corner, so the pattern lines up across neighbouring areas.
					TextureBrush imageBrush = new TextureBrush(m_Image);
					gfx.FillRectangle(imageBrush , rect);
					imageBrush.Dispose();
					break;
				case ImageLayout.Center:
					// Center ignores m_ImageAlign and always centres at natural size. A
					// 40-pixel-wide image in a 100-pixel rect starts at Left+30.
					imageRect.X = rect.Left + ((rect.Width - m_Image.Width) / 2);
					imageRect.Y = rect.Top + ((rect.Height - m_Image.Height) / 2);
					gfx.DrawImage( m_Image , imageRect);
					break;
			}
		}
		#endregion
		#region Format Style
		/// <summary>
		/// The image and custom blends are shared by reference, not duplicated; the source and the
		/// target refer to the same Image, so disposing one style leaves the image used by the
		/// other intact.
		/// </summary>
		public override object CopyTo(FoundationItem retval, IModelContext targetContext)
		{
			// Copies into an existing instance, which must be a BackgroundStyle or the cast
			// throws. The base class copies its own state first.
			base.CopyTo (retval, targetContext);
			
			BackgroundStyle target = ( (BackgroundStyle) retval);
			target.m_Color = m_Color;
			target.m_ColorEffect = m_ColorEffect;
			target.m_Gradient = m_Gradient;
			target.m_GradientMode = m_GradientMode;
			target.m_Hatch = m_Hatch;
			target.m_HatchStyle = m_HatchStyle;
			target.m_Image = m_Image;
			target.m_ImageAlign = m_ImageAlign;
			target.m_ImageLayout = m_ImageLayout;
			target.m_GradientBlendStyle = m_GradientBlendStyle;
			target.CustomBlend = CustomBlend;
			target.CustomColorBlend = CustomColorBlend;
			return target;
		}

		protected override void CleanupManagedResources()
		{
			// Only releases the reference; the image may be shared with a copy made by CopyTo or
			// be supplied by the caller, so it is not disposed here.
			m_Image = null;
			base.CleanupManagedResources ();
		}
		#endregion
		#endregion
		#region Format-Properties

		/// <summary>
		/// The setters of this and the following properties raise PropertyChanged, with the
		/// property name, only when the value actually changes.
		/// </summary>
		[Category("Appearance")]
        [DefaultValue(typeof(Color), "Control")]
		[Description("Fill Color with alpha")]
		[System.Runtime.Serialization.IgnoreDataMember] // Json.net build-in serializer
		[XmlIgnore] // Replaced with XmlColor
		public Color Color
		{
			get
			{
				return m_Color;
			}
			set
			{
				if ( m_Color != value )
				{
					m_Color = value;
					NotifyPropertyChanged("Color");
				}
			}
		}

        /// <summary>
        /// String form of Color for XML and DataContract/Json, which skip the Color property. The
        /// setter goes through Color, so loading a value also raises the change notification.
        /// </summary>
        [DefaultValue(typeof(String), "Control")]
		[DataMember(Name = "Color")] // instead of ObjectName with the property type = Color
		[XmlElement("Color")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public String XmlColor
		{
			get
			{
				return XmlHelpers.SerializeColor(m_Color);
			}
			set
			{
				// Whatever colour DeserializeColor returns for the string is assigned through the
				// Color setter.
				Color = XmlHelpers.DeserializeColor(value);
			}
		}

		[Category("Gradient")]
		[Description("Gradient on/off")]
        [DefaultValue(false)]
        [DataMember]
		public bool Gradient
		{
			get {return m_Gradient; }
			set 
			{ 
				if ( m_Gradient != value )
				{
					m_Gradient = value; 
					NotifyPropertyChanged("Gradient");
				}
			}
		}

		[Category("Gradient")]
		[Description("Gradient/Hatch color")]
        [DefaultValue(typeof(Color), "Blue")]
		[System.Runtime.Serialization.IgnoreDataMember] // Json.net build-in serializer
		[XmlIgnore] // Replaced with XmlColorEffect
		public Color ColorEffect
		{
			get { return m_ColorEffect; }
			set 
			{ 
				if ( m_ColorEffect != value )
				{
					m_ColorEffect = value; 
					NotifyPropertyChanged("ColorEffect");
				}
			}
		}

		/// <summary>
		/// String form of ColorEffect for XML and data-contract serialization; the setter goes
		/// through ColorEffect so the notification fires.
		/// </summary>
		[XmlElement("ColorEffect")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(typeof(String), "Blue")]
		[DataMember(Name = "ColorEffect")]
		public String XmlColorEffect
		{
			get
			{
				return XmlHelpers.SerializeColor(m_ColorEffect);
			}
			set
			{
				ColorEffect = XmlHelpers.DeserializeColor(value);
			}
		}

		[Category("Gradient")]
		[Description("Gradient mode")]
		[DefaultValue(Drawing2D.LinearGradientMode.Vertical)]
		[DataMember]
		[Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
		public Drawing2D.LinearGradientMode GradientMode
		{
			get { return m_GradientMode; }
			set 
			{
				if ( m_GradientMode != value )
				{
					m_GradientMode = value;
					NotifyPropertyChanged("GradientMode");
				}
			}
		}

		[Category("Gradient")]
		[Description("Gradient blend style")]
		[DefaultValue(GradientBlendStyle.None)]
		[DataMember]
		[Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
		public GradientBlendStyle GradientBlendStyle
		{
			get
			{
				return m_GradientBlendStyle;
			}
			set
			{
				if ( m_GradientBlendStyle != value )
				{
					m_GradientBlendStyle = value;
					NotifyPropertyChanged("GradientBlendStyle");
				}
			}
		}

		[Category("Hatch")]
		[Description("Hatch on/off")]
		[DefaultValue(false)]
		[DataMember]
		public bool Hatch
		{
			get { return m_Hatch; }
			set 
			{
				if ( m_Hatch != value )
				{
					m_Hatch = value;
					NotifyPropertyChanged("Hatch");
				}
			}
		}

		[Category("Hatch")]
		[Description("Hatch Style")]
		[DefaultValue(Drawing2D.HatchStyle.Horizontal)]
		[DataMember]
		[Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
		public Drawing2D.HatchStyle HatchStyle
		{
			get { return m_HatchStyle; }
			set 
			{
				if ( m_HatchStyle != value )
				{
					m_HatchStyle = value;
					NotifyPropertyChanged("HatchStyle");
				}
			}
		}
        
		/// <summary>
		/// Comparison is by reference, so assigning the same Image instance again raises no
		/// notification. The style does not dispose an image it replaces.
		/// </summary>
		[Category("Image")]
		[Description("Background image")]
		[System.Runtime.Serialization.IgnoreDataMember] // Json.net build-in serializer
		[XmlIgnore] // Replaced with XmlImage
		public Image Image 
		{
			get { return m_Image; }
			set 
			{
				if ( m_Image != value )
				{
					m_Image = value; 
					NotifyPropertyChanged("Image");
				}
			}
		}

		/// <summary>
		/// Carries the image as a string for XML and DataContract/Json via XmlHelpers; setting it
		/// replaces Image through the notifying setter.
		/// </summary>
		[DataMember(Name = "Image")]
		[Browsable(false)]
		[XmlElement("Image")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public String XmlImage
		{
			get
			{
				return XmlHelpers.SerializeImage(m_Image);
			}
			set
			{
				Image = XmlHelpers.DeserializeImage(value);
			}
		}

		[Category("Image")]
		[Description("Image layout")]
		[DefaultValue(ImageLayout.None)]
		[DataMember]
		[Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
		public ImageLayout ImageLayout
		{
			get { return m_ImageLayout; }
			set 
			{
				if ( m_ImageLayout != value )
				{
					m_ImageLayout = value;
					NotifyPropertyChanged("ImageLayout");
				}
			}
		}

		[Category("Image")]
		[Description("Image alignment")]
		[DefaultValue(ContentAlignment.MiddleCenter)]
		[DataMember]
		[Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
		public ContentAlignment ImageAlign
		{
			get { return m_ImageAlign; }
			set 
			{
				if ( m_ImageAlign != value )
				{
					m_ImageAlign = value;
					NotifyPropertyChanged("ImageAlign");
				}
			}
		}
		#endregion

        #region ICloneable members
        /// <summary>
        /// Creates an empty style bound to targetContext and fills it through CopyTo, so every
        /// setting, including the shared image and blend references, is carried over.
        /// </summary>
        public override object Clone(IModelContext targetContext)
        {
            return this.CopyTo(new BackgroundStyle(targetContext), targetContext);
        }
        #endregion
	}
}

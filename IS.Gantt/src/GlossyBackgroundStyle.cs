/*
 * Fills rectangles, polygons and paths with the base background, and then, when GlossGradient is
 * on, paints a gradient from transparent to GlossColor over the same area. GlossBlendStyle can
 * shape that gradient. Each gloss property raises a change notification only when its value
 * actually changes. The four gloss fields take part in the change hash, binary serialization, XML,
 * data-contract and JSON output, and in CopyTo and Clone, so a new field must be added in all of
 * these places.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Xml.Serialization;
using IS.Foundation;
using Newtonsoft.Json;

namespace IS.Gantt
{
    //! Background style with a gloss effect that is applied on the bottom of the area where the style is applied
    [Serializable]
    [DataContract]
    [XmlInclude(typeof(BackgroundStyle))]
    [XmlInclude(typeof(FormatStyleBase))]
    [JsonObject(MemberSerialization.OptIn)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GlossyBackgroundStyle : BackgroundStyle, ISerializable, ICloneable, INotifyPropertyChanged
    {
        protected Color m_GlossColor = Color.White;
        /// <summary>
        /// Color used for <see cref="GlossyBackgroundStyle">gloss style</see> 
        /// </summary>
        [Category("Gloss")]
        [Description("Gloss color")]
        [DefaultValue(typeof(Color), "White")]
        [XmlIgnore]
        [IgnoreDataMember]
        public Color GlossColor
        {
            get { return m_GlossColor; }
            set
            {
                if (m_GlossColor != value)
                {
                    m_GlossColor = value;
                    NotifyPropertyChanged("GlossColor");
                }
            }
        }

        /// <summary>
        /// GlossColor itself is excluded from XML and data-contract output. This string proxy
        /// stands in for it under the name GlossColor. Its setter goes through GlossColor, so
        /// loading a value also raises the change notification.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(typeof(string), "White")]
        [XmlElement("GlossColor")]
        [DataMember(Name="GlossColor")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string XmlGlossColor
        {
            get { return XmlHelpers.SerializeColor(m_GlossColor); }
            set { GlossColor = XmlHelpers.DeserializeColor(value); }
        }

        protected bool m_GlossGradient = true;
        /// <summary>
        /// Activates or deactivates the gloss gradient
        /// </summary>
        [DataMember]
        [Category("Gloss")]
        [Description("Gloss gradient on/off")]
        [DefaultValue(true)]
        public bool GlossGradient
        {
            get { return m_GlossGradient; }
            set
            {
                if (m_GlossGradient != value)
                {
                    m_GlossGradient = value;
                    NotifyPropertyChanged("GlossGradient");
                }
            }
        }

        protected LinearGradientMode m_GlossGradientMode = LinearGradientMode.Vertical;
        /// <summary>
        /// The gloss gradient mode that is drawn when <see cref="GlossGradient"/> is activated
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [DataMember]
        [Category("Gloss")]
        [Description("Gloss gradient mode")]
        [DefaultValue(LinearGradientMode.Vertical)]
        public LinearGradientMode GlossGradientMode
        {
            get { return m_GlossGradientMode; }
            set
            {
                if (m_GlossGradientMode != value)
                {
                    m_GlossGradientMode = value;
                    NotifyPropertyChanged("GlossGradientMode");
                }
            }
        }

        protected GradientBlendStyle m_GlossBlendStyle = GradientBlendStyle.Blend25;
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [DataMember]
        [Category("Gloss")]
        [DefaultValue(GradientBlendStyle.Blend25)]
        [Description("Gloss blend style")]
        public GradientBlendStyle GlossBlendStyle
        {
            get { return m_GlossBlendStyle; }
            set
            {
                if (m_GlossBlendStyle != value)
                {
                    m_GlossBlendStyle = value;
                    NotifyPropertyChanged("GlossBlendStyle");
                }
            }        
        }

        public GlossyBackgroundStyle()
            : base()
		{
		}

        public GlossyBackgroundStyle(IModelContext context) : base(context)
        {
        }

        /// <summary>
        /// Folds the four gloss fields into the base hash, so a change to any of them gives a
        /// different value.
        /// </summary>
        protected override int GetUnchangedHash()
        {
            return (base.GetUnchangedHash().CombineHash(m_GlossColor.GetHashCode()).CombineHash(m_GlossGradient.GetHashCode()).CombineHash(m_GlossGradientMode.GetHashCode()).CombineHash(m_GlossBlendStyle.GetHashCode()));
        }

         [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The key names written here must match the cases in the deserialization constructor.
            // Renaming one side alone would leave that field at its default on load.
            base.GetObjectData(info, context);
            info.AddValue("GlossColor", m_GlossColor, typeof(System.Drawing.Color));
            info.AddValue("GlossGradient", m_GlossGradient);
            info.AddValue("GlossGradientMode", m_GlossGradientMode, typeof(LinearGradientMode));
            info.AddValue("GlossBlendStyle", m_GlossBlendStyle, typeof(GradientBlendStyle));
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GlossyBackgroundStyle(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Entries are matched by name, and unknown names are ignored. A field with no entry
            // keeps its initializer value, since field initializers run before the base
            // constructor. Those values are White, true, Vertical and Blend25.
            SerializationInfoEnumerator sie = info.GetEnumerator();
            while (sie.MoveNext())
            {
                SerializationEntry entry = sie.Current;
                switch (entry.Name)
                {
                    case "GlossColor":
                        m_GlossColor = (Color)entry.Value;
                        break;
                    case "GlossGradient":
                        m_GlossGradient = (bool)entry.Value;
                        break;
                    case "GlossGradientMode":
                        m_GlossGradientMode = (LinearGradientMode)entry.Value;
                        break;
                    case "GlossBlendStyle":
                        m_GlossBlendStyle = (GradientBlendStyle)entry.Value;
                        break;
                }
            }
        }

        protected override void FillRectangleImpl(Graphics gfx, Rectangle rect, Color color, Color colorEffect, bool hatch, HatchStyle hatchStyle)
        {
            // The base fill is drawn first and the gloss is painted on top, so the gloss color
            // blends over the background rather than replacing it.
            base.FillRectangleImpl(gfx, rect, color, colorEffect, hatch, hatchStyle);
            if (!m_GlossGradient)
                return;

            Rectangle r = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height);

            // The brush bounds are grown by one pixel on each side, while the fill below still
            // uses the unchanged rect. A zero-size rect therefore becomes 2 by 2 and still passes
            // the size check.
            r.Inflate(1, 1);

            // LinearGradientBrush throws on an empty rectangle, so areas that are still empty
            // after inflating are skipped. For example, a width of -2 becomes 0.
            if ((r.Width <= 0) || (r.Height <= 0)) return;

            using (LinearGradientBrush brushGloss = new LinearGradientBrush(r, Color.Transparent, m_GlossColor, m_GlossGradientMode))
            {
                // With Linear the brush keeps its plain straight falloff. Every other style gets a
                // preset Blend from DefaultBlends.
                if (m_GlossBlendStyle != GradientBlendStyle.Linear)
                {
                    brushGloss.Blend = DefaultBlends.GetBlend(m_GlossBlendStyle);
                }
                gfx.FillRectangle(brushGloss, rect);
            }
        }

        protected override void FillPolygonImpl(Graphics gfx, Point[] points, Rectangle boundingRect, Color color, Color colorEffect, bool hatch, HatchStyle hatchStyle)
        {
            base.FillPolygonImpl(gfx, points, boundingRect, color, colorEffect, hatch, hatchStyle);
            if (!m_GlossGradient)
                return;

            // Rectangle is a struct passed by value, so inflating here changes only this local
            // copy, not the caller's bounds.
            boundingRect.Inflate(1, 1);
            if ((boundingRect.Width <= 0) || (boundingRect.Height <= 0)) return;

            using (LinearGradientBrush brushGloss = new LinearGradientBrush(boundingRect, Color.Transparent, m_GlossColor, m_GlossGradientMode))
            {
                if (m_GlossBlendStyle != GradientBlendStyle.Linear)
                {
                    brushGloss.Blend = DefaultBlends.GetBlend(m_GlossBlendStyle);
                }
                gfx.FillPolygon(brushGloss, points);
            }
        }

        protected override void FillPathImpl(Graphics gfx, GraphicsPath path, Rectangle boundingRect, Color color, Color colorEffect, bool hatch, HatchStyle hatchStyle)
        {
            base.FillPathImpl(gfx, path, boundingRect, color, colorEffect, hatch, hatchStyle);
            if (!m_GlossGradient)
                return;

            boundingRect.Inflate(1, 1);
            if ((boundingRect.Width <= 0) || (boundingRect.Height <= 0)) return;

            using (LinearGradientBrush brushGloss = new LinearGradientBrush(boundingRect, Color.Transparent, m_GlossColor, m_GlossGradientMode))
            {
                if (m_GlossBlendStyle != GradientBlendStyle.Linear)
                {
                    brushGloss.Blend = DefaultBlends.GetBlend(m_GlossBlendStyle);
                }
                gfx.FillPath(brushGloss, path);
            }
        }

        public override object CopyTo(FoundationItem retval, IModelContext targetContext)
        {
            base.CopyTo(retval, targetContext);
            GlossyBackgroundStyle gbs = (GlossyBackgroundStyle)retval;
            gbs.m_GlossColor = m_GlossColor;
            gbs.m_GlossGradient = m_GlossGradient;
            gbs.m_GlossGradientMode = m_GlossGradientMode;
            gbs.m_GlossBlendStyle = m_GlossBlendStyle;
            return gbs;
        }
        
        public override object Clone(IModelContext targetContext)
        {
            // A new instance bound to targetContext receives this style's values through CopyTo.
            return this.CopyTo(new GlossyBackgroundStyle(targetContext), targetContext);
        }
    }
}

/*
 * Defines the look of a header band as four parts: a background, a foreground, a top line and
 * vertical lines. Every constructor calls InitCtor first, so a new, copied or deserialized style
 * starts with all four parts in place. Deserialization and CopyTo then swap in stored or cloned
 * parts through the property setters, which dispose the parts they replace. DrawHeaderBorders
 * paints the band's outline from the two line parts. CleanupManagedResources disposes whatever
 * parts are held at the end.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;
using IS.Foundation;
using Newtonsoft.Json;

namespace IS.Gantt
{
    /// <summary>
    /// The look of a header band (time scale rows, column headers) and of shaded diagram areas:
    /// background, text, the line along the top and the vertical separator lines. The style owns
    /// its four parts and disposes a part it replaces.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(FormatStyleBase))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    public class HeaderFormatStyle : FormatStyleBase, ICloneable, ISerializable
    {
        #region Data Members

        /// <summary>
        /// Each part belongs to this style alone, because the setters, CopyTo and
        /// CleanupManagedResources all dispose it; handing the same instance to a second style
        /// would leave that style holding a disposed part.
        /// </summary>
        protected GlossyBackgroundStyle m_BackgroundStyle;
        protected ForegroundStyle m_ForegroundStyle;
        protected LineStyle m_TopLineStyle;
        protected LineStyle m_VerticalLineStyle;

        [DataMember]
        public GlossyBackgroundStyle BackgroundStyle
        {
            get { return m_BackgroundStyle; }
            set
            {
                // Assigning the instance already held does nothing, so it is not disposed.
                // Assigning null disposes the old part and leaves the slot null.
                if (m_BackgroundStyle != value)
                {
                    if (m_BackgroundStyle != null) { m_BackgroundStyle.Dispose(); }
                    m_BackgroundStyle = value;
                }
            }
        }

        [DataMember]
        public ForegroundStyle ForegroundStyle
        {
            get { return m_ForegroundStyle; }
            set
            {
                if (m_ForegroundStyle != value)
                {
                    if (m_ForegroundStyle != null) { m_ForegroundStyle.Dispose(); }
                    m_ForegroundStyle = value;
                }
            }
        }

        /// <summary>
        /// The line along the top edge of the band.
        /// </summary>
        [DataMember]
        public LineStyle TopLineStyle
        {
            get { return m_TopLineStyle; }
            set
            {
                if (m_TopLineStyle != value)
                {
                    if (m_TopLineStyle != null) { m_TopLineStyle.Dispose(); }
                    m_TopLineStyle = value;
                }
            }
        }

        /// <summary>
        /// The separator lines between the cells of the band, and its left and right borders.
        /// </summary>
        [DataMember]
        public LineStyle VerticalLineStyle
        {
            get { return m_VerticalLineStyle; }
            set
            {
                if (m_VerticalLineStyle != value)
                {
                    if (m_VerticalLineStyle != null) { m_VerticalLineStyle.Dispose(); }
                    m_VerticalLineStyle = value;
                }
            }
        }

        #endregion

        #region Ctor(s)

        public HeaderFormatStyle()
        {
            InitCtor();
        }

        public HeaderFormatStyle(IModelContext context)
            : base(context)
        {
            InitCtor();
        }

        /// <summary>
        /// Background and foreground use their own defaults; both lines start gray so the borders
        /// are visible until a caller changes them.
        /// </summary>
        private void InitCtor()
        {
            m_BackgroundStyle = new GlossyBackgroundStyle();
            m_ForegroundStyle = new ForegroundStyle();
            m_TopLineStyle = new LineStyle { Color = Color.Gray };
            m_VerticalLineStyle = new LineStyle { Color = Color.Gray };
        }

        #endregion

        /// <summary>
        /// Draws the top border of the band with TopLineStyle and its left and right borders with
        /// VerticalLineStyle; a style without color or width draws nothing.
        /// </summary>
        public void DrawHeaderBorders(Graphics gfx, Rectangle rect)
        {
            // Rectangle.Right and Bottom lie one past the last pixel, so the lines are drawn at
            // Right - 1 and Bottom - 1. For a band at x = 10 with width 100, Right is 110 and the
            // right border lands on x = 109, the last pixel inside the band.
            m_TopLineStyle.DrawLine(gfx, rect.Left, rect.Top, rect.Right - 1, rect.Top);
            m_VerticalLineStyle.DrawLine(gfx, rect.Left, rect.Top, rect.Left, rect.Bottom - 1);
            m_VerticalLineStyle.DrawLine(gfx, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
        }

        #region MustOverride

        protected override int GetUnchangedHash()
        {
            // Adds the hashes of the four parts to the base hash, always in the same order.
            return base.GetUnchangedHash().CombineHash(m_BackgroundStyle.SafeHash()).CombineHash(m_ForegroundStyle.SafeHash())
                .CombineHash(m_TopLineStyle.SafeHash()).CombineHash(m_VerticalLineStyle.SafeHash());
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The keys come from nameof, so they match the cases in the deserialization
            // constructor below. Renaming a property changes its key, and data written under the
            // old name would no longer be read back.
            info.AddValue(nameof(BackgroundStyle), m_BackgroundStyle, typeof(GlossyBackgroundStyle));
            info.AddValue(nameof(ForegroundStyle), m_ForegroundStyle, typeof(ForegroundStyle));
            info.AddValue(nameof(TopLineStyle), m_TopLineStyle, typeof(LineStyle));
            info.AddValue(nameof(VerticalLineStyle), m_VerticalLineStyle, typeof(LineStyle));
        }

        /// <summary>
        /// Entries are matched by name; a missing one keeps the part made by InitCtor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public HeaderFormatStyle(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // InitCtor runs before the entries are read. Each part found in the data then goes
            // through its setter, which disposes the default part InitCtor just made.
            InitCtor();
            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;
                switch (entry.Name)
                {
                    case nameof(BackgroundStyle):
                        // With as, an entry holding a value of another type comes through as null
                        // and sets the part to null.
                        BackgroundStyle = entry.Value as GlossyBackgroundStyle;
                        break;
                    case nameof(ForegroundStyle):
                        ForegroundStyle = entry.Value as ForegroundStyle;
                        break;
                    case nameof(TopLineStyle):
                        TopLineStyle = entry.Value as LineStyle;
                        break;
                    case nameof(VerticalLineStyle):
                        VerticalLineStyle = entry.Value as LineStyle;
                        break;
                }
            }
        }

        /// <summary>
        /// Clones the parts, so source and copy never share a disposable instance.
        /// </summary>
        public override object CopyTo(FoundationItem retval, IModelContext targetContext)
        {
            // Each part is assigned through its setter, so the parts dest held before, such as the
            // defaults from its constructor, are disposed as they are replaced.
            base.CopyTo(retval, targetContext);
            var dest = (HeaderFormatStyle)retval;
            dest.BackgroundStyle = (GlossyBackgroundStyle)m_BackgroundStyle.Clone();
            dest.ForegroundStyle = (ForegroundStyle)m_ForegroundStyle.Clone();
            dest.TopLineStyle = (LineStyle)m_TopLineStyle.Clone();
            dest.VerticalLineStyle = (LineStyle)m_VerticalLineStyle.Clone();
            return retval;
        }

        public override object Clone(IModelContext targetContext)
        {
            // The new instance's InitCtor defaults are discarded straight away when CopyTo
            // replaces them with clones of this style's parts.
            return CopyTo(new HeaderFormatStyle(targetContext), targetContext);
        }

        protected override void CleanupManagedResources()
        {
            // The null-conditional calls cover a part that was set to null through its property or
            // by a deserialized entry.
            m_BackgroundStyle?.Dispose();
            m_ForegroundStyle?.Dispose();
            m_TopLineStyle?.Dispose();
            m_VerticalLineStyle?.Dispose();
            base.CleanupManagedResources();
        }

        #endregion
    }
}

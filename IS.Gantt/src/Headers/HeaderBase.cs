/*
 * Base for one row of the Gantt header. It holds the row's format style, its visibility and a
 * cached minimum day width, and it supplies default height, visibility and drawing that subclasses
 * override. The FormatStyle setter keeps a FontChanged subscription on the current style only, and
 * that handler sets bFontChangedFlag so NeededPixelsPerDay measures again. DrawBackground fills
 * and borders a band of GetHeight pixels, and disposal unsubscribes from the style and disposes
 * it.
 */
using System;
using System.Drawing;
using IS.Foundation;

namespace IS.Gantt.Headers
{
    public class HeaderBase : DisposableObject
    {
        protected HeaderFormatStyle m_FormatStyle = null;

        /// <summary>
        /// -1 marks the width as not yet measured.
        /// </summary>
        protected double m_NeededPixelsPerDay = -1;
        protected bool bFontChangedFlag = true;
        protected bool m_Visble = true;

        public virtual bool Visible
        {
            get
            {
                return m_Visble;
            }
            set
            {
                if (m_Visble != value)
                {
                    m_Visble = value;
                }
            }
        }

        public virtual HeaderFormatStyle FormatStyle
        {
            get
            {
                return m_FormatStyle;
            }
            set
            {
                // value must not be null, since its ForegroundStyle is subscribed right away;
                // unsubscribing the old style with a new delegate works because delegates compare
                // equal by target and method.
                if (m_FormatStyle != value)
                {
                    if (m_FormatStyle != null)
                    {
                        m_FormatStyle.ForegroundStyle.FontChanged -= new EventHandler(ForegroundStyle_FontChanged);
                        m_FormatStyle = null;
                    }
                    m_FormatStyle = value;
                    m_FormatStyle.ForegroundStyle.FontChanged += new EventHandler(ForegroundStyle_FontChanged);
                }
            }
        }

        public override int GetHashCode()
        {
            int hash = base.GetHashCode();
            hash = hash.CombineHash(m_Visble.GetHashCode());
            hash = hash.CombineHash(m_FormatStyle.SafeHash());
            return hash;
        }

        public virtual double NeededPixelsPerDay(GanttControl gantt, Graphics gfx)
        {
            if (bFontChangedFlag || m_NeededPixelsPerDay < 0)
            {
                // The base width is "88" plus 6 pixels, scaled by the day factor of the model's
                // granularity when zooming is capped at it, and of Minute otherwise; e.g. "88" 14
                // pixels wide gives w = 20 before scaling.
                double w = gfx.MeasureString("88", m_FormatStyle.ForegroundStyle.Font).Width + 2 * 3;

                if (gantt.GanttSettings.MaxZoomLevel == GanttControl.ZoomLevels.Granularity)
                {
                    m_NeededPixelsPerDay = w * GranularityHelpers.GetDayFactor(gantt.Model.Granularity);
                }
                else
                {
                    m_NeededPixelsPerDay = w * GranularityHelpers.GetDayFactor(Granularities.Minute);
                }
            }

            return m_NeededPixelsPerDay;
        }

        public virtual int GetHeight(GanttControl gantt, Graphics gfx)
        {
            return 0;
        }

        public virtual bool CanShowHeader(GanttControl gantt, Graphics gfx)
        {
            return m_Visble;
        }

        public virtual void ForegroundStyle_FontChanged(object sender, EventArgs e)
        {
            bFontChangedFlag = true;
        }

        public virtual void DrawBackground(GanttControl gantt, System.Drawing.Graphics gfx, Rectangle Bounds, int yTop)
        {
            // Takes the height from the subclass's GetHeight, so a header that reports 0 fills a
            // band of no height.
            DrawBackground(gantt, gfx, Bounds, yTop, GetHeight(gantt, gfx));
        }

        public virtual void DrawBackground(GanttControl gantt, System.Drawing.Graphics gfx, Rectangle Bounds, int yTop, int Height)
        {
            // The band spans the full width of Bounds and starts yTop pixels below its top.
            Rectangle rectBack = new Rectangle(Bounds.X, Bounds.Y + yTop, Bounds.Width, Height);

            m_FormatStyle.BackgroundStyle.FillRectangle(gfx, rectBack);

            //Draw borders according to format settings
            m_FormatStyle.DrawHeaderBorders(gfx, rectBack);
        }

        public virtual void DrawHeader(GanttControl gantt, System.Drawing.Graphics gfx, Rectangle Bounds, int yTop)
        {

        }

        protected override void CleanupManagedResources()
        {
            if (m_FormatStyle != null)
            {
                if (m_FormatStyle.ForegroundStyle != null)
                {
                    // Unsubscribing before the style is disposed keeps the style's font changes
                    // from reaching this disposed header.
                    m_FormatStyle.ForegroundStyle.FontChanged -= new EventHandler(ForegroundStyle_FontChanged); 
                }
                m_FormatStyle.Dispose(); 
            }
            base.CleanupManagedResources();
        }
    }
}

/*
 * A bar style editor built as a tab control of four pages, each hosting the sub-editor for one
 * part of the style. Setting FormatStyle only hands each sub-editor its part. The pages change
 * when RefreshData runs, which InitData calls after base.InitData. RefreshData shows only the
 * pages whose editor received a part, and passes each of them the chart, item and IsNew.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IS.Foundation;

namespace IS.Gantt.Dialogs.EditControls
{
    /// <summary>
    /// Editor of a BarFormatStyle: one page for each of its parts, the bar fill, the border, the
    /// text and the percent-done fill. Each page is the editor of that part, bound to the part of
    /// FormatStyle; a box style without some of the parts shows only the pages it has.
    /// </summary>
    public class ucBarFormatStyle : ucFormatStyleBase
    {
        public TabControl tabBarStyle;
        public TabPage tpBackground;
        public TabPage tpBorder;
        public TabPage tpForeground;
        public TabPage tpPercentBar;
        public ucGlossyBackgroundStyle ucGlossyBackgroundStyle1;
        public ucGradientLineStyle ucGradientLineStyle1;
        public ucForegroundStyle ucForegroundStyle1;
        public ucBackgroundStyle ucPercentBarStyle1;

        public ucBarFormatStyle()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting the style hands its parts to the page editors; RefreshData loads them.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override FormatStyleBase FormatStyle
        {
            get { return base.FormatStyle; }
            set
            {
                base.FormatStyle = value;
                // Each cast yields null when the style is not of that type. For example, a style
                // that is only a BoxFormatStyle leaves the text and progress editors null, so
                // their pages are hidden at the next RefreshData.
                ucGlossyBackgroundStyle1.FormatStyle = (value as BoxFormatStyle)?.BackgroundStyle;
                ucGradientLineStyle1.FormatStyle = (value as BoxFormatStyle)?.BorderStyle;
                ucForegroundStyle1.FormatStyle = (value as BoxForegroundFormatStyle)?.ForegroundStyle;
                ucPercentBarStyle1.FormatStyle = (value as BarFormatStyle)?.PercentBarFillStyle;
            }
        }

        public override void InitData(GanttControl ganttControl, FoundationItemText item)
        {
            base.InitData(ganttControl, item);
            RefreshData();
        }

        /// <summary>
        /// Loads the page editors from the current FormatStyle.
        /// </summary>
        public void RefreshData()
        {
            tabBarStyle.SuspendLayout();
            // Clearing only detaches the pages, and each page keeps its editor. The loop can
            // therefore add them back in the fixed order background, border, text, progress.
            tabBarStyle.TabPages.Clear();
            foreach (ucFormatStyleBase editor in new ucFormatStyleBase[] { ucGlossyBackgroundStyle1, ucGradientLineStyle1, ucForegroundStyle1, ucPercentBarStyle1 })
            {
                if (editor.FormatStyle == null)
                    continue;
                // The cast holds because InitializeComponent placed each editor directly on its
                // page.
                tabBarStyle.TabPages.Add((TabPage)editor.Parent);
                editor.IsNew = IsNew;
                editor.InitData(m_GanttControl, m_Item);
            }
            tabBarStyle.ResumeLayout();
        }

        private void InitializeComponent()
        {
            tabBarStyle = new TabControl { Name = "tabBarStyle", Dock = DockStyle.Fill };
            tpBackground = new TabPage { Name = "tpBackground", Text = "Background", UseVisualStyleBackColor = true };
            tpBorder = new TabPage { Name = "tpBorder", Text = "Border", UseVisualStyleBackColor = true };
            tpForeground = new TabPage { Name = "tpForeground", Text = "Text", UseVisualStyleBackColor = true };
            tpPercentBar = new TabPage { Name = "tpPercentBar", Text = "Progress", UseVisualStyleBackColor = true };
            ucGlossyBackgroundStyle1 = new ucGlossyBackgroundStyle { Name = "ucGlossyBackgroundStyle1", Dock = DockStyle.Fill };
            ucGradientLineStyle1 = new ucGradientLineStyle { Name = "ucGradientLineStyle1", Dock = DockStyle.Fill };
            ucForegroundStyle1 = new ucForegroundStyle { Name = "ucForegroundStyle1", Dock = DockStyle.Fill };
            ucPercentBarStyle1 = new ucBackgroundStyle { Name = "ucPercentBarStyle1", Dock = DockStyle.Fill };

            SuspendLayout();
            tpBackground.Controls.Add(ucGlossyBackgroundStyle1);
            tpBorder.Controls.Add(ucGradientLineStyle1);
            tpForeground.Controls.Add(ucForegroundStyle1);
            tpPercentBar.Controls.Add(ucPercentBarStyle1);
            tabBarStyle.TabPages.AddRange(new[] { tpBackground, tpBorder, tpForeground, tpPercentBar });
            Controls.Add(tabBarStyle);
            Name = "ucBarFormatStyle";
            Size = new Size(360, 300);
            ResumeLayout(false);
        }
    }
}

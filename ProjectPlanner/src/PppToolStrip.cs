/*
 * Provides the planner's toolbar. PppToolStrip sets up a flowing strip of 24-pixel image buttons
 * that never overflow, then hands itself to PppToolstripInitializer, which fills it. The
 * initializer uses the same resource keys as the main menu for captions, Names and Buttons
 * entries. A toolbar button and its menu item therefore share one key while living in separate
 * dictionaries. Plain buttons and drop-down buttons are registered in Buttons; the flag items
 * inside the mnuAddFlags drop-down and the separators are not. Buttons is created, and the
 * initializer runs, only when DesignMode is false.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace ProjectPlanner
{

    public class PppToolStrip : ToolStrip
    {
        public Dictionary<string, ToolStripItem> Buttons { get; private set; }

        public ToolStripItem this[string key] => Buttons[key];

        public PppToolStrip()
        {
            this.SuspendLayout();

            Margin = new Padding(1);
            Padding = new Padding(3);
            RenderMode = ToolStripRenderMode.ManagerRenderMode;
            GripStyle = ToolStripGripStyle.Hidden;
            GripMargin = new Padding(8, 0, 0, 0);
            ShowItemToolTips = true;
            // Images on the strip's buttons are scaled to 24 by 24 pixels; the flag menu items are
            // created with ImageScaling set to None.
            ImageScalingSize = new Size(24, 24);
            DefaultDropDownDirection = ToolStripDropDownDirection.BelowRight;
            AutoSize = true;
            // Flow layout, together with CanOverflow false and Overflow.Never on every item, wraps
            // buttons onto further rows instead of hiding them in an overflow menu; AutoSize lets
            // the strip grow to fit those rows.
            LayoutStyle = ToolStripLayoutStyle.Flow;
            Stretch = true;
            CanOverflow = false;

            if (!this.DesignMode)
            {

                // Must exist before the initializer runs, because each Add helper writes into it;
                // in design mode it stays null, and the indexer cannot be used.
                Buttons = new Dictionary<string, ToolStripItem>();
                new PppToolstripInitializer(this);

            }
            this.ResumeLayout(false);

        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (Buttons != null)
                    Buttons.Clear();
            }

            base.Dispose(disposing);
        }

    }


    /// <summary>
    /// Fills a PppToolStrip in display order from its constructor; it keeps only the resource
    /// manager and the target strip.
    /// </summary>
    public class PppToolstripInitializer
    {
        private ResourceManager resMan;
        private PppToolStrip Strip;

        public PppToolstripInitializer(PppToolStrip tools)
        {
            // ===============================================================================
            // This structures the tools trip of Project Planner form
            // ===============================================================================
            resMan = Properties.Resources.ResourceManager;
            Strip = tools;
            // Separators on this strip are numbered mnuSep0 to mnuSep18; the menu strip uses the
            // same names, but it is a separate container.
            var sepcounter = 0;

            // Each key also names the resource caption, and a key repeated anywhere in this list
            // would make Dictionary.Add throw.
            AddButton("mnuNew");
            AddButton("mnuOpen");
            AddButton("mnuSave");
            AddSeparator(sepcounter++);
            AddButton("mnuPppServerConnect");
            AddButton("mnuPppServerDisconnect");
            AddButton("mnuPppServerDropProject");
            AddButton("mnuPppServerAdmin");
            AddSeparator(sepcounter++);
            AddButton("mnuSqlServerConnect");
            AddButton("mnuSqlServerDisconnect");
            AddButton("mnuSqlServerDeleteProject");
            AddSeparator(sepcounter++);
            AddButton("mnuProjectSettings");
            AddButton("mnuGanttSettings");
            AddButton("mnuProjectCalendars");
            AddSeparator(sepcounter++);
            AddButton("mnuPrintPreview");
            AddButton("mnuPrintPageSetup");
            AddSeparator(sepcounter++);
            AddButton("mnuCopy");
            AddButton("mnuPaste");
            AddButton("mnuCut");
            AddButton("mnuDelete");
            AddSeparator(sepcounter++);
            AddButton("mnuAddTask");
            AddButton("mnuAddGroup");
            AddButton("mnuAddResource");
            AddSeparator(sepcounter++);
            // null keeps the button on the strip; true makes it toggle Checked on every click,
            // like the matching menu item.
            AddButton("mnuSchedulingManual", null, true);
            AddButton("mnuSchedulingAutomatic", null, true);
            AddSeparator(sepcounter++);
            AddButton("mnuUndo");
            AddButton("mnuRedo");
            AddSeparator(sepcounter++);
            AddButton("mnuFind");
            AddButton("mnuFindMore");
            AddSeparator(sepcounter++);
            AddButton("mnuZoomIn");
            AddButton("mnuZoomOut");
            AddButton("mnuZoomToFit");
            AddButton("mnuCenterNow");
            AddSeparator(sepcounter++);
            AddButton("mnuSelectAll");
            AddButton("mnuInverseSelection");
            AddSeparator(sepcounter++);
            AddButton("mnuViewSplitHorizontal", null, true);
            AddButton("mnuViewSplitVertical", null, true);
            AddButton("mnuViewSplitNone");
            AddSeparator(sepcounter++);
            AddButton("mnuExpandGroups");
            AddButton("mnuCollapseGroups");
            AddSeparator(sepcounter++);
            // Added as a drop-down button, with no items placed in its drop-down here.
            AddDropDownButton("mnuFlags");
            var child = AddDropDownButton("mnuAddFlags");
            // These items go only into the drop-down's DropDownItems and are not registered in
            // Buttons.
            AddMenuItem(child, "mnuAddFlag1");
            AddMenuItem(child, "mnuAddFlag2");
            AddMenuItem(child, "mnuAddFlag3");
            AddMenuItem(child, "mnuAddFlag4");
            AddButton("mnuRemoveFlags");
            AddSeparator(sepcounter++);
            AddButton("mnuAddProjectBaseline");
            AddButton("mnuEditProjectBaselines");
            AddDropDownButton("mnuShowProjectBaselines");
            AddButton("mnuHideAllProjectBaselines");
            AddSeparator(sepcounter++);
            AddButton("mnuProjectCost");
            AddButton("mnuASAP");
            AddButton("mnuSolve");
            AddSeparator(sepcounter++);
            AddButton("mnuPathDimming", null, true);
            AddSeparator(sepcounter++);
            AddButton("mnuImportFromXML");
            AddButton("mnuExportAsXML");
            AddButton("mnuExportAsImage");
            AddSeparator(sepcounter++);
            AddButton("mnuHelpIndex");
            AddButton("mnuAbout");
            AddButton("mnuLorsaRixWebsite");


        }

        /// <summary>
        /// Creates an image-only ToolStripButton whose resource caption is not drawn; with
        /// ShowItemToolTips on the strip, that caption can serve as the tooltip. With a parent the
        /// button goes into that drop-down, and without one it goes onto the strip; in both cases
        /// it is registered in Buttons.
        /// </summary>
        private void AddButton(string key, ToolStripDropDownButton parent = null, bool checkOnClick = false)
        {
            ToolStripItem button = new ToolStripButton(resMan.GetString(key))
            {
                DisplayStyle = ToolStripItemDisplayStyle.Image,
                Name = key,
                Overflow = ToolStripItemOverflow.Never,
            };
            // The cast holds because button was created as a ToolStripButton just above; the
            // variable is only declared as ToolStripItem.
            if (checkOnClick)
            {
                ((ToolStripButton)button).CheckOnClick = true;
            }

            if (parent != null)
            {
                parent.DropDownItems.Add(button);
            }
            else
            {
                Strip.Items.Add(button);
            }
            Strip.Buttons.Add(key, button);
        }

        /// <summary>
        /// Always placed directly on the strip and registered, then returned so that AddMenuItem
        /// can fill its drop-down.
        /// </summary>
        private ToolStripDropDownButton AddDropDownButton(string key)
        {
            var button = new ToolStripDropDownButton(resMan.GetString(key))
            {
                DisplayStyle = ToolStripItemDisplayStyle.Image,
                Name = key,
                Overflow = ToolStripItemOverflow.Never,
            };
            Strip.Items.Add(button);
            Strip.Buttons.Add(key, button);
            return button;
        }

        /// <summary>
        /// A null parent returns null without creating anything. ImageScaling None keeps each
        /// item's image at its own size instead of scaling it.
        /// </summary>
        private ToolStripMenuItem AddMenuItem(ToolStripDropDownButton parent, string key, bool checkOnClick = false)
        {

            if (parent == null)
            {
                return null;
            }

            ToolStripMenuItem item = new ToolStripMenuItem(resMan.GetString(key))
            {
                Name = key,
                ImageScaling = ToolStripItemImageScaling.None,
                CheckOnClick = checkOnClick,
            };
            parent.DropDownItems.Add(item);
            return item;
        }

        /// <summary>
        /// Overflow.Never keeps separators in the wrapped rows along with the buttons.
        /// </summary>
        private void AddSeparator(int i)
        {
            ToolStripItem button = new ToolStripSeparator
            {
                Name = "mnuSep" + i,
                Overflow = ToolStripItemOverflow.Never
            };
            Strip.Items.Add(button);
        }
        
    }

}

/*
 * Builds the planner's whole main menu into a PppMenuStrip. The constructor works through the
 * file, PPP server, SQL server, view, edit, project, extras and help menus and adds their items
 * and separators in display order. AddMenuItem takes each caption from the resources under the
 * same key that it uses as the item's Name and as its entry in the strip's Buttons dictionary. It
 * returns the item so that the item can serve as the parent for a nested submenu. The strip's
 * Buttons dictionary must already exist when the constructor is called, and all of the work
 * happens in that call.
 */
using System.Resources;
using System.Windows.Forms;

namespace ProjectPlanner
{
    public class PppMenustripInitializer
    {
        /// <summary>
        /// Both fields are set at the start of the constructor, because every helper call reads
        /// them.
        /// </summary>
        private ResourceManager resMan;
        private PppMenuStrip Strip;


        public PppMenustripInitializer(PppMenuStrip menu)
        {


            // ===============================================================================
            // This structures the menue strip of Project Planner form
            // ===============================================================================
            resMan = Properties.Resources.ResourceManager;
            Strip = menu;

            // One counter runs across all menus, so each separator gets its own name: the file
            // menu's three separators take mnuSep0 to mnuSep2, and the help menu's single
            // separator ends the sequence as mnuSep22.
            var sepcounter = 0;

            // ** File menu
            var parent = AddMenuItem(null, "mnuFile");
            // Shortcuts are built with a bitwise OR of keys. Ctrl+N here and Ctrl+Alt+N on
            // mnuNewInstance are different combinations, and so are Ctrl+S for save and Ctrl+Alt+S
            // for save as.
            AddMenuItem(parent, "mnuNew", ShortcutKeys: Keys.N | Keys.Control);
            AddMenuItem(parent, "mnuOpen", ShortcutKeys: Keys.O | Keys.Control);
            AddMenuItem(parent, "mnuOpenRecent");
            AddMenuItem(parent, "mnuSave", ShortcutKeys: Keys.S | Keys.Control);
            AddMenuItem(parent, "mnuSaveAs", ShortcutKeys: Keys.S | Keys.Control | Keys.Alt);
            AddSeparator(parent, sepcounter++);
            AddMenuItem(parent, "mnuImportFromXML");
            AddMenuItem(parent, "mnuExportAsXML");
            AddMenuItem(parent, "mnuExportAsImage");
            AddSeparator(parent, sepcounter++);
            AddMenuItem(parent, "mnuPrintPreview", ShortcutKeys: Keys.P | Keys.Control);
            AddMenuItem(parent, "mnuPrintPageSetup");
            AddSeparator(parent, sepcounter++);
            AddMenuItem(parent, "mnuNewInstance", ShortcutKeys: Keys.N | Keys.Control | Keys.Alt);
            AddMenuItem(parent, "mnuExit");


            // ** PPP Server menu
            parent = AddMenuItem(null, "mnuPppServer");
            AddMenuItem(parent, "mnuPppServerConnect");
            AddMenuItem(parent, "mnuPppServerDisconnect");
            AddSeparator(parent, sepcounter++);
            AddMenuItem(parent, "mnuPppServerNewProject");
            AddMenuItem(parent, "mnuPppServerOpenProject");
            AddMenuItem(parent, "mnuPppServerDropProject");
            AddSeparator(parent, sepcounter++);
            AddMenuItem(parent, "mnuPppServerAdmin");

            // ** SQL server menu
            parent = AddMenuItem(null, "mnuSqlServer");
            AddMenuItem(parent, "mnuSqlServerConnect");
            AddMenuItem(parent, "mnuSqlServerDisconnect");
            AddSeparator(parent, sepcounter++);
            AddMenuItem(parent, "mnuSqlServerDeleteProject");
            AddSeparator(parent, sepcounter++);
            AddMenuItem(parent, "mnuSQLCreateNewDatabase");
            AddMenuItem(parent, "mnuSQLDropDatabase");

            // ** View menu
            parent = AddMenuItem(null, "mnuView");
            AddMenuItem(parent, "mnuTaskView");
            AddMenuItem(parent, "mnuResourceView");
            AddSeparator(parent, sepcounter++);
            AddMenuItem(parent, "mnuZoomIn");
            AddMenuItem(parent, "mnuZoomOut");
            AddMenuItem(parent, "mnuZoomToFit", ShortcutKeys: Keys.M | Keys.Control);
            AddMenuItem(parent, "mnuCenterNow", ShortcutKeys: Keys.M | Keys.Alt);
            AddSeparator(parent, sepcounter++);
            // With CheckOnClick set, the item toggles its Checked state on every click;
            // mnuViewSplitNone is added without it.
            AddMenuItem(parent, "mnuViewSplitHorizontal", checkOnClick: true);
            AddMenuItem(parent, "mnuViewSplitVertical", checkOnClick: true);
            AddMenuItem(parent, "mnuViewSplitNone");
            AddSeparator(parent, sepcounter++);

            // Oemplus and OemMinus are the plus and minus keys on the main keyboard, so Ctrl+plus
            // expands groups and Ctrl+minus collapses them.
            AddMenuItem(parent, "mnuExpandGroups", ShortcutKeys: Keys.Oemplus | Keys.Control);
            AddMenuItem(parent, "mnuCollapseGroups", ShortcutKeys: Keys.OemMinus | Keys.Control);
            AddSeparator(parent, sepcounter++);

            AddMenuItem(parent, "mnuFlags");
            // The returned item becomes a parent itself, which gives a third menu level: View,
            // then mnuAddFlags, then the four flag items.
            var child = AddMenuItem(parent, "mnuAddFlags");
            AddMenuItem(child, "mnuAddFlag1");
            AddMenuItem(child, "mnuAddFlag2");
            AddMenuItem(child, "mnuAddFlag3");
            AddMenuItem(child, "mnuAddFlag4");
            AddMenuItem(parent, "mnuRemoveFlags");
            AddSeparator(parent, sepcounter++);
            AddMenuItem(parent, "mnuPathDimming", checkOnClick: true);
            
            // ** Edit menu
            parent = AddMenuItem(null, "mnuEdit");

            AddMenuItem(parent, "mnuCut", ShortcutKeys: Keys.X | Keys.Control);
            AddMenuItem(parent, "mnuCopy", ShortcutKeys: Keys.C | Keys.Control);
            AddMenuItem(parent, "mnuPaste", ShortcutKeys: Keys.V | Keys.Control);
            // Delete on its own, without a modifier, is the shortcut.
            AddMenuItem(parent, "mnuDelete", ShortcutKeys: System.Windows.Forms.Keys.Delete);
            AddSeparator(parent, sepcounter++);
            AddMenuItem(parent, "mnuAddTask");
            AddMenuItem(parent, "mnuAddGroup");
            AddMenuItem(parent, "mnuAddResource");
            AddSeparator(parent, sepcounter++);
            // Both scheduling items toggle independently of each other, as no code here makes them
            // exclusive.
            AddMenuItem(parent, "mnuSchedulingManual", checkOnClick: true);
            AddMenuItem(parent, "mnuSchedulingAutomatic", checkOnClick: true);
            AddSeparator(parent, sepcounter++);
            AddMenuItem(parent, "mnuUndo", ShortcutKeys: Keys.Z | Keys.Control);
            AddMenuItem(parent, "mnuRedo", ShortcutKeys: Keys.Y | Keys.Control);
            AddSeparator(parent, sepcounter++);
            AddMenuItem(parent, "mnuFind", ShortcutKeys: Keys.F | Keys.Control);
            AddMenuItem(parent, "mnuFindMore", ShortcutKeys: Keys.F3);
            AddSeparator(parent, sepcounter++);
            AddMenuItem(parent, "mnuSelectAll", ShortcutKeys: Keys.A | Keys.Control);
            AddMenuItem(parent, "mnuInverseSelection");


            // ** Project menu
            parent = AddMenuItem(null, "mnuProject");
            AddMenuItem(parent, "mnuAddProjectBaseline");
            AddMenuItem(parent, "mnuEditProjectBaselines");
            AddMenuItem(parent, "mnuShowProjectBaselines");
            AddMenuItem(parent, "mnuHideAllProjectBaselines");
            AddSeparator(parent, sepcounter++);
            AddMenuItem(parent, "mnuProjectCost");
            AddMenuItem(parent, "mnuASAP");
            AddMenuItem(parent, "mnuSolve");
            AddSeparator(parent, sepcounter++);
            AddMenuItem(parent, "mnuProjectSettings");
            AddMenuItem(parent, "mnuGanttSettings");
            AddMenuItem(parent, "mnuProjectCalendars");

            

            // ** Extras menu
            parent = AddMenuItem(null, "mnuExtras");
            AddMenuItem(parent, "mnuLanguage");
            AddMenuItem(parent, "mnuEnterLicenseKey");
            AddSeparator(parent, sepcounter++);
            // mnuTesting is a nested submenu; its separators take numbers from the same counter,
            // mnuSep20 and mnuSep21.
            child = AddMenuItem(parent, "mnuTesting");
            AddMenuItem(child, "mnuCreateRandomData250");
            AddMenuItem(child, "mnuCreateRandomData500");
            AddMenuItem(child, "mnuCreateRandomData1000");
            AddSeparator(child, sepcounter++);
            AddMenuItem(child, "mnuCreateRandomDataRepeated");
            AddMenuItem(child, "mnuTestUndoRedoStopwatch");
            AddMenuItem(child, "mnuRandomDeleteTest");
            AddMenuItem(child, "mnuRandomMoveTest");
            AddSeparator(child, sepcounter++);
            AddMenuItem(child, "mnuCancel");
            AddMenuItem(child, "mnuOpenKolischInstanz");
            AddMenuItem(child, "mnuSolve1");





            // ** Help menu
            parent = AddMenuItem(null, "mnuInfo");
            AddMenuItem(parent, "mnuHelpIndex");
            AddMenuItem(parent, "mnuAbout");
            AddSeparator(parent, sepcounter++);
            AddMenuItem(parent, "mnuProjectPlannerWebsite");
            AddMenuItem(parent, "mnuCloudServiceWebsite");
            AddMenuItem(parent, "mnuLorsaRixWebsite");


        }

        /// <summary>
        /// Creates one menu item captioned with the resource string named key. A null parent puts
        /// the item on the strip itself; otherwise it goes into the parent's drop-down. Every item,
        /// top-level or nested, is registered under key, so keys must be unique across the whole
        /// menu.
        /// </summary>
        private ToolStripMenuItem AddMenuItem(ToolStripMenuItem parent, string key, Keys ShortcutKeys = Keys.None, bool checkOnClick = false)
        {

            // Add an item, if no parent is present, add it to the menuStrip
            // Save new object to buttons dictionary
            ToolStripMenuItem button = new ToolStripMenuItem(resMan.GetString(key))
            {
                Name = key,
                CheckOnClick = checkOnClick,  
            };
            // Keys.None is the default and means no shortcut, so ShortcutKeys is left unset.
            if (ShortcutKeys != Keys.None)
            {
                button.ShortcutKeys = ShortcutKeys;
            }
            if (parent == null)
            {
                Strip.Items.Add(button);
            }
            else
            {
                parent.DropDownItems.Add(button);
            }

            // Dictionary.Add throws ArgumentException for a repeated key, and by that point the
            // item has already been attached to the strip.
            Strip.Buttons.Add(key, button);
            return button;

        }

        /// <summary>
        /// Separators are named from the counter but not registered in Buttons, so the strip's
        /// indexer cannot return them.
        /// </summary>
        private void AddSeparator(ToolStripMenuItem parent, int i)
        {
            ToolStripItem button = new ToolStripSeparator();
            button.Name = "mnuSep" + i;

            if (parent == null)
            {
                Strip.Items.Add(button);
            }
            else
            {
                parent.DropDownItems.Add(button);
            }
        }

    }// endclass

}

/*
 * Main menu bar whose items PppMenustripInitializer builds and records in a dictionary by resource
 * key, so other code can fetch any item as strip["mnuSave"].
 */
using System.Resources;
using System.Windows.Forms;
using System.Collections.Generic;

using ProjectPlanner.Properties;

namespace ProjectPlanner
{


    // ===============================================================================
    // ** structure menue strip of Project Planner form
    // ===============================================================================
    public class PppMenuStrip : System.Windows.Forms.MenuStrip
    {


        /// <summary>
        /// Top-level menus, submenus and items are all registered here; separators are not.
        /// </summary>
        public Dictionary<string, ToolStripMenuItem> Buttons { get; private set; }

        /// <summary>
        /// A key that is not in the dictionary throws KeyNotFoundException.
        /// </summary>
        public ToolStripMenuItem this[string key] => Buttons[key];


        public PppMenuStrip()
        {
            this.SuspendLayout();
            if (!this.DesignMode)
            {

                // Created before the initializer runs, because the initializer writes every item
                // into it; in design mode it stays null.
                Buttons = new Dictionary<string, ToolStripMenuItem>();
                new PppMenustripInitializer(this);
  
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


}

/*
 * Fills the label, which fills the control with centred text, with two lines: the name and the
 * version of the assembly that holds this control.
 */
using System.Reflection;
using System.Windows.Forms;

namespace IS.Gantt.PppClient.Dialogs.EditControls
{
    /// <summary>
    /// Names the collaboration client and its version.
    /// </summary>
    public class AboutPppClient : UserControl
    {
        private Label lblAbout;

        public AboutPppClient()
        {
            InitializeComponent();
            AssemblyName name = typeof(AboutPppClient).Assembly.GetName();
            lblAbout.Text = string.Format("{0}\r\nVersion {1}", name.Name, name.Version);
        }

        private void InitializeComponent()
        {
            this.lblAbout = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblAbout
            // 
            this.lblAbout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAbout.Name = "lblAbout";
            this.lblAbout.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AboutPppClient
            // 
            this.Controls.Add(this.lblAbout);
            this.Name = "AboutPppClient";
            this.Size = new System.Drawing.Size(400, 300);
            this.ResumeLayout(false);
        }
    }
}

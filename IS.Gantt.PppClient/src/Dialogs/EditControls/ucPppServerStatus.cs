/*
 * Shows server status as Key/Value rows in a details list. SetServerInfo writes four fixed rows
 * from a ServerInfo. SetAdvancedServerInfo writes one row per reported pair and converts some
 * values for display. Each call replaces the rows already there, while a null argument leaves the
 * list unchanged and exceptions are logged, not thrown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using IS.Foundation;
using IS.Gantt.CommandApi;

namespace IS.Gantt.PppClient.Dialogs.EditControls
{
    public class ucPppServerStatus : Gantt.Dialogs.EditControls.ucEditControlBase
    {
        private IContainer components;
        private ListView lvStatus;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;

        public ucPppServerStatus()
        {
            InitializeComponent();
        }

        public void SetServerInfo(ServerInfo info)
        {
            if (info == null)
                return;

            lvStatus.SuspendLayout();
            try
            {
                lvStatus.Items.Clear();

                var li = lvStatus.Items.Add("Name");
                li.SubItems.Add(info.Name);

                li = lvStatus.Items.Add("Version");
                li.SubItems.Add(info.Version);
                li = lvStatus.Items.Add("Protocol");
                li.SubItems.Add(info.Protocol);

                li = lvStatus.Items.Add("Uptime");
                // The uptime text is turned into a number by SafeDouble before FormatSekunden2hms
                // formats it.
                li.SubItems.Add(info.Uptime.SafeDouble().FormatSekunden2hms());
            }
            catch (Exception ex)
            {
                // Rows added before the exception stay in the list.
                Logging.LogError(ex, "Inline");
            }
            finally
            {
                lvStatus.ResumeLayout();
            }
        }

        public void SetAdvancedServerInfo(InfoPair[] infos)
        {
            if (infos == null)
                return;

            lvStatus.SuspendLayout();
            try
            {
                lvStatus.Items.Clear();

                foreach (InfoPair pair in infos)
                {
                    // The label is the key passed through CamelCaseToSpace, but the switch below
                    // matches the raw key.
                    var li = lvStatus.Items.Add(pair.Key.CamelCaseToSpace());

                    switch (pair.Key)
                    {
                        case "Uptime":
                            li.SubItems.Add(pair.Value.SafeDouble().FormatSekunden2hms());
                            break;
                        // Byte counts for RAM and disk are divided by 1048576, the bytes in one
                        // MiB, and shown with no decimals and group separators. For example,
                        // 3145728 gives "3 MiB", and 5242880000 gives "5,000 MiB" under an English
                        // culture.
                        case "RamUsagePeak":
                            li.SubItems.Add(string.Format("{0} MiB", (pair.Value.SafeDouble()/1048576d).ToString("n0")));
                            break;
                        case "RamUsageCurrent":
                            li.SubItems.Add(string.Format("{0} MiB", (pair.Value.SafeDouble() / 1048576d).ToString("n0")));
                            break;
                        case "DiskUsage":
                            li.SubItems.Add(string.Format("{0} MiB", (pair.Value.SafeDouble() / 1048576d).ToString("n0")));
                            break;
                        // Other keys show their value exactly as received.
                        default:
                            li.SubItems.Add(pair.Value);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogError(ex, "Inline");
            }
            finally
            {
                lvStatus.ResumeLayout();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fills the control with a borderless details list, with a Key column 200 pixels wide and
        /// a Value column 300 wide, grid lines and full-row selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvStatus = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvStatus
            // 
            this.lvStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvStatus.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvStatus.FullRowSelect = true;
            this.lvStatus.GridLines = true;
            this.lvStatus.Location = new System.Drawing.Point(0, 0);
            this.lvStatus.Name = "lvStatus";
            this.lvStatus.Size = new System.Drawing.Size(564, 372);
            this.lvStatus.TabIndex = 2;
            this.lvStatus.UseCompatibleStateImageBehavior = false;
            this.lvStatus.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Key";
            this.columnHeader1.Width = 200;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Value";
            this.columnHeader2.Width = 300;
            // 
            // ucPppServerStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvStatus);
            this.Name = "ucPppServerStatus";
            this.Size = new System.Drawing.Size(564, 372);
            this.ResumeLayout(false);

        }
    }
}

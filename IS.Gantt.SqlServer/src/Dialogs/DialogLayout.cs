/*
 * The dialogs here call InitButtons while building their controls, passing their own OK handler,
 * and InitDialog after adding them; neither sets the client size, and a dialog may still change
 * the buttons afterwards.
 */
namespace IS.Gantt.SqlServer.Dialogs
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The layout the dialogs of this folder share: the OK / Cancel row at the bottom and the
    /// fixed, centred dialog frame in the icon title font.
    /// </summary>
    internal static class DialogLayout
    {
        internal static void InitButtons(FlowLayoutPanel flpButtons, Button cmdOK, Button cmdCancel, EventHandler okClick)
        {
            flpButtons.Dock = DockStyle.Bottom;
            flpButtons.FlowDirection = FlowDirection.RightToLeft;
            flpButtons.Height = 36;
            flpButtons.Name = "flpButtons";
            // With right-to-left flow the first control added sits at the right edge, so Cancel
            // ends up right of OK.
            flpButtons.Controls.Add(cmdCancel);
            flpButtons.Controls.Add(cmdOK);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new Size(88, 26);
            cmdOK.TabIndex = 1;
            cmdOK.Text = "OK";
            cmdOK.UseVisualStyleBackColor = true;
            cmdOK.Click += okClick;
            // Cancel closes a modal dialog by its DialogResult alone; OK has none, so okClick must
            // set the form's DialogResult to close, and can keep the dialog open instead.
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(88, 26);
            cmdCancel.TabIndex = 2;
            cmdCancel.Text = "Cancel";
            cmdCancel.UseVisualStyleBackColor = true;
        }

        internal static void InitDialog(Form form, string name)
        {
            form.Font = SystemFonts.IconTitleFont;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.Name = name;
            form.Padding = new Padding(8);
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterParent;
        }
    }
}

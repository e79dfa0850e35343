/*
 * Shows a name box with OK and Cancel. OK checks the trimmed name, reports an empty or duplicate
 * name in a message box and keeps the dialog open; otherwise it adds the skill to GanttControl and
 * closes with OK. GanttControl must be set before OK is pressed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IS.Gantt.Dialogs.Controls;
using IS.Gantt.Properties;

namespace IS.Gantt.Dialogs
{
    /// <summary>
    /// Asks for the name of a new skill and adds it to the chart's skills on OK. A name that is
    /// empty or already used is refused.
    /// </summary>
    public class AddSkillDialog : Form
    {
        private Label lblSkill;
        private TextBox txtSkill;
        private Button cmdOK;
        private Button cmdCancel;

        public AddSkillDialog()
        {
            InitializeComponent();
            cmdOK.Click += cmdOK_Click;
        }

        /// <summary>
        /// The chart the skill is added to.
        /// </summary>
        public GanttControl GanttControl { get; set; }

        /// <summary>
        /// True after a skill was added.
        /// </summary>
        public bool OKPressed { get; private set; }

        /// <summary>
        /// The name of the added skill.
        /// </summary>
        public string SkillText
        {
            get { return txtSkill.Text.Trim(); }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            string text = SkillText;
            // SkillText is trimmed, so a name made only of spaces counts as empty.
            if (text == "")
            {
                Globals.ErrMsgBox(Resources.Message_PleaseEnterNewSkillName);
                txtSkill.Focus();
                return;
            }
            // Names match ignoring case, so "Welding" is refused when "welding" already exists.
            if (GanttControl.Skills.Any(s => string.Equals(s.Text, text, StringComparison.CurrentCultureIgnoreCase)))
            {
                Globals.ErrMsgBox(Resources.Message_SkillAlreadyExists);
                txtSkill.Focus();
                txtSkill.SelectAll();
                return;
            }

            GanttControl.AddSkill(text);
            OKPressed = true;
            // Only this closes the form: the OK button has no DialogResult of its own, so the
            // checks above can keep the dialog open.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            lblSkill = new Label { Name = "lblSkill", Text = Resources.Message_PleaseEnterNewSkillName, AutoSize = true, Location = new Point(12, 12) };
            txtSkill = new TextBox { Name = "txtSkill", Location = new Point(12, 34), Size = new Size(296, 20), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            cmdOK = new Button { Name = "cmdOK", Text = "OK", Location = new Point(152, 66), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, UseVisualStyleBackColor = true };
            cmdCancel = new Button { Name = "cmdCancel", Text = "Cancel", Location = new Point(233, 66), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel, UseVisualStyleBackColor = true };

            SuspendLayout();
            Controls.AddRange(new Control[] { lblSkill, txtSkill, cmdOK, cmdCancel });
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
            ClientSize = new Size(320, 101);
            Font = SystemFonts.IconTitleFont;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "AddSkillDialog";
            Text = Resources.SkillNewCaption;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

/*
 * InitData fills the fields from a UserItem, and SaveValues writes them back. Which values
 * SaveValues writes depends on the state EnableControls left: a read-only login and disabled flags
 * are skipped. SetUserMode and SetLogIn set that state. SetLogIn takes effect only if it is called
 * before InitData, which is where EnableControls runs. Every edit of a field raises SetModified,
 * except while InitData fills the fields.
 */
using System;
using System.Windows.Forms;
using IS.Foundation;
using IS.Gantt.CommandApi;
using IS.Gantt.Dialogs.EditControls;

namespace IS.Gantt.PppClient.Dialogs.EditControls
{
    /// <summary>
    /// Edits a server user: login, password, names, e-mail, gender and, for administrators, the
    /// administrator and active flags. An empty password field keeps the password. In user mode
    /// (users editing themselves) the login and the flags are fixed; an administrator cannot take
    /// them from the own account either.
    /// </summary>
    public class ucUserItem : ucEditControlBase
    {
        /// <summary>
        /// Set only by SetUserMode; nothing in this control clears it again.
        /// </summary>
        private bool m_UserMode;
        /// <summary>
        /// Login of the editing administrator; IsOwnAccount compares it with the edited login
        /// without regard to case.
        /// </summary>
        private string m_LogIn;

        private TableLayoutPanel tlpMain;
        private TextBox txtLogin;
        private TextBox txtPassword;
        private TextBox txtDisplayname;
        private TextBox txtFirstname;
        private TextBox txtLastname;
        private TextBox txtEmail;
        private ComboBox cboGender;
        private CheckBox chkIsAdmin;
        private CheckBox chkActive;

        public ucUserItem()
        {
            InitializeComponent();
            cboGender.Items.AddRange(Enum.GetNames(typeof(Genders)));
            // The row labels in tlpMain are neither kind and stay unhooked; checkboxes report
            // through CheckedChanged because their text never changes.
            foreach (Control control in tlpMain.Controls)
            {
                if (control is TextBox || control is ComboBox)
                    control.TextChanged += (sender, e) => SetModified();
                else if (control is CheckBox)
                    ((CheckBox)control).CheckedChanged += (sender, e) => SetModified();
            }
        }

        /// <summary>
        /// Users editing their own profile keep login, administrator and active flags.
        /// </summary>
        public void SetUserMode()
        {
            m_UserMode = true;
            EnableControls();
        }

        /// <summary>
        /// The login of the administrator who edits; the own account keeps its flags.
        /// </summary>
        public void SetLogIn(string login)
        {
            m_LogIn = login;
        }

        public UserItem GetUserItem()
        {
            return m_Item as UserItem;
        }

        private bool IsOwnAccount
        {
            get
            {
                UserItem user = m_Item as UserItem;
                return user != null && !String.IsNullOrEmpty(m_LogIn) && String.Equals(user.Login, m_LogIn, StringComparison.OrdinalIgnoreCase);
            }
        }

        public override void InitData(GanttControl ganttControl, FoundationItemText item)
        {
            base.InitData(ganttControl, item);
            UserItem user = item as UserItem;
            // Filling the fields fires their change events, so suspending keeps a freshly loaded
            // item from counting as modified; finally resumes the events even if a setter throws.
            SuspendModifiedEvents();
            try
            {
                txtLogin.Text = user != null ? user.Login : "";
                // The stored password is never shown; a blank field means the password is kept, as
                // SaveValues checks.
                txtPassword.Text = "";
                txtDisplayname.Text = user != null ? user.Displayname : "";
                txtFirstname.Text = user != null ? user.Firstname : "";
                txtLastname.Text = user != null ? user.Lastname : "";
                txtEmail.Text = user != null ? user.Email : "";
                cboGender.SelectedItem = user != null ? Enum.GetName(typeof(Genders), user.Gender) : null;
                chkIsAdmin.Checked = user != null && user.IsAdmin;
                // With no user, Active starts checked and Administrator unchecked.
                chkActive.Checked = user == null || user.Active;
            }
            finally
            {
                ResumeModifiedEvents();
            }
            // Runs after base.InitData has set m_Item, because IsOwnAccount reads the new item.
            EnableControls();
        }

        public override void EnableControls()
        {
            // The login can be typed only for a new item outside user mode.
            txtLogin.ReadOnly = m_UserMode || !IsNew;
            chkIsAdmin.Enabled = !m_UserMode && !IsOwnAccount;
            chkActive.Enabled = !m_UserMode && !IsOwnAccount;
        }

        public override bool SaveValues(bool FinalSave)
        {
            UserItem user = m_Item as UserItem;
            if (user == null)
                return true;
            // Read-only or disabled fields are skipped, so the user keeps the stored login and
            // flags; nothing is validated and the method always returns true.
            if (!txtLogin.ReadOnly)
                user.Login = txtLogin.Text.Trim();
            if (txtPassword.Text != "")
                user.Password = txtPassword.Text;
            user.Displayname = txtDisplayname.Text.Trim();
            user.Firstname = txtFirstname.Text.Trim();
            user.Lastname = txtLastname.Text.Trim();
            user.Email = txtEmail.Text.Trim();
            // The combo lists the Genders names, so the selected name parses back to its value;
            // with no selection the gender stays as it was.
            if (cboGender.SelectedItem != null)
                user.Gender = cboGender.SelectedItem.ToString().ToEnum<Genders>();
            if (chkIsAdmin.Enabled)
                user.IsAdmin = chkIsAdmin.Checked;
            if (chkActive.Enabled)
                user.Active = chkActive.Checked;
            return true;
        }

        private void InitializeComponent()
        {
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.txtLogin = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtDisplayname = new System.Windows.Forms.TextBox();
            this.txtFirstname = new System.Windows.Forms.TextBox();
            this.txtLastname = new System.Windows.Forms.TextBox();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.cboGender = new System.Windows.Forms.ComboBox();
            this.chkIsAdmin = new System.Windows.Forms.CheckBox();
            this.chkActive = new System.Windows.Forms.CheckBox();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain: a label column and a column of fields
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.Padding = new System.Windows.Forms.Padding(6);
            this.txtPassword.UseSystemPasswordChar = true;
            this.cboGender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.chkIsAdmin.Text = "Administrator";
            this.chkActive.Text = "Active (may log in)";
            AddRow("Login:", this.txtLogin);
            AddRow("New password:", this.txtPassword);
            AddRow("Display name:", this.txtDisplayname);
            AddRow("First name:", this.txtFirstname);
            AddRow("Last name:", this.txtLastname);
            AddRow("E-mail:", this.txtEmail);
            AddRow("Gender:", this.cboGender);
            AddRow("", this.chkIsAdmin);
            AddRow("", this.chkActive);
            // 
            // ucUserItem
            // 
            this.Controls.Add(this.tlpMain);
            this.Name = "ucUserItem";
            this.Size = new System.Drawing.Size(400, 300);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.ResumeLayout(false);
        }

        private void AddRow(string label, Control field)
        {
            // RowCount++ yields the old count as the new row's index: the first call fills row 0
            // and leaves RowCount at 1.
            int row = tlpMain.RowCount++;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tlpMain.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 6, 3, 3) }, 0, row);
            field.Dock = DockStyle.Fill;
            tlpMain.Controls.Add(field, 1, row);
        }
    }
}

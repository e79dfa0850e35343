namespace IS.Gantt.SqlServer.Dialogs
{
    using IS.Gantt.SqlServer.Dialogs.EditControls;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// What the dialogs that host a ucSqlServerConnect share: the sign-in properties it holds
    /// and loading it when the dialog is shown. The dialog creates ucConnect.
    /// </summary>
    public abstract class SqlServerDialogBase : Form
    {
        protected ucSqlServerConnect ucConnect;

        #region Properties

        public string Server
        {
            get { return this.ucConnect.Server; }
            set { this.ucConnect.Server = value; }
        }

        public bool SavePasswords
        {
            get { return this.ucConnect.DBSavePasswords; }
            set { this.ucConnect.DBSavePasswords = value; }
        }

        public string Password
        {
            get { return this.ucConnect.Password; }
            set { this.ucConnect.Password = value; }
        }

        public string UserName
        {
            get { return this.ucConnect.UserName; }
            set { this.ucConnect.UserName = value; }
        }

        public SQLAuthTypes SQLAuth
        {
            get { return this.ucConnect.SQLAuth; }
            set { this.ucConnect.SQLAuth = value; }
        }

        #endregion

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.ucConnect.InitLoad();
        }
    }
}

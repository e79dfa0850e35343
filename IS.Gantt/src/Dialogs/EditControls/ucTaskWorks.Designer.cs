namespace IS.Gantt.Dialogs.EditControls
{
    partial class ucTaskWorks
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucTaskWorks));
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // cmdClear
            // 
            this.cmdClear.AccessibleDescription = null;
            this.cmdClear.AccessibleName = null;
            resources.ApplyResources(this.cmdClear, "cmdClear");
            this.cmdClear.BackgroundImage = null;
            this.cmdClear.Font = null;
            // 
            // cmdDeleteItem
            // 
            this.cmdDeleteItem.AccessibleDescription = null;
            this.cmdDeleteItem.AccessibleName = null;
            resources.ApplyResources(this.cmdDeleteItem, "cmdDeleteItem");
            this.cmdDeleteItem.BackgroundImage = null;
            this.cmdDeleteItem.Font = null;
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.AccessibleDescription = null;
            this.checkedListBox1.AccessibleName = null;
            resources.ApplyResources(this.checkedListBox1, "checkedListBox1");
            this.checkedListBox1.BackgroundImage = null;
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Name = "checkedListBox1";
            // 
            // ucTaskWorks
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.checkedListBox1);
            this.Name = "ucTaskWorks";
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.CheckedListBox checkedListBox1;
    }
}

/*
 * Shows server users in a two-column list view (login and display name) and passes list actions on
 * to the parent admin dialog. FillUsers rebuilds the list from an array and reselects the row
 * whose key matches UserKey. It then clears UserKey, so the key must be set again before each fill
 * to keep a selection. New, edit and double-click open an edit dialog seeded with the login from
 * SetLogIn, and a confirmed result goes to the parent's AddUser or UpdateUser. Delete and clear
 * ask for confirmation and then call DeleteUser or ClearUsers. The control never edits Users
 * itself, so the list only changes when FillUsers runs again.
 */
using IS.Foundation;
using IS.Gantt.CommandApi;
using IS.Gantt.PppClient.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace IS.Gantt.PppClient.Dialogs.EditControls
{
	public class ucPppServerUsers : ListViewEditBase
	{
		private IContainer components;

		#region Public properties


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string UserKey {get; set;}

		public UserItemCollection Users {get; private set;}

		#endregion Public properties


		#region Construction and disposal

		public ucPppServerUsers()
		{
			InitializeComponent();

			LV.SuspendLayout();
			LV.Columns.Add(Resources.LogIn, 80);
			LV.Columns.Add(Resources.DisplayName, 160);
			// Each column gets half the list width minus 16 pixels: for example, a 400-pixel list
			// gives two 184-pixel columns. OnResize repeats this calculation.
			LV.Columns[0].Width = LV.Width / 2 - 16;
			LV.Columns[1].Width = LV.Width / 2 - 16;
			LV.FullRowSelect = true;

			LV.SelectedIndexChanged += this.LV_SelectedIndexChanged;
			LV.DoubleClick += this.LV_DoubleClick;
			LV.ResumeLayout(performLayout: false);

			cmdEdit.Click += this.cmdEdit_Click;
			cmdNew.Click += this.cmdNew_Click;
			cmdDelete.Click += this.cmdDelete_Click;
			cmdClear.Click += this.cmdClear_Click;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				// Users stays null until the first FillUsers call, hence the null-conditional.
				Users?.Clear();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ucPppServerUsers));
			this.SuspendLayout();
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Name = "ucPppServerUsers";
			this.ResumeLayout(false);
		}

		#endregion Construction and disposal


		#region Public methods

		public void FillUsers(UserItem[] users)
		{
			LV.SuspendLayout();
			LV.Items.Clear();

			try
			{
				// Users is replaced on every call, so a null or empty array leaves an empty
				// collection instead of old data. The early return still runs the finally block.
				Users = new UserItemCollection();

				if (users == null || users.IsNullOrEmpty())
				{
					return;
				}

				Users.AddRange(users);

				ListViewItem liSelected = null;

				Users.ForEach(info =>
					{
						// The gender value is used as the image index, falling back to -1 (no
						// image) when there is no image list or the index is out of range.
						var imageI = (int) info.Gender;

						if (LV.SmallImageList == null || LV.SmallImageList.Images.Count <= imageI)
						{
							imageI = -1;
						}

						// The first column shows the login, while Tag holds the user key that
						// SelectedItem uses to find the UserItem.
						ListViewItem li = new ListViewItem(info.Login.SafeString(), imageI)
							{
								SubItems =
								{
									info.Displayname.SafeString()
								},
								Tag = info.Key.SafeString()
							};

						LV.Items.Add(li);

						if ((string) li.Tag == UserKey)
						{
							li.Selected = true;
							liSelected = li;
						}
					});

				// When no row matches UserKey, the first row is selected, so edit and delete start
				// out enabled.
				if (LV.Items.Count > 0)
				{
					if (liSelected != null)
					{
						liSelected.EnsureVisible();
					}
					else
					{
						LV.Items[0].Selected = true;
					}
				}

				UserKey = null;
			}
			catch (Exception ex)
			{
				Helpers.ErrMsgBox(ex.Message);
			}
			finally
			{
				UserKey = null;
				// Layout is only performed on resume once the list's window handle exists.
				LV.ResumeLayout(LV.IsHandleCreated);
				EnableControls();
			}
		}


		#endregion Public methods


		#region Event handling

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			if (LV.Columns.Count > 1)
			{
				LV.Columns[0].Width = LV.Width / 2 - 16;
				LV.Columns[1].Width = LV.Width / 2 - 16;
			}
		}

		private void LV_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Delete and edit are enabled only while at least one row is selected.
			cmdDelete.Enabled = LV.SelectedIndices.Count > 0;
			cmdEdit.Enabled = LV.SelectedIndices.Count > 0;
		}

		#endregion Event handling


		#region GUI

		/// <summary>
		/// Returns null when nothing is selected or the row's key is empty. A double-click with no
		/// selection then passes null to EditUser, just as New does.
		/// </summary>
		private UserItem SelectedItem()
		{
			UserItem info = null;

			if (LV.SelectedItems.Count > 0)
			{
				var key = (string) LV.SelectedItems[0].Tag;

				if (!string.IsNullOrEmpty(key))
				{
					info = Users.FindItemByKey(key);
				}
			}


			return info;
		}

		private void LV_DoubleClick(object sender, EventArgs e)
		{
			EditUser(SelectedItem());
		}


		private void cmdEdit_Click(object sender, EventArgs e)
		{
			EditUser(SelectedItem());
		}


		private void cmdNew_Click(object sender, EventArgs e)
		{
			EditUser(null);
		}

		#endregion GUI


		#region User methods


		/// <summary>
		/// Set through SetLogIn and handed to every edit dialog. It stays null until set.
		/// </summary>
		private string LogIn;

		internal void SetLogIn(string login)
		{
			LogIn = login;
		}

		private void EditUser(UserItem item)
		{
			var dlg = new EditUserItemDialog();
			dlg.Edit(item, LogIn);
			dlg.ShowDialog(this);

			// Only an OK result is passed on: IsNew chooses between AddUser and UpdateUser, and
			// nothing happens without a parent dialog. The dialog is disposed either way.
			if (dlg.DialogResult == DialogResult.OK)
			{
				var itemEdit = dlg.Item as UserItem;

				PppServerAdminDialog parent = ParentDialog;

				if (parent != null)
				{
					if (dlg.IsNew)
					{
						parent.AddUser(itemEdit);
					}
					else
					{
						parent.UpdateUser(itemEdit);
					}
				}
			}

			dlg.Dispose();
		}


		private void cmdDelete_Click(object sender, EventArgs e)
		{
			if (LV.SelectedIndices.Count <= 0)
			{
				return;
			}

			if (Helpers.QuestionMsgBox(string.Format(Resources.ConfirmDeleteSelectedUsers, LV.SelectedIndices.Count)) != DialogResult.Yes)
			{
				return;
			}

			// DeleteUser receives the login shown in the first selected row.
			string userKey = LV.SelectedItems[0].Text;

			ParentDialog?.DeleteUser(userKey);
		}

		private void cmdClear_Click(object sender, EventArgs e)
		{
			if (LV.Items.Count <= 0)
			{
				return;
			}

			if (Helpers.QuestionMsgBox(Resources.ConfirmDeleteAllUsers) != DialogResult.Yes)
			{
				return;
			}

			// ClearUsers is called only when the list has rows and the user confirms.
			ParentDialog?.ClearUsers();
		}

		#endregion User methods
	}
}

using System;
using System.Windows.Forms;

using IS.Gantt;
using IS.Gantt.CommandApi;
using IS.Gantt.Controller;
using ProjectPlanner.ProjectProvider;
using IS.Foundation;

namespace ProjectPlanner.ProjectProvider
{
	/// <summary>
	/// Gantt storage controller. Serves as managing class for open projects.
	/// </summary>
	public class GanttStorageController : SubControllerFoundation, IPersistencyManager
	{
		#region Public properties
		
		/// <summary>
		/// Gets the type key of the current project provider.
		/// </summary>
		public Type CurrentProjectProviderKey { get; private set; }

		/// <summary>
		/// Gets the last project provider key used
		/// </summary>
		public Type LastProjectProviderKey { get; private set; }
		
		/// <summary>
		/// Gets the current data provider.<br/>
		/// Always returns BinaryFileStorageProvider if no data is available.
		/// </summary>
		public StorageProviderBase CurrentProvider 
		{
			// If the current key is null, or does not match any registered subcontroller, the
			// binary file provider is used. So any access through CurrentProvider falls back to it
			// rather than getting null.
			get 
			{
				StorageProviderBase result;
				result = this[CurrentProjectProviderKey] as StorageProviderBase;
				if (result == null)
					result = SubController<BinaryFileStorageProvider>();
				return result;
			}
		}
		
		public IMRUManager mruManager {get; set;}
		
		#region Event CurrentProviderChanged

		/// <summary>Occurs when the current provider has been changed.</summary>
		public event EventHandler<EventArgs> CurrentProviderChanged;

		#endregion

		/// <summary>Gets a value indicating whether undo operations can be processed</summary>
		public virtual bool CanUndo
		{
			get { return CurrentProvider.CanUndo; }
		}

		/// <summary>Gets a value indicating whether redo operations can be processed</summary>
		public virtual bool CanRedo
		{
			get { return CurrentProvider.CanRedo; }
		}

		/// <summary>
		/// Gets a value indicating if ResendMessage operations can be processed.
		/// </summary>
		public bool CanSendNetworkMessage
		{
			get { return CurrentProvider.HasInterface<INetworkMessageSender>();}
		}
		
		/// <summary>
		/// Gets a value indicating if ProjectBaseline operations can be processed.
		/// </summary>
		public bool IsProjectBaselineProvider
		{
			get { return CurrentProvider.HasInterface<IProjectBaselineProvider>(); }
		}
		
		#endregion
		
		/// <summary>
		/// Method for the CurrentProviderChanged event
		/// </summary>
		public void OnCurrentProviderChanged()
		{
			if (CurrentProviderChanged != null)
				CurrentProviderChanged(this, EventArgs.Empty);
		}
		
		/// <summary>
		/// Resets the provider to the binary file provider (provider of last resort).
		/// </summary>
		public void ResetCurrentProvider()
		{
			CurrentProjectProviderKey = typeof(BinaryFileStorageProvider);
		}
		
		/// <summary>
		/// Sets a new provider for use. The old provider is closed.
		/// </summary>
		/// <param name="type">
		/// Type of the new provider.
		/// </param>
		public void SetCurrentProvider(Type type)
		{
			// Close previous data store
			if ((CurrentProvider != null) && (CurrentProvider.GetType() != type))
			{
				try
				{
					CurrentProvider.Close();
				}
				catch (Exception ex)
				{
					Logging.LogError(ex);
					Helpers.ErrMsgBox(ex);
				}
			}
			// Listeners are notified on every call, even when the type is unchanged.
			CurrentProjectProviderKey = type;
			OnCurrentProviderChanged();
		}

		/// <summary>
		/// Sets the last provider used
		/// </summary>
		public void SetLastProvider(Type type)
		{
			LastProjectProviderKey = type;
		}
		
		/// <summary>
		/// Constructs a new instance of the GanttStorageController class.<br/>
		/// Creates an instance of each storage provider.
		/// </summary>
		public GanttStorageController()
			: base()
		{
			// Exactly one instance of each provider type is registered. Providers are looked up by
			// their type from then on.
			AddSubcontroller(new BinaryFileStorageProvider());
			AddSubcontroller(new PppServerStorageProvider());
			AddSubcontroller(new SqlServerStorageProvider());
		}
		
		#region File & file functions
		
		/// <summary>
		/// Check if pending changes should be saved.<br/>
		/// Open the specified file in the binary file input provider
		/// </summary>
		/// <param name="FName">
		/// Name of the file to open
		/// </param>
		public void OpenFile(string FName)
		{
			// Pending edits are committed or the user is asked to save first. A cancel in either
			// step aborts the open.
			if (AskSave())
			{
				var bfp = SubController<BinaryFileStorageProvider>();
				if (bfp == null)
					Helpers.ErrMsgBox("BinaryFileStorageProvider is not initialized");
				bfp.OpenFile(FName);
			}
		}
		
		/// <summary>
		/// Check if pending changes should be saved.<br/>
		/// Open a project file through the file provider. 
		/// </summary>
		public void OpenProject()
		{
			if (AskSave())
			{
				// The provider type is recorded before Open, even if the user then cancels the
				// dialog.
				LastProjectProviderKey = CurrentProvider.GetType();
				CurrentProvider.Open();
			}
		}
		
		/// <summary>
		/// Checks wether modifications should be saved.<br/>
		/// If so, call SaveProject().
		/// </summary>
		public bool AskSave()
		{
			// A pending cell edit that cannot be ended blocks the whole operation, because the
			// caller sees false just as for Cancel.
			if (!Program.fMainForm.EndEdit())
				return false;
			
			// Are there pending modifications and is this a licensed version
			if (Program.fMainForm.GanttControl.Modified && Program.IsLicensed)
			{
				// Only Cancel, No and Yes are handled. Any other dialog result throws.
				switch(Program.QuestionMsgBox(Properties.Resources.Message_SaveChanges))
				{
					case DialogResult.Cancel:
						return false;
					case DialogResult.No:
						return true;
					case DialogResult.Yes:
						// Yes continues only if the save succeeds. A failed or cancelled save
						// aborts the caller's action.
						return SaveProject();
					default:
						throw new Exception("Unknown DialogResult");
				}
			}
			return true;
		}

		/// <summary>
		/// Check for demo version. <br/>
		/// Save the current project using the current project provider.
		/// </summary>
		public bool SaveProject()
		{
			if (!Program.IsLicensed)
			{
				Program.fMainForm.ShowDemoVersionDialog();
				return false;
			}
			LastProjectProviderKey = CurrentProvider.GetType();
			return CurrentProvider.Save();
		}

		/// <summary>
		/// Check for demo version. <br/>
		/// Save the current project under a new name. Always uses the binary file input provider.
		/// </summary>
		public bool SaveProjectAs()
		{
			if (!Program.IsLicensed)
			{
				Program.fMainForm.ShowDemoVersionDialog();
				return false;
			}

			var bfp										= SubController<BinaryFileStorageProvider>();
			if (bfp != null)
			{
				// A file is added to the recent-files list only if the save succeeded and produced
				// a filename. The current provider is not switched here.
				if (bfp.SaveAs() && !bfp.ProjectFilename.IsNullOrEmpty())
				{
				
					if (mruManager != null)
						mruManager.Add(bfp.ProjectFilename);
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Start a new project by clearing the existing project and resetting all user interface elements to their initial values.
		/// </summary>
		public void NewProject()
		{
			// Tabs after the second are switched back to the Gantt tab before the save prompt
			// appears.
			if (Program.fMainForm.tabMain.SelectedIndex > 1)
				Program.fMainForm.tabMain.SelectedTab = Program.fMainForm.tabMain.tabGantt;

			if (AskSave())
			{
				if (CurrentProvider.New())
				{
					// Item layout is suspended while the data is cleared and settings are
					// reloaded, and resumed at the end. History and the modified flag are reset
					// last, so loading the settings does not leave the new plan marked as changed.
					Program.fMainForm.GanttControl.SuspendItemLayout();
					Program.fMainForm.GanttControl.ClearData();
					Program.fMainForm.tabMain.ucGantt1.SplitOrientation = SplitViewControllerClass.SplitViewModes.None;
					Program.fMainForm.LoadGanttSettings();
					CurrentProvider.ReadGlobalData();
					Program.fMainForm.GanttControl.HistoryClear();
					Program.fMainForm.GanttControl.ResetModified();
					Program.fMainForm.GanttControl.ResumeItemLayout(false);
					Program.fMainForm.tabMain.SelectedTab = Program.fMainForm.tabMain.tabGantt;
					Program.fMainForm.ResetAllBindings();
					Program.fMainForm.UpdateMenu();
				}
			}
		}
		
		#endregion
		
		#region Generic ProjectProvider methods
		
		
		/// <summary>
		/// Read global project data using the current input provider.
		/// </summary>
		public bool ReadGlobalData()
		{
			return CurrentProvider.ReadGlobalData();
		}
		
		/// <summary>
		/// Read resource allocation data using the current input provider.
		/// </summary>
		public bool RefreshResourceAllocations()
		{
			return CurrentProvider.RefreshResourceAllocations();
		}

		/// <summary>
		/// Close the currect project using the current project provider.
		/// </summary>
		public void Close()
		{
			CurrentProvider.Close();
		}

		/// <summary>
		/// Based on the current provider, undo the last operation
		/// </summary>
		public virtual void Undo()
		{
			CurrentProvider.Undo();
		}

		/// <summary>
		/// Based on the current provider, redo the last undone operation
		/// </summary>
		public virtual void Redo()
		{
			CurrentProvider.Redo();
		}

		#endregion

		#region INetworkMessageSender interface support

		/// <summary>
		/// Sends the NetworkMessage
		/// </summary>
		/// <param name="fromAddress">From email address</param>
		/// <param name="toAddress">To email address</param>
		/// <param name="body">String with text or serialized information</param>
		/// <param name="status">Connection status</param>
		public void SendNetworkMessage(string	fromAddress, string toAddress, string body, UserConnectionStatus status)
		{
			// ReSharper disable once SuspiciousTypeConversion.Global
			var sender = CurrentProvider as INetworkMessageSender;
			// When the current provider has no message support, the call does nothing and reports
			// nothing to the caller.
			if (sender != null)
				sender.SendNetworkMessage(fromAddress, toAddress, body, status);
		}

		void IPersistencyManager.SendNetworkMessage(string f, string t, string b, Enum s) => SendNetworkMessage(f, t, b, (UserConnectionStatus)s);

		#endregion
		
		#region IProjectBaselineProvider interface support

		/// <summary>
		/// When the current provider does not handle baselines, the call does nothing.
		/// IsProjectBaselineProvider tells callers in advance.
		/// </summary>
		public void AddProjectBaseLine(string text, string description, ProjectBaselineTypes baselineType, bool baselineVisible)
		{
			// ReSharper disable once SuspiciousTypeConversion.Global
			var provider = CurrentProvider as IProjectBaselineProvider;
			if (provider != null)
				provider.AddProjectBaseline(text, description, baselineType, baselineVisible);
		}

		void IPersistencyManager.AddProjectBaseLine(string t, string d, Enum b, bool v) => AddProjectBaseLine(t, d, (ProjectBaselineTypes)b, v);

		/// <summary>
		/// Like AddProjectBaseLine, this does nothing without a baseline-capable provider.
		/// </summary>
		public void LoadProjectBaseline(string key)
		{
			// ReSharper disable once SuspiciousTypeConversion.Global
			var provider = CurrentProvider as IProjectBaselineProvider;
			if (provider != null)
				provider.LoadProjectBaseline(key);
		}
		
		#endregion
		
	}

}

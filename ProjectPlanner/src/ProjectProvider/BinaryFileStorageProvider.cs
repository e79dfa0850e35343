using System;

using IS.Gantt;
using IS.Foundation;
using IS.Gantt.Controller;
using System.Windows.Forms;

namespace ProjectPlanner.ProjectProvider
{
	/// <summary>
	/// Project provider basd on binary file input
	/// </summary>
	public class BinaryFileStorageProvider : StorageProviderBase
	{
		
		/// <summary>
		/// Get or set the name of the project file
		/// </summary>
		public string ProjectFilename { get; set; }
		
		/// <summary>
		/// Is this a new project file ?
		/// </summary>
		public override bool IsNew 
		{
			get 
			{
				// A null or empty filename means the plan has never been saved to a file. Save
				// then goes through SaveAs.
				return ProjectFilename.IsNullOrEmpty();
			}
		}
		
		/// <summary>
		/// Gets the provider ready state for a binary input file.<br/>
		/// Returns Closed if there is no project file, open otherwise.
		/// </summary>
		public override ProjectProviderReadyStates ReadyState
		{
			get 
			{
				if (!ProjectFilename.IsNullOrEmpty())
					return ProjectProviderReadyStates.Open;
				else
					return ProjectProviderReadyStates.Closed;
			}
		}
		
		/// <summary>
		/// Construct a new instance of the BinaryFileStorageProvider class
		/// </summary>
		public BinaryFileStorageProvider()
		{
			// A binary file is written as a whole on each save, so incremental and real-time
			// updates are switched off.
			SupportsIncrementalUpdates = false;
			SupportsRealTimeUpdates = false;
			RealTimeUpdatesEnabled = false;
		}
		
		/// <summary>
		/// Connect to the input file
		/// </summary>
		/// <returns>
		/// Always returns true.
		/// </returns>
		public override bool Connect()
		{
			return true;
		}
		
		/// <summary>
		/// Disconnect from the input file
		/// </summary>
		/// <returns>
		/// Always returns true;
		/// </returns>
		public override bool Disconnect()
		{
			return true;
		}
		
		/// <summary>
		/// Shows an open file dialog and opens the choosen file
		/// </summary>
		/// <returns>
		/// true if a file is selected, false in all other cases.
		/// </returns>
		public override bool Open()
		{
			OpenFileDialog	fdlg;
			String			fName;

			// Open gives the file name to OpenFile, and only after the dialog has been disposed.
			// Cancelling leaves the current provider and the current file unchanged.
			fdlg								= new OpenFileDialog();
			fdlg.AutoUpgradeEnabled				= true;
			fdlg.Title							= Properties.Resources.Caption_Open;
			fdlg.InitialDirectory				= Program.DataProjectDir;
			fdlg.RestoreDirectory				= true;
			fdlg.Filter							= Properties.Resources.FileDialog_PPP_Filter;
			fdlg.CheckFileExists				= true;
			fdlg.Multiselect					= false;
			fdlg.DereferenceLinks				= true;
			fdlg.FilterIndex					= 1;
			fdlg.FileName						= "";
			if (fdlg.ShowDialog(Program.fMainForm) == DialogResult.OK)
			{
				fName							= fdlg.FileName;
				fdlg.Dispose();
				OpenFile(fName);
				return true;
			}
			fdlg.Dispose();
			return false;
		}

		/// <summary>
		/// Opens the specified project file
		/// </summary>
		/// <param name="FName">
		/// Project file to open
		/// </param>
		public void OpenFile(string FName)
		{
			Program.fMainForm.tabMain.SelectedTab							= Program.fMainForm.tabMain.tabGantt;
			Program.fMainForm.Update();

			// Once deserialization succeeds, the provider is made current before ProjectFilename
			// is set. SetCurrentProvider closes a different previous provider. If that previous
			// provider were this one, Close would blank the filename.
			try
			{
				Program.fMainForm.ShowStatus(Properties.Resources.Status_ReadingFile, true, true);
				Model.DeSerializeData(FName);
				Parent.SetCurrentProvider(GetType());
				ProjectFilename											= FName;
				if (Parent.mruManager != null)
				{
					Parent.mruManager.Add(FName);
				}
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex);
				if (Parent.mruManager != null)
					Parent.mruManager.Remove(FName);
			}
			finally
			{
				Program.fMainForm.GanttControl.HistoryClear();
				Program.fMainForm.GanttControl.ResetModified();
				Program.fMainForm.ResetAllBindings();
				Program.fMainForm.ClearStatus();
				Program.fMainForm.UpdateMenu();
			}
		}
		
		/// <summary>
		/// Starts a new project by closing the current project file.
		/// </summary>
		public override bool New()
		{
			// Starting a new project only forgets the filename. The chart data itself is cleared
			// by the caller.
			return Close();
		}
		
		/// <summary>
		/// Closes the current project.
		/// </summary>
		public override bool Close()
		{
			ProjectFilename												= "";
			return true;

		}

		/// <summary>
		/// Save the current project
		/// </summary>
		/// <returns>
		/// True if the file wore written without errors.<br/>
		/// False if the user cancels or an error occurs we cannot recover from.
		/// </returns>
		public override bool Save()
		{
			if (ProjectFilename.IsNullOrEmpty())
				return SaveAs();  // IsNew is true, so call SaveAs 
			else
			{
				try
				{
					Program.fMainForm.ShowStatus(Properties.Resources.Status_WritingFile, true, true);
					// The modified flag is reset only after SerializeData returns. If writing
					// throws, the plan stays marked as modified and the method returns false.
					Program.fMainForm.GanttControl.SerializeData(ProjectFilename);
					Program.fMainForm.GanttControl.SetHistoryModified();
					Program.fMainForm.GanttControl.ResetModified();
				}
				catch (Exception ex)
				{
					Program.ErrMsgBox(ex);
					return false;
				}
				finally
				{
					Program.fMainForm.ShowStatus();
					Program.fMainForm.UpdateMenu();
				}
				return true;
			}
		}
		
		/// <summary>
		/// Save the current project under a new name
		/// </summary>
		/// <returns>
		/// True if the file wore written without errors.<br/>
		/// False if the user cancels or an error occurs we cannot recover from.
		/// </returns>
		public bool SaveAs()
		{
			String			fName;
			SaveFileDialog	fdlg;

			// The dialog starts with the current file's name and no directory. For a new project
			// that name is empty.
			fName = "";
			fdlg = new SaveFileDialog();
			if (IsNew)
				fdlg.Title = Properties.Resources.Caption_Save;
			else
				fdlg.Title = Properties.Resources.Caption_SaveAs;
			fdlg.AutoUpgradeEnabled			= true;
			fdlg.InitialDirectory			= Program.DataProjectDir;
			fdlg.RestoreDirectory			= true;
			fdlg.Filter						= Properties.Resources.FileDialog_PPP_Filter;
			fdlg.FilterIndex				= 1;
			fdlg.DefaultExt					= ".ppp";
			fdlg.FileName					= ProjectFilename.GetFilename();
			if (fdlg.ShowDialog(Program.fMainForm) == DialogResult.OK)
			{
				fName = fdlg.FileName;
				fdlg.Dispose();
				// Repaints the form after the dialog closes, before the possibly slow write.
				Program.fMainForm.Update();

				try
				{
					Program.fMainForm.ShowStatus(Properties.Resources.Status_WritingFile, true, true);
					Program.fMainForm.GanttControl.SerializeData(fName);
					Program.fMainForm.GanttControl.SetHistoryModified();
					Program.fMainForm.GanttControl.ResetModified();
					// ProjectFilename is assigned only after a successful write. A failed Save As
					// keeps the previous file as the save target.
					ProjectFilename				= fName;
				}
				catch (Exception ex)
				{
					Program.ErrMsgBox(ex);
					return false;
				}
				finally
				{
					Program.fMainForm.ShowStatus();
					Program.fMainForm.UpdateMenu();
				}
				return true;
			}
			fdlg.Dispose();
			return false;
		}

		/// <summary>
		/// Not available for this input file provider.<br/>
		/// Always returns true.
		/// </summary>
		/// <returns>
		/// Always returns true.
		/// </returns>
		public override bool SaveRealTime()
		{
			return true;
		}
		
		/// <summary>
		/// Not available for this input file provider.<br/>
		/// Always returns true.
		/// </summary>
		/// <returns>
		/// Always returns true.
		/// </returns>
		public override bool SaveProjectSettings()
		{
			return true;
		}
		
		/// <summary>
		/// Not available for this input file provider.<br/>
		/// Always returns true.
		/// </summary>
		/// <returns>
		/// Always returns true.
		/// </returns>
		public override bool ReadGlobalData()
		{
			return true;
		}

		/// <summary>
		/// Not available for this input file provider.<br/>
		/// Always returns true.
		/// </summary>
		/// <returns>
		/// Always returns true.
		/// </returns>
		public override bool RefreshResourceAllocations()
		{
			return true;
		}
		
		/// <summary>
		/// Gets the filename without the preceeding directory name.
		/// </summary>
		/// <returns>
		/// The filename without the preceeding directory name.
		/// </returns>
		public override string ToString()
		{
			return ProjectFilename.GetFilename();
		}
		
	}
	
}

/*
 * Holds print settings for a Gantt chart or data grid and runs page setup, preview and print
 * dialogs over one GanttPrintDocument that is created on first use. InitPrinter is the hub: it
 * creates the document once with portrait, zero-margin defaults. On every call it then copies the
 * current controls, printer settings, image options, overlap and scale into the document. The
 * three printing methods and the document and settings getters all call it, so property edits take
 * effect the next time any of them runs. Print and PrintPreview can first show an options dialog
 * that cancels the job, and they copy the page settings into the document just before use.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using IS.Gantt.Properties;
using System.Drawing.Printing;
using IS.Gantt.Dialogs;
using IS.Gantt.Extensions;
using IS.Gantt.Imaging;
using IS.Gantt.Dialogs.CoolPrintPreview;
using IS.Foundation;

namespace IS.Gantt
{
	[Serializable()]
	[XmlType("PrintSettings")]
	[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
	public class PrintProcessor : DisposableObject, ICloneable
	{
		#region Public Properties 
		[XmlIgnore()]
		public GanttControl GanttControl
		{
			get { return m_GanttControl; }
			set { m_GanttControl = value; }
		}

		[XmlIgnore()]
		public GanttDataGrid GanttDataGridControl
		{
			get { return m_GanttDataGridControl; }
			set { m_GanttDataGridControl = value; }
		}

		/// <summary>
		///  show Options Dialog before printings or not
		/// </summary>
		[XmlIgnore()]
		public bool ShowOptions
		{
			// When true, Print and PrintPreview first show the options dialog and stop if it is
			// not confirmed; defaults to true.
			get { return m_ShowOptions; }
			set { m_ShowOptions = value; }
		}		

		/// <summary>
		/// exporting options, like scope, period, pixels etc.
		/// </summary>
		[Browsable(false)]
		public IS.Gantt.Imaging.ImageExportOptions ImageOptions
		{
			get { return m_ImageOptions; }
			set { m_ImageOptions = value; }
		}
		/// <summary>
		/// Overlapping pixels on multipage print
		/// </summary>
		public int OverlappingPixels
		{
			// Like ScaleFactor, this reaches the print document only when InitPrinter runs next;
			// the defaults are 0 pixels and a factor of 1.0.
			get { return m_OverlappingPixels; }
			set { m_OverlappingPixels = value; }
		}
						
		public float ScaleFactor
		{
			get { return m_ScaleFactor;	}
			set { m_ScaleFactor = value; }
		}		

		[XmlIgnore()]
		[Browsable(false)]
		public GanttPrintDocument PrintDocument
		{
			get 
			{
				// Calling InitPrinter first means the returned document always exists and carries
				// the current property values.
				InitPrinter();
				return m_PrintDocument; 
			}
		}

		[XmlIgnore()]
		public PageSettings PrintPageSettings
		{
			get 
			{ 
				// InitPrinter fills this only while it creates the document, so assigning null
				// after that leaves it null.
				InitPrinter();
				return m_PrintPageSettings; 
			}
			set {
				m_PrintPageSettings = value;
			}
		}
	
		[XmlIgnore()]
		public PrinterSettings PrinterSettings
		{
			get 
			{ 
				InitPrinter();
				return m_PrinterSettings; 
			}
			set {
				m_PrinterSettings = value;
			}
		}
		#endregion

		#region Constructor/Destructor
		public PrintProcessor() : this(null)
		{
		}

		/// <summary>
		/// The owner decides which control is printed: a GanttControl or GanttDataGrid sets the
		/// matching field, while any other control, or null, only serves as the dialogs' parent.
		/// </summary>
		public PrintProcessor(Control owner)
		{
			m_Owner = owner;
			if (m_Owner is GanttControl)
			{				
				m_GanttControl = (GanttControl)m_Owner;
			}
			else  if (m_Owner is GanttDataGrid)
			{				
				m_GanttDataGridControl = (GanttDataGrid)m_Owner;
			}
			// init Options
			m_ImageOptions = new IS.Gantt.Imaging.ImageExportOptions(); 
			// By default the full project is exported with both controls.
			m_ImageOptions.ExportScope = IS.Gantt.Imaging.ImageExportScopes.FullProject;
			m_ImageOptions.ExportControls = IS.Gantt.Imaging.ImageExportControls.Both;
		}
		#endregion
				
		#region Initialization
		private void InitPrinter()
		{
			if (m_PrintDocument == null)
			{
				// init Print Document
				m_PrintDocument = new GanttPrintDocument();
				// Printer settings assigned before the first call are kept; only a missing one is
				// created.
				if (m_PrinterSettings == null)
				{
					m_PrinterSettings = new System.Drawing.Printing.PrinterSettings();
				}
				// Portrait with zero margins on the document defaults. The page settings are
				// cloned from these, so later edits to them do not reach the document until Print
				// or PrintPreview assign them.
				m_PrintDocument.DefaultPageSettings.Landscape = false;  
				m_PrintDocument.DefaultPageSettings.Margins.Left = 0;  
				m_PrintDocument.DefaultPageSettings.Margins.Right = 0;  	
				m_PrintDocument.DefaultPageSettings.Margins.Top = 0;  
				m_PrintDocument.DefaultPageSettings.Margins.Bottom = 0;  
				// init Print Settings
				if (m_PrintPageSettings == null)
				{
					m_PrintPageSettings = (PageSettings)m_PrintDocument.DefaultPageSettings.Clone();
				}		
			}
			// reassign current property values
			m_PrintDocument.GanttControl = m_GanttControl;
			m_PrintDocument.GanttDataGridControl = m_GanttDataGridControl;					
			m_PrintDocument.PrinterSettings = m_PrinterSettings;
			// reset all options
			m_PrintDocument.ImageOptions = m_ImageOptions;			
			m_PrintDocument.OverlappingPixels = m_OverlappingPixels;
			m_PrintDocument.ScaleFactor = m_ScaleFactor;
		}
		#endregion
		#region Printing Methods
		public void PrintPageSetup()
		{
			InitPrinter();
			PageSetupDialog pgSetupDialog = new PageSetupDialog();
			pgSetupDialog.EnableMetric = true;
			// The dialog is given the processor's own settings objects, and its result is not
			// checked; Print and PrintPreview hand those same objects to the document.
			pgSetupDialog.PageSettings = m_PrintPageSettings;
			pgSetupDialog.PrinterSettings = m_PrinterSettings;
			pgSetupDialog.ShowNetwork = true;
			pgSetupDialog.AllowPrinter = true;
			pgSetupDialog.AllowOrientation = true;
			pgSetupDialog.AllowMargins = true;
			pgSetupDialog.ShowDialog(m_Owner);
			pgSetupDialog.Dispose();
			pgSetupDialog = null;
		}

		public void PrintPreview()
		{
			if (m_ShowOptions) 
			{
				// Shown before InitPrinter, so values chosen in the dialog, which edits this
				// processor, are pushed to the document.
				if (!ShowPrintOptionsDialog()) return;
			}
			
			InitPrinter();
			// Create instance of CoolPrintPreview 
			using (CoolPrintPreviewDialog  preview = new CoolPrintPreviewDialog())
			{
				preview.Icon = Resources.EldeTro;
				// The name is taken from the chart's project; a processor created for a
				// grid alone has no chart here.
				if (m_GanttControl != null)
				{
					m_PrintDocument.DocumentName = m_GanttControl.Project.Text;
				}
				// Set document to preview
				m_PrintDocument.DefaultPageSettings = m_PrintPageSettings;
				preview.Document = m_PrintDocument;
				try 
				{
					//init Preview
					m_PrintDocument.InitPrintPreview();
					preview.WindowState = FormWindowState.Maximized;
	                // A multipage portrait export opens showing two pages side by side.
	                if (m_PrintDocument.ImageOptions.IsMultipage && !m_PrintDocument.DefaultPageSettings.Landscape)
	                {
	                    preview.ZoomMode = ZoomMode.TwoPages;
	                }
					// Show the dialog.
					preview.ShowDialog(m_Owner);
				} 
				catch(System.Exception ex) 
				{
					// Errors from preparing or showing the preview are reported in a message box
					// and not rethrown.
					Helpers.ErrMsgBox(ex.Message);
				}

				
			}
		}

		public void Print()
		{
			if (m_ShowOptions) 
			{
				if (!ShowPrintOptionsDialog()) return;
			}

			InitPrinter();
			m_PrintDocument.DefaultPageSettings = m_PrintPageSettings;
			PrintDialog dlgPrint = new System.Windows.Forms.PrintDialog();
			dlgPrint.AllowPrintToFile = true;
			dlgPrint.UseEXDialog = true;
			// Page-range selection is offered only when the export spans several pages.
			dlgPrint.AllowSomePages = m_ImageOptions.IsMultipage;
			dlgPrint.Document = m_PrintDocument;
			// Nothing prints unless the dialog returns OK; printing errors are shown in a message
			// box.
			if (dlgPrint.ShowDialog(m_Owner) == DialogResult.OK)
			{
				try
				{
					m_PrintDocument.Print();
				}
				catch (System.Exception ex)
				{
					IS.Gantt.Helpers.ErrMsgBox(ex.Message);
				}
			}
			dlgPrint.Dispose();
			dlgPrint = null;		
		}
		#endregion

		#region Utility Methods
		public bool ShowPrintOptionsDialog()
		{
			PrintOptionsDialog pettings = new PrintOptionsDialog();
			pettings.Edit(m_GanttControl, m_GanttDataGridControl, this);
			pettings.ShowDialog(m_Owner);
			// Read before Dispose; false makes Print and PrintPreview return without doing
			// anything.
			bool retval = pettings.OkPressed;
			pettings.Dispose();
			pettings = null;
			return retval;
		}

		#endregion
		#region Help Routines: ICloneable
		public PrintProcessor CopyTo(PrintProcessor value)
		{
			// Controls are shared by reference, while options and settings are cloned. Reading
			// PrinterSettings and PrintPageSettings runs InitPrinter on this instance, creating
			// its document if needed.
			value.GanttControl = this.GanttControl;
			value.GanttDataGridControl = GanttDataGridControl;
			value.ImageOptions = ImageOptions != null ? (IS.Gantt.Imaging.ImageExportOptions)ImageOptions.Clone() : null;
			value.OverlappingPixels = OverlappingPixels;
			value.PrinterSettings = PrinterSettings != null ? (PrinterSettings)PrinterSettings.Clone() : null ;
			value.PrintPageSettings = PrintPageSettings != null ?  (PageSettings)PrintPageSettings.Clone() : null ;
			value.ScaleFactor = ScaleFactor;
			value.ShowOptions = ShowOptions;
			return value;
		}
		public object Clone()
		{
			// With the same owner, the constructor sets the same control. CopyTo then replaces the
			// default image options with a clone of this instance's options.
			return this.CopyTo(new PrintProcessor(m_Owner));
		}
		#endregion

		#region Disposing
		protected override void CleanupManagedResources()
		{
			// Drops the owner and control references; the settings objects are kept.
			if (m_PrintDocument != null) m_PrintDocument.Dispose();
			m_Owner = null;
			m_GanttControl = null;
			m_GanttDataGridControl = null;	

			base.CleanupManagedResources();
		}
		#endregion


		#region protfected Members
		protected bool m_ShowOptions=true;
		protected GanttControl m_GanttControl = null;
		protected GanttDataGrid m_GanttDataGridControl = null;
		/// <summary>
		/// Parent window for every dialog this class shows.
		/// </summary>
		protected System.Windows.Forms.Control m_Owner;
		protected IS.Gantt.Imaging.ImageExportOptions m_ImageOptions = null;		
		protected int m_OverlappingPixels = 0;
		protected float m_ScaleFactor=1.0F;
		#region Data Members
		private GanttPrintDocument m_PrintDocument = null;
		private PageSettings m_PrintPageSettings = null;
		private PrinterSettings m_PrinterSettings = null;		
		#endregion
		#endregion
	}
}

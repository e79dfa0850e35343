/*
 * Holds a Gantt sub-controller's display settings: texts for new tasks, week labels and durations,
 * a zoom limit, row selection settings, and an image list of item icons loaded from a folder. When
 * a parent controller is attached, it builds a GanttSettings from the parent's model and reports
 * it back to the parent. Images can be reloaded from the last folder and color depth used. Cleanup
 * disposes the row selection settings, the current GanttSettings and the image list.
 */
using System.Drawing;
using IS.Foundation;

namespace IS.Gantt.Controller
{
    /// <summary>
    /// Visual settings
    /// </summary>
    public class GanttSettingsController : GanttSubControllerClass
    {
        private GanttSettings m_Settings;

        private string m_LastImagesFolder;

        public GanttSettings Settings
        {
            get { return m_Settings; }
        }

		public RowSelectionSettings RowSelectionSettings { get; private set; }
	
		/// <summary>
		/// Gets the <see cref="FastGanttImageList"/>
		/// </summary>
		public FastGanttImageList GanttItemImages { get; private set; } 

        /// <summary>
        /// Gets or sets the prefix to use on the time scale top row. (default "WN ")
        /// </summary>
        public string WeekPrefix { get; set; }

        /// <summary>
        /// Gets or sets the string to use for naming new tasks.
        /// </summary>
        public string NewTaskName { get; set; }

        public string DurationSuffix { get; set; }
        

        public double MinPixelsPerDay { get; set; }

        public bool AllowZoom { get; set; }

        /// <summary>
        /// Kept only so that ReloadItemImagesFromFolder can pass the same depth back in.
        /// </summary>
        private System.Windows.Forms.ColorDepth m_LastImagesColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
	
        public GanttSettingsController()
        {
			RowSelectionSettings = new RowSelectionSettings();

            NewTaskName = "New Task";
            WeekPrefix = "WN ";
            DurationSuffix = " days";
            MinPixelsPerDay = 0.5;
            AllowZoom = true;

            GanttItemImages = new FastGanttImageList(true);
        }

		protected override void OnParentControllerChanged()
        {
            // Settings are rebuilt only when a parent is present; detaching keeps the previous
            // GanttSettings.
            if (ParentController != null)
            {
                // tell the settings how to view the model context
                SetSettings(new GanttSettings(GanttParentController.Model));
            }
        }

        public void SetSettings(GanttSettings settings)
        {
            Concurrency.LockFreeUpdate(ref m_Settings, settings);

			// The parent is notified through the Settings property, after the stored reference has
			// been replaced.
			GanttParentController.Do((parent) => parent.OnGanttSettingsChanged(Settings));
        }
		public void LoadItemImagesFromFolder(string path, System.Windows.Forms.ColorDepth colorDepth = System.Windows.Forms.ColorDepth.Depth32Bit)
		{
			m_LastImagesFolder = path;
			m_LastImagesColorDepth = colorDepth;

			var fEnum = new FileEnumerator();
			fEnum.DrivePath = path;
			fEnum.FileMask = "*.png;*.ico";
			fEnum.Scan();

			fEnum.FileList.ForEach((fileName) =>
				{
					// The key is the file name without its extension, so icons/milestone.png is
					// stored under "milestone"; a .png and an .ico with the same name get the same
					// key.
					var key = System.IO.Path.GetFileNameWithoutExtension(fileName);
					GanttItemImages.AddImage(key, Image.FromFile(fileName));
				});
		}

		public void ReloadItemImagesFromFolder()
		{
			// Does nothing until a folder has been loaded once. The list is cleared first, so
			// images whose files were removed disappear.
			if (m_LastImagesFolder != null)
			{
				GanttItemImages.Clear();
				LoadItemImagesFromFolder(m_LastImagesFolder, m_LastImagesColorDepth);
			}
		}

		protected override void CleanupManagedResources()
		{
			if (RowSelectionSettings != null)
				RowSelectionSettings.Dispose();
			if (Settings != null)
				Settings.Dispose();
			if (GanttItemImages != null)
				GanttItemImages.Dispose();
			base.CleanupManagedResources();
		}
	}
}

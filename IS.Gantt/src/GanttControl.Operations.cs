using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IS.Gantt.Controller;
using IS.Gantt.Dialogs;
using IS.Gantt.Extensions;
using IS.Gantt.Imaging;
using IS.Gantt.Search;
using IS.Gantt.Solver;
using IS.Foundation;


namespace IS.Gantt
{
    /// <summary>
    /// The GanttControl implements a Gantt Chart with Microsoft Project like features.
    /// You can add this control to your user interface using Visual Studio's design tools or 
    /// create it at runtime and add it to a Form's Controls list.
    /// </summary>
    public partial class GanttControl : Control, ISupportInitialize
    {
        /// <summary>
        /// Adds a group to the Groups collection
        /// </summary>
        /// <param name="group"></param>
        public void AddGroup(GroupItem group)
        {
            Model.Groups.Add(group);

            // The group is added to the model first, so the selection can resolve it.
            if (group.Selected)
            {
                SelectItem(group, true);
            }

            // Groups in a resource plan get a bold, centred, glossy caption style. The grid row
            // background is given a clone, so changing one style never changes the other.
            if (DiagramType == DiagramTypes.ResourcePlan)
            {
                group.FormatStyle = new BarFormatStyle(Model);
                group.FormatStyle.ForegroundStyle.Font = new Font(group.FormatStyle.ForegroundStyle.Font.FontFamily, group.FormatStyle.ForegroundStyle.Font.Size, FontStyle.Bold);
                group.FormatStyle.ForegroundStyle.FontAlign = ContentAlignment.MiddleCenter;
                group.FormatStyle.BackgroundStyle.Color = Color.FromArgb(180, SystemColors.ActiveCaption);
                group.FormatStyle.BackgroundStyle.GlossGradient = true;
                group.FormatStyle.BackgroundStyle.GlossBlendStyle = GradientBlendStyle.Blend25;
                group.DataGridRowBackgroundStyle = (GlossyBackgroundStyle) group.FormatStyle.BackgroundStyle.Clone();
            }

#pragma warning disable CS0618 // Type or member is obsolete
            Controller.LayoutLogicController.NeedsRowsUpdate();
#pragma warning restore CS0618
        }

        /// <summary>
        /// Adds an item to a parent group.
        /// </summary>
        /// <param name="group"></param>
        /// <param name="ChildItem"></param>
        public void AddItem2Group(GroupItem group, TaskItem ChildItem)
        {
            group.AddChild(ChildItem);
        }

        /// <summary>
        /// Adds a group to a parent group.
        /// </summary>
        /// <param name="group"></param>
        /// <param name="ChildItem"></param>
        public void AddItem2Group(GroupItem group, GroupItem ChildItem)
        {
            group.AddChild(ChildItem);
        }

        /// <summary>
        /// Adds a new resource to the Resources collection with default $0 cost. You can also add an item directly
        /// to the Resources collection.
        /// </summary>
        /// <param name="Text">The resource name. Non unique. This is really a display name.</param>
        public ResourceItem AddResource(string Text)
        {
            return AddResource(Text, "", 0.0D);
        }

        /// <summary>
        /// Adds a new resource to the Resources collection. You may also add a resource directly
        /// to the Resources collection.
        /// </summary>
        /// <param name="Text">The resource name. Non unique</param>
        /// <param name="ResourceRole">The role label of the resource</param>
        public ResourceItem AddResource(string Text, string ResourceRole)
        {
            return AddResource(Text, ResourceRole, 0.0f);
        }

        /// <summary>
        /// Adds a new ResourceItem to the Resources collection. Resources may also be added directly to 
        /// the Resources collection.
        /// </summary>
        /// <param name="Text">The resource name. Non unique</param>
        /// <param name="ResourceRole">The role label of the resource</param>
        /// <param name="CostPerHour">The resource cost</param>
        public ResourceItem AddResource(string Text, string ResourceRole, double CostPerHour)
        {
            // A resource cannot be created while the controller is initializing.
            if (Controller.ControllerStatus == ControllerStati.Initializing)
            {
                throw new GanttInitializingException();
            }

            ResourceItem resource = new ResourceItem(Model);
            resource.Text = Text;
            resource.Role = ResourceRole;
            resource.CostPerHour = CostPerHour;

            AddResource(resource);

            return resource;
        }

        /// <summary>
        /// Adds a new ResourceItem to the Resources collection. 
        /// </summary>
        /// <param name="resource">the resource to add</param>
        public void AddResource(ResourceItem resource)
        {
            Model.Resources.Add(resource);

            // Only resource plans show resources as rows, so only they need the items and rows
            // rebuilt right away.
            if (DiagramType == DiagramTypes.ResourcePlan)
            {
                Controller.LayoutLogicController.PerformItemsAndRowsUpdate(null);
            }
        }

        /// <summary>
        /// Adds a new SkillItem to the Skills collection
        /// </summary>
        /// <param name="Text">The text to use</param>
        public SkillItem AddSkill(string Text)
        {
            SkillItem newSkill = new SkillItem(Model, Text);

            Skills.Add(newSkill);

            return newSkill;
        }

        /// <summary>
        /// Adds a new SkillItem to the Skills collection.
        /// </summary>
        /// <param name="skill">The skill to add</param>
        public SkillItem AddSkill(SkillItem skill)
        {
            // A skill made elsewhere is bound to this model before it is added.
            skill.ModelContext = Model;

            Skills.Add(skill);

            return skill;
        }

        /// <summary>
        /// Removes a Skill
        /// </summary>
        /// <param name="skill">The Skill to remove.</param>
        public void RemoveSkill(SkillItem skill)
        {
            Skills.Remove(skill);
        }

        /// <summary>
        /// Removes a Skill using a Skillkey
        /// </summary>
        /// <param name="skillKey">The skill key to remove.</param>
        public void RemoveSkill(string skillKey)
        {
            Skills.Remove(skillKey);
        }

        /// <summary>
        /// Calculates the number of pixels per day based on the current size of the Gantt control.
        /// </summary>
        [Obsolete]
        public void CalcParams()
        {
            CalcParams(false);
        }

        [Obsolete("This method is no longer relevant", true)]
        internal void CalcParams(bool bForce)
        {
        }

        /// <summary>
        /// Fills the current view with either all GanttItems or only the icons that are included in 
        /// the GanttSettings.IconFlags.
        /// </summary>
        public void ZoomToFit()
        {
            // Each icon type that is shown reserves an 18 px slot at the left of the bars. Custom
            // icons use the largest icon count of any task. One extra slot is added whenever any
            // icon is shown. Example: OverDue plus Priority gives 18+18+18 = 54 px.
            int iIconOffset = 0;

            if (GanttSettings.IconFlags.HasFlag(IconDisplayFlags.ShowIconsOnGantt))
            {
                if (GanttSettings.IconFlags.HasFlag(IconDisplayFlags.OverDue)) iIconOffset += 18;
                if (GanttSettings.IconFlags.HasFlag(IconDisplayFlags.Priority)) iIconOffset += 18;
                if (GanttSettings.IconFlags.HasFlag(IconDisplayFlags.Status)) iIconOffset += 18;

                if (GanttSettings.IconFlags.HasFlag(IconDisplayFlags.CustomIcons))
                {
                    int customIconCount = 0;

                    foreach (TaskItem t in Model.Tasks)
                    {
                        if (t.Icons.Count > customIconCount) customIconCount = t.Icons.Count;
                    }

                    iIconOffset += customIconCount * 18;
                }

                if (iIconOffset > 0)
                {
                    iIconOffset += 18;
                }
            }

            DateTime viewMinDate = MinDate;
            DateTime viewMaxDate = MaxDate;

            // These sentinel values mean there is no data yet, so the view falls back to one month
            // either side of now.
            if (viewMinDate == DateTime.MaxValue || viewMaxDate == DateTime.MinValue)
            {
                viewMinDate = DateTime.Now.AddMonths(-1);
                viewMaxDate = DateTime.Now.AddMonths(1);
            }

            // The padding is 1/72 of the span on each side. Example: a 72-day span gets 1 day of
            // padding.
            double padDays = viewMaxDate.Subtract(viewMinDate).TotalDays / 72.0D;

            if (ClientRectangle.Width > 0)
            {
                // This converts the icon offset in pixels into days at the current zoom and adds
                // it to the left padding only.
                double pixelWidth = DeltaDays / ClientRectangle.Width;

                double padPixels = (pixelWidth * iIconOffset) + padDays;

                viewMinDate = viewMinDate.AddDays(-padPixels);

                // The right padding is widened when the vertical scrollbar is visible, because the
                // bar covers part of the chart.
                if (vScrollBar.Visible) padDays *= 1.75;
                viewMaxDate = viewMaxDate.AddDays(padDays);
            }
            else
            {
                viewMinDate = viewMinDate.AddDays(-padDays);
                viewMaxDate = viewMaxDate.AddDays(padDays);
            }

            SetStartAndEndDate(viewMinDate, viewMaxDate);

            Invalidate();

            Controller.OnZoomChanged(this);
        }

        private GanttItem RowItemFromPoint(int y)
        {
            return m_Controller.CurrentView.RowItemFromPoint(y, this);
        }

        /// <summary>
        /// Returns the current selected row index based on the vertical cursor point. May be negative if above the item region.
        /// </summary>
        /// <param name="y">the vertical point.</param>
        /// <returns></returns>
        public int RowIndexFromPoint(int y)
        {
            return m_Controller.CurrentView.RowIndexFromPoint(y, this);
        }

        /// <summary>
        /// Centers to the current date.
        /// </summary>
        public void CenterNow()
        {
            CenterDate(DateTime.Now);
        }

        /// <summary>
        /// Centers the chart around the specified date.
        /// </summary>
        /// <param name="date"></param>
        public void CenterDate(DateTime date)
        {
            // The visible span in days is kept the same and split evenly around the date. Example:
            // a 30-day view centred on the 15th runs from the 0th to the 30th.
            double timeSpan = DeltaDays;

            DateTime startDate = date.AddDays(-timeSpan / 2);
            DateTime endDate = date.AddDays(timeSpan / 2);

            DateTime calculatedStartDate = startDate,
                calculatedEndDate = endDate;

            m_StartDate = calculatedStartDate;
            m_EndDate = calculatedEndDate;

            // FixDateSpan runs before the scrollbars are set up, so the scrollbars are based on
            // the adjusted range.
            FixDateSpan();

            SetUpScrollbars();

            Controller.OnHorizontalScrollChanged();

            this.Invalidate();
        }

        /// <summary>
        /// Sets the datetime at the left side of the chart. The current number of days visible 
        /// is maintained automatically.
        /// </summary>
        /// <param name="date"></param>
        public void SetStartDate(DateTime date)
        {
            // The visible span in days is kept the same, and only the start moves.
            double timeSpan = DeltaDays;

            DateTime startDate = date;
            DateTime endDate = date.AddDays(timeSpan);

            DateTime calculatedStartDate = startDate,
                calculatedEndDate = endDate;

            m_StartDate = calculatedStartDate;
            m_EndDate = calculatedEndDate;

            FixDateSpan();

            SetUpScrollbars();

            Controller.OnHorizontalScrollChanged();

            this.Invalidate();
        }

        /// <summary>
        /// Automatically arranges the rows to optimize space usage on the gantt.
        /// </summary>
        public void AutoArrangeRows()
        {
            if (null != Model.Tasks)
            {
#pragma warning disable CS0618 // Type or member is obsolete
                m_Controller.LayoutLogicController.PerformRowsUpdate();
#pragma warning restore CS0618
            }
        }

        /// <summary>
        /// Automatically shifts the items either up or down to optimize space usage on the gantt.
        /// </summary>
        public void AutoMoveItems()
        {
            m_Controller.LayoutLogicController.PerformItemsAndRowsUpdate(null);
        }

        /// <summary>
        /// Resets the row index cache. By default, the Gantt control will lazily 
        /// maintain the row index value of items. For GanttItem there is a GanttItem.RowIndex property. 
        /// For TaskItem, GroupItem and ResourceItem there are TaskItem.RowIndex, GroupItem.RowIndex and 
        /// ResourceItem.RowIndex properties respectively.
        /// 
        /// You may find situations where you have a deep dependency on this index value and take direct action on
        /// GanttItems at run time. For instance, you may need to export an image to check the quality of the output
        /// after multiple runs.
        /// 
        /// In such cases, you call this method to immediately rebuild the index cache.
        /// </summary>
        public void ResetRowIndexCache(bool rebuild = true)
        {
            m_Controller.LayoutLogicController.ResetItemDisplayCache(rebuild);
        }

        /// <summary>
        /// Retrieves a GanttItem using the given row index. You may also use ViewModelBase.Items along 
        /// with the GanttItem.RowIndex property for aggregate operations.
        /// </summary>
        /// <param name="rowIndex">the 0-based row index</param>
        /// <returns>the item that has the given row index property.</returns>
        public GanttItem ItemByRowIndex(int rowIndex)
        {
            return m_Controller.CurrentView.ItemByRowIndex(rowIndex);
        }

        /// <summary>
        /// Calculates the rectangles required to display itembars for resources based on the
        /// groups and skills using the current list of Resources and Tasks. This 
        /// method must be called after adding any new TaskItems or ResourceItems or HolidayItems.
        /// </summary>
        [Obsolete("This method is no longer necessary for any scenario.", true)]
        public void CreateResourceBars()
        {
            if (DiagramType == DiagramTypes.ResourcePlan || ViewMode == ViewModes.Tasks)
            {
                Console.WriteLine("Only available with DiagramType=Gantt and ViewMode=Resources");
                return;
            }

            Controller.CurrentView.ResetItems(true);
        }

        /// <summary>
        /// Calculates the cost of the project by examining all the tasks and assigned resources.
        /// </summary>
        /// <returns>the total cost</returns>
        public decimal CalcProjectCost()
        {
            return Model.TotalCost(null);
        }

        /// <summary>
        /// Calculates the cost of the project by examining all the tasks and assigned resources.
        /// </summary>
        /// <param name="FilterSelectedTasks">only calculate the cost of selected tasks</param>
        /// <returns>the total cost</returns>
        public decimal CalcProjectCost(bool FilterSelectedTasks)
        {
            if (FilterSelectedTasks)
            {
                return Model.TotalCost(t => t.Selected);
            }

            return Model.TotalCost(null);
        }

        /// <summary>
        /// Calculates the cost of the specific resource.
        /// </summary>
        /// <param name="resource">the resource</param>
        /// <returns>the total cost of the resource</returns>
        public decimal CalcProjectCost(ResourceItem resource)
        {
            if (resource != null) return resource.TotalCost();
            return decimal.Zero;
        }

        /// <summary>
        /// Calculates the cost of the project by examining all the tasks and assigned resources.
        /// If resourceKey is not null, return the total cost of the specific resource.
        /// If taskKey is not null, return the total cost of the specific task.
        /// </summary>
        /// <param name="ResourceKey">a specific resource. Null returns all resources costs</param>
        /// <param name="TaskKey">a specific task. Null returns all task costs. Ignored if resourceKey is not null.</param>
        /// <param name="FilterSelectedTasks">only calculate the cost of selected tasks. Ignored if either ResourceKey or TaskKey is not null.</param>
        /// <returns>a decimal value</returns>
        public decimal CalcProjectCost(string ResourceKey, string TaskKey, bool FilterSelectedTasks)
        {
            // A resource key takes precedence over a task key. A key that is not found falls
            // through to the project total.
            if (!ResourceKey.IsNullOrEmpty() && Model.Resources.ContainsKey(ResourceKey))
            {
                return Model.Resources[ResourceKey].TotalCost();
            }
            else if (!TaskKey.IsNullOrEmpty() && Model.Tasks.ContainsKey(TaskKey))
            {
                return Model.Tasks[TaskKey].TotalCost();
            }

            return CalcProjectCost(FilterSelectedTasks);
        }

        /// <summary>
        /// Calculates the total number of working hours of all ResourceItems.
        /// </summary>
        /// <returns>working hours</returns>
        public decimal CalcResourceHours()
        {
            return Model.Resources.DurationWorkingHours();
        }

        /// <summary>
        /// Calculates the total number of working hours of a specific ResourceItem.
        /// </summary>
        /// <param name="item">the ResourceItem</param>
        /// <returns>working hours</returns>
        public decimal CalcResourceHours(ResourceItem item)
        {
            if (item != null) return item.DurationWorkingHours();
            return decimal.Zero;
        }

        /// <summary>
        /// Calculates the total number of working hours of a specific ResourceItem
        /// located by key.
        /// </summary>
        /// <param name="ResourceKey">the key to locate a ResourceItem</param>
        /// <returns>working hours</returns>
        public decimal CalcResourceHours(string ResourceKey)
        {
            ResourceItem item = Model.Resources.FindItemByKey(ResourceKey);
            if (item == null) return decimal.Zero;
            return item.DurationWorkingHours();
        }

        /// <summary>
        /// Calculates the total number of working hours of all TaskItems.
        /// </summary>
        /// <returns>working hours</returns>
        public decimal CalcTaskHours()
        {
            return Model.Tasks.DurationWorkingHours();
        }

        /// <summary>
        /// Calculates the total number of working hours of a specific TaskItem.
        /// </summary>
        /// <param name="item">the TaskItem</param>
        /// <returns>working hours</returns>
        public decimal CalcTaskHours(TaskItem item)
        {
            if (item == null) return decimal.Zero;
            return Convert.ToDecimal(item.DurationWorkingHours());
        }

        /// <summary>
        /// Calculates the total number of working hours of a specific TaskItem located by key.
        /// </summary>
        /// <param name="TaskKey">the task key to search.</param>
        /// <returns>working hours</returns>
        public decimal CalcTaskHours(string TaskKey)
        {
            TaskItem item = Model.Tasks.FindItemByKey(TaskKey);
            if (item == null) return decimal.Zero;
            return Convert.ToDecimal(item.DurationWorkingHours());
        }

        /// <summary>
        /// Clears all project data, resets settings to defaults and fires the BeforeClearData
        /// and AfterClearData events.
        /// </summary>
        public void ClearData()
        {
            // The order matters. The Before event fires, then layout is suspended, then the model,
            // search state and controller are cleared, then font, scaling, scroll and dates are
            // reset. Layout resumes before the After event, and only after that are the modified
            // flag and history cleared, so the clear itself cannot be undone.
            Controller.OnBeforeClearData();

            SuspendItemLayout(false);

            ((ControllerFoundation)Model).Clear();

            m_SearchSettings.ResetLastRowIndex();
            m_SearchSettings.SearchString = "";

            ((ControllerFoundation)Controller).Clear();

            SetBaseFont(this.Font);

            GanttSettings.ApplyScaling();

            ScrollToTop();

            // MinValue for both dates resets the range, and FixDateSpan then sets up a valid span.
            SetStartAndEndDate(DateTime.MinValue, DateTime.MinValue);
            FixDateSpan();

            ResumeItemLayout(false);

            Controller.OnAfterClearData();

            ResetModified();

            this.HistoryClear();

            this.Controller.RaiseItemsChanged();
        }

        /// <summary>
        /// Rebuilds the explorer and gantt view items on all selected items.
        /// </summary>
        public void RebuildSelectedItems()
        {
            Model.RebuildSelectedItems();
        }

        /// <summary>
        /// Show a dialog box to edit the given item.
        /// </summary>
        /// <param name="item">the item to edit</param>
        public void EditItem(GanttItem item)
        {
            // Editing is skipped during critical sections and during pending requests.
            if (null == item || Controller.IsCriticalSection || Controller.ControllerStatus == ControllerStati.Requesting) return;

            // The dialog edits the model item. The view item is then resolved again by parent and
            // key, because the view items may have been rebuilt.
            var original = CurrentView.ResolveOriginalItem(item.Key);
            Helpers.CursorWait();

            EditFormBase ef = null;

            switch (item.ItemType)
            {
                case GanttItemType.TaskItem:
                    ef = new TaskEditDialog();
                    ef.Edit(this, original);
                    break;

                case GanttItemType.ResourceItem:
                    ef = new ResourceEditDialog();
                    ef.Edit(this, original);
                    break;

                case GanttItemType.GroupItem:
                    ef = new GroupEditDialog();
                    ef.Edit(this, original);
                    break;
            }

            if (ef != null)
            {
                ef.ShowDialog(this);

                if (ef.OkPressed)
                {
                    GanttItem resolved = CurrentView.ResolveViewModelItem(item.ParentItemKey, item.Key);

                    SelectNone(true);
                    SelectItem(resolved, true);
                    EnsureItemVisible(resolved);
                    Controller.RaiseItemsChanged();
                }

                ef.Dispose();
                ef = null;
            }

            // The wait cursor is reset even when the item type has no dialog.
            Helpers.CursorDefault();
        }

        /// <summary>
        /// Opens a dialog to change the project settings.
        /// </summary>
        /// <returns>true if the dialog returned DialogResult.OK</returns>
        public bool ShowProjectSettingsDialog()
        {
            bool bRetVal = false;

            Cursor.Current = Cursors.WaitCursor;

            ProjectSettingsDialog ef = new ProjectSettingsDialog();
            ef.Edit(this, Model.Project);
            ef.ShowDialog(this);
            if (ef.DialogResult == DialogResult.OK)
            {
                bRetVal = true;
                Model.Project.Modified = true;

                Controller.OnProjectSettingsChanged(Model.Project);
            }

            ef.Dispose();
            ef = null;

            return bRetVal;
        }

        /// <summary>
        /// Opens a dialog to add/remove calendars from the project.
        /// </summary>
        /// <returns>true if the dialog returned DialogResult.OK</returns>
        public bool ShowCalendarListDialog()
        {
            bool bRetVal = false;

            Cursor.Current = Cursors.WaitCursor;

            CalendarListDialog ef = new CalendarListDialog();
            ef.Edit(this);
            ef.ShowDialog(this);
            if (ef.DialogResult == DialogResult.OK)
            {
                bRetVal = true;
                Model.Project.Modified = true;

                Controller.OnProjectSettingsChanged(Model.Project);
            }

            ef.Dispose();
            ef = null;

            return bRetVal;
        }

        /// <summary>
        /// Returns the horizontal pixel representing the provided date
        /// </summary>
        /// <param name="dt">the date</param>
        /// <returns>the pixel location</returns>
        public int Date2x(DateTime dt)
        {
            // These sentinel dates map to just outside the visible area, one pixel past either
            // edge, so bars with open ends are clipped.
            if (dt == DateTime.MinValue)
            {
                return -1;
            }
            else if (dt == DateTime.MaxValue)
            {
                return ClientRectangle.Width + 1;
            }

            // Example: 2.5 days after the start at 40 pixels per day gives x = 100. Dates before
            // the start give negative x.
            return (int)(dt.Subtract(m_StartDate).TotalDays * PixelsPerDay);
        }

        /// <summary>
        /// Returns the date represented by the provided horizontal pixel location
        /// </summary>
        /// <param name="x">the horizontal pixel location</param>
        /// <returns>the date</returns>
        public DateTime x2Date(int x)
        {
            // With a zero scale no date can be worked out, so MinValue is returned instead of
            // dividing by zero.
            if (PixelsPerDay == 0.0D)
            {
                return DateTime.MinValue;
            }

            return m_StartDate.AddDays(x / PixelsPerDay);
        }

        /// <summary>
        /// Calculates the total number of pixels necessary to fully render 
        /// the chart area. 
        /// </summary>
        /// <returns>the total number of pixels</returns>
        public int TotalWidth()
        {
            int w = 0;

            // This uses the data extent when there are items, and otherwise the visible range.
            if (MaxDate != DateTime.MinValue && MinDate != DateTime.MaxValue)
            {
                w = (int)((MaxDate - MinDate).TotalDays * PixelsPerDay);
            }
            else
            {
                w = (int)((m_EndDate - m_StartDate).TotalDays * PixelsPerDay);
            }



            // if we are showing text in line, then include that in the 
            // measurement
            if (DiagramType == DiagramTypes.Gantt && GanttSettings.ItemTextDisplay != 0)
            {
                int xMin = Int32.MaxValue;
                int xMax = Int32.MinValue;
                int xWidth = 0;

                using (var gfx = CreateGraphics())
                {
                    Controller.CurrentView.Items
                        .Where(t => t.ItemType != GanttItemType.ResourceItem)
                        .ForEach(delegate (GanttItem item)
                        {
                            int xItemMin = Date2x(item.StartDate) + Bounds.Left;
                            int xItemMax = Date2x(item.EndDate) + Bounds.Left;
                            xMin = Math.Min(xMin, xItemMin);
                            xWidth = xItemMax - xItemMin;

                            string displayText = CurrentView.Renderer.TaskItemRenderer.GetItemDisplayText(this, item);
                            if (!String.IsNullOrEmpty(displayText))
                            {
                                xWidth += ((int)gfx.MeasureString(displayText, item.FormatStyle.ForegroundStyle.Font).Width);
                            }

                            xMax = Math.Max(xMax, xItemMin + xWidth);
                        });
                }

                // The measured width replaces the date width only when at least one item was
                // measured.
                if (xMin != Int32.MaxValue && xMax != Int32.MinValue)
                {
                    w = xMax - xMin;
                }
            }

            return w;
        }

        /// <summary>
        /// Calculates the height of the chart area (rows * TaskBarHeight)
        /// </summary>
        public int TotalHeight()
        {
            // The extra pixel covers the bottom border line below the last row.
            return m_BarAreaTop + 1 + Controller.CurrentView.LastRowBottom;
        }

        #region GetImage() methods

        /// <summary>
        /// Returns an image of the specified type as a stream. Only the standard images are exported. No overall application
        /// is currently supported.
        /// </summary>
        /// <param name="ImageType">the type</param>
        /// <param name="Scope">the optional export scope</param>
        /// <returns>the image, or null on failure</returns>
        public IImageProvider GetImage(ImageExportTypes ImageType, ImageExportScopes Scope = ImageExportScopes.FullProject)
        {
            try
            {
                var options = new ImageExportOptions();

                options.ExportType = ImageType;
                options.ExportScope = Scope;
                options.ExportControls = ImageExportControls.Gantt;

                switch (ImageType)
                {
                    case ImageExportTypes.PNG:
                        var pngExport = new PngExport(null, this, options);
                        return pngExport.GetImage();

                    case ImageExportTypes.EnhancedMetafileVectorImage:
                        var emfExport = new EmfExport(null, this, options);
                        return emfExport.GetImage();

                    case ImageExportTypes.TIFF:
                        var tiffExport = new TiffExport(null, this, options);
                        return tiffExport.GetImage();

                    default:
                        throw new ArgumentException("Unknown image type");
                }
            }
            catch (Exception ex)
            {
                Helpers.ErrMsgBox(ex.Message);
                return null;
            }
        }

#pragma warning disable CS0618 // Type or member is obsolete
        [Obsolete("Use GetImage. This method is deprecated as it can't provide any performance improvement.", true)]
        public Bitmap GetBitmap()
        {
            var options = new ImageExportOptions();
            options.ExportControls = ImageExportControls.Gantt;
            options.ExportScope = ImageExportScopes.CurrentView;

            PngExport imgResult = new PngExport(null, this, options);

            return imgResult.GetImage().Image as Bitmap;
        }

        [Obsolete("Use GetImage. This method ignores it's arguments.", true)]
        public Bitmap GetBitmap(Margins margins, int OffsetX)
        {
            return GetBitmap();
        }

        [Obsolete("Use GetImage. This method ignores it's arguments.", true)]
        public Bitmap GetBitmap(Margins margins, int OffsetX, bool TrimToData, int NoTrimmingHeight)
        {
            return GetBitmap();
        }
#pragma warning restore CS0618 // Type or member is obsolete

        #endregion

        #region AlignProject...

        /// <summary>
        /// Aligns all tasks to be as early on the diagram as possible. The project start date (ProjectSettings.ProjectMinStart) must be reset to
        /// match the new Tasks.
        /// </summary>
        public void AlignProjectASAP()
        {
            // Aligning needs at least two tasks. With fewer, a message is shown and nothing
            // changes.
            if (Model.Tasks.Count < 2)
            {
                Helpers.ErrMsgBox(Properties.Resources.Message_AlignProjectTaskCount);
                return;
            }

            // The undo point is set inside the suspended layout, so the whole move is one undo
            // step.
            SuspendItemLayout(true);
            HistorySetUndoPoint();

            // now move the tasks
            Controller.LayoutLogicController.AlignProjectASAP();

            ResumeItemLayout(true);
        }

        /// <summary>
        /// Recalculates the duration of all TaskItems.
        /// </summary>
        public void RecalculateTasks()
        {
            Model.RecalculateTasks();
        }

        #endregion

        /// <summary>
        /// Calls DeleteSelectedItems with an extra set of operations to copy items to the shared clipboard. Use
        /// the CanCut property to test whether this is available.
        /// </summary>
        public int Cut()
        {
            // Cut fires BeforeDelete before it fills the clipboard, so a cancel leaves the
            // clipboard unchanged.
            if (!CanCut) return 0;

            if (BeforeDelete != null)
            {
                GanttCancelEventArgs e = new GanttCancelEventArgs();
                BeforeDelete(this, e);
                if (e.Cancel) return 0;
            }

            SetClipboardData();

            return DeleteSelectedItems();
        }

        /// <summary>
        /// Copies the selected items to the shared clipboard. Use the CanCopy property to determine if this is
        /// available.
        /// </summary>
        public void Copy()
        {
            if (!CanCopy) return;

            SetClipboardData();

            ///////////////////////////////
            // attempting to fix problem
            // where mouse cursor stops indicating
            // dragging items
            Controller.RaiseItemsChanged();
        }

        /// <summary>
        /// Attempts to add items from the system clipboard to the current Gantt. Use the CanPaste property to
        /// determine if clipboard items are available in a supported data format.
        /// </summary>
        public void Paste()
        {
            if (!CanPaste) return;

            // The undo point is set before pasting, so the whole paste can be undone as one step.
            HistorySetUndoPoint();

            GetClipboardData();
        }

        /// <summary>
        /// Calls DeleteSelectedItems with additional logic to fire the delete events first.
        /// </summary>
        public int Delete()
        {
            if (!CanDelete) return 0;

            if (BeforeDelete != null)
            {
                GanttCancelEventArgs e = new GanttCancelEventArgs();
                BeforeDelete(this, e);
                if (e.Cancel) return 0;
            }

            return DeleteSelectedItems();
        }

        /// <summary>
        /// Delete the specific TaskItem. Takes updating the TaskRelation list (Predecessors and Successors) 
        /// and updating the layout into account so that the item is removed from internal lists and the 
        /// diagram is correctly updated.
        /// </summary>
        public bool DeleteItem(TaskItem task)
        {
            // A null or already disposed task cannot be deleted, so the method returns false.
            if (task == null || task.IsDisposed) return false;

            bool bRetVal = false;
            SuspendItemLayout(true);

            if (ViewMode == ViewModes.Resources)
            {
                // In resource view the passed item may be a copy made for the view, so the real
                // model task is looked up by key. If it is not found, layout is resumed and the
                // method returns false.
                task = Model.Tasks.FindItemByKey(task.Key); // make sure we are working with the actual model item
                if (task == null)
                {
                    ResumeItemLayout(false);
                    return false;
                }
            }

            // When business logic refuses the delete, its alternate action runs instead and the
            // method returns false.
            if (!Model.BusinessLogic.CanDeleteTask(task))
            {
                Model.BusinessLogic.AlternateDeleteActionForTask(task);
            }
            else
            {
                // Each successor loses its link to the deleted task and is given clones of the
                // task's own predecessor links, so the chain stays connected. Example: with A→T→B,
                // deleting T leaves B depending on A.
                task.Successors.Select(rel => rel.Successor).ToList().ForEach(delegate (TaskItem succ)
                {
                    if (succ != null)
                    {
                        succ.RemovePredecessor(task.Key);

                        // Links whose predecessor is null are skipped. A clone that the successor
                        // refuses to accept is disposed here, so that clone is not left
                        // undisposed.
                        task.Dependencies
                            .Where(d => d.Predecessor != null)
                            .ForEach(delegate (TaskRelation rel)
                            {
                                TaskRelation newRel = rel.Clone(Model) as TaskRelation;
                                newRel.ReleaseSuccessor();
                                if (!succ.AddDependency(newRel))
                                {
                                    newRel.Dispose();
                                }
                            });
                    }
                });

                // Deleting a split tail merges it back into its split root. The root itself is
                // excluded.
                if (task.ItemFlags.HasFlag(GanttItemFlags.SplitTaskTail))
                {
                    TaskItem rootItem = task.SplitRootItem;
                    if (rootItem != null && rootItem != task)
                    {
                        rootItem.MergeSplitTail();
                    }
                }

                if (Model.Tasks.Remove(task))
                {
                    task.Dispose();
#pragma warning disable CS0618 // Type or member is obsolete
                    bRetVal = true;
                    Controller.LayoutLogicController.NeedsItemsUpdate();
#pragma warning restore CS0618
                }
            }

            // Layout resumes without a forced update, because the needed update was already
            // flagged when the task was removed.
            ResumeItemLayout(false);
            return bRetVal;
        }

        /// <summary>
        /// Delete the specific GroupItem. Takes updating the internal lists and the 
        /// layout into account so that the item is removed from internal lists and the 
        /// diagram is correctly updated.
        /// </summary>
        public bool DeleteItem(GroupItem item)
        {
            bool bRetVal = false;
            SuspendItemLayout(true);

            if (Model.Groups.Remove(item))
            {
                item.Dispose();
#pragma warning disable CS0618 // Type or member is obsolete
                bRetVal = true;
                Controller.LayoutLogicController.NeedsRowsUpdate();
#pragma warning restore CS0618
            }

            ResumeItemLayout(false);
            return bRetVal;
        }

        /// <summary>
        /// Delete the specific ResourceItem. Takes updating the internal lists and the 
        /// layout into account so that the item is removed from internal lists and the 
        /// diagram is correctly updated.
        /// </summary>
        public bool DeleteItem(ResourceItem item)
        {
            bool bRetVal = false;
            SuspendItemLayout(true);

            if (Model.Resources.Remove(item))
            {
                item.Dispose();
#pragma warning disable CS0618 // Type or member is obsolete
                bRetVal = true;
                Controller.LayoutLogicController.NeedsItemsUpdate();
#pragma warning restore CS0618
            }

            ResumeItemLayout(false);
            return bRetVal;
        }

        /// <summary>
        /// Deletes the specified GanttItem.
        /// </summary>
        /// <param name="item">the item to delete</param>
        /// <returns>true on success</returns>
        public bool DeleteItem(GanttItem item)
        {
            // Item types outside the three handled ones throw an exception.
            switch (item.ItemType)
            {
                case GanttItemType.TaskItem:
                    return DeleteItem(item as TaskItem);
                case GanttItemType.GroupItem:
                    return DeleteItem(item as GroupItem);
                case GanttItemType.ResourceItem:
                    return DeleteItem(item as ResourceItem);
            }

            throw new ArgumentException("Unknown TaskType.");
        }

        /// <summary>
        /// Deletes all items in the SelectedItems list.
        /// </summary>
        public int DeleteSelectedItems()
        {
            SuspendItemLayout(true);
            this.HistorySetUndoPoint();

            int iCount = 0;

            GanttItemCancelEventArgs args2 = null;
            // The selection is copied first because DeleteItem changes the collections while this
            // loop runs. Any DeletingItem handler can cancel each item on its own.
            SelectedItems.ToList().ForEach(delegate(GanttItem item)
            {
                bool bDeleteItem = true;

                if (DeletingItem != null)
                {
                    args2 = new GanttItemCancelEventArgs(item);
                    DeletingItem(this, args2);

                    bDeleteItem = !args2.Cancel;
                }

                // The returned count includes only items that were actually removed.
                if (bDeleteItem && DeleteItem(item))
                {
                    iCount++;
                }
            });

            // The selection is cleared even when some deletes were cancelled or failed.
            SelectNone(true);

            ResumeItemLayout(true);
            return iCount;
        }

        /// <summary>
        /// Displays the solution dialog. 
        /// </summary>
        ///<param name="modal">set to true to show as a modal dialog</param>
        public void ShowSolveDialog(bool modal = false)
        {
            if (modal)
            {
                SolverDialog dlg = new SolverDialog(this);
                dlg.ShowDialog(this);
                dlg.Dispose();
                dlg = null;
            }
            else
            {
                // The pending messages are pumped so the switch to resource view paints before the
                // solver window opens.
                Application.DoEvents();
                Application.DoEvents();

                ViewMode = ViewModes.Resources;
                Controller.Invalidate();

                Application.DoEvents();

                // A single modeless solver window is reused while it is alive. A new one is made
                // after it has been disposed.
                if (m_SolverDlg == null || m_SolverDlg.IsDisposed || m_SolverDlg.Disposing)
                {
                    m_SolverDlg = new SolverDialog(this);
                    m_SolverDlg.FormClosed += new FormClosedEventHandler(m_SolverDlg_FormClosed);
                }

                m_SolverDlg.Show(this);

                Controller.OnSolverOpened();
            }
        }

        /// <summary>
        /// On close the handler is detached and the window is disposed, then the view is refreshed
        /// and zoomed to fit the data after solving.
        /// </summary>
        private void m_SolverDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_SolverDlg.FormClosed -= m_SolverDlg_FormClosed;

            m_SolverDlg.Dispose();
            m_SolverDlg = null;

            Controller.OnSolverClosed();

            Controller.Invalidate();

            Refresh();
            Application.DoEvents();

            SetUpScrollbars();
            ZoomToFit();
        }

        /// <summary>
        /// Opens the search settings dialog.
        /// </summary>
        public void ShowSearchDialog()
        {
            SearchDialog dlg = null;
            bool result = false;

            dlg = new SearchDialog(m_SearchSettings);
            result = (dlg.ShowDialog(this) == DialogResult.OK);

            dlg.Dispose();
            dlg = null;

            // The search runs only when the dialog is confirmed with OK.
            if (result)
            {
                this.Search();
            }
        }

        /// <summary>
        /// Executes the current search configuration and seeks to the next located result.
        /// </summary>
        public void Search()
        {
            if (String.IsNullOrEmpty(m_SearchSettings.SearchString))
            {
                return;
            }

            RaiseShowStatus(Properties.Resources.SearchStatusText, true);
            RaiseShowStatus("", false, true);

            // A stored index outside -1..MaxRowIndex is reset to -1, so the next scan starts at
            // row 0.
            if (m_SearchSettings.LastRowIndex > MaxRowIndex || m_SearchSettings.LastRowIndex < -1)
            {
                m_SearchSettings.LastRowIndex = -1;
            }

            int rowIdx = m_SearchSettings.LastRowIndex;
            int orgRowIdx = m_SearchSettings.LastRowIndex;

            bool bFoundResult = false;

            GanttItem curItem = null;
            List<TaskItem> tasks = null;

            // In a resource plan the search runs over the task list sorted by row index rather
            // than over view rows. It starts from the position of the last selected task, or from
            // -1 when nothing is selected or the task is not found.
            if (DiagramType == DiagramTypes.ResourcePlan)
            {
                tasks = new List<TaskItem>(Tasks);
                tasks.Sort(new TaskItemComparerByRowIndex());
                rowIdx = LastSelectedItem != null ?
                    tasks.FindIndex(t => t.Key == LastSelectedItem.Key)
                    : -1;

                orgRowIdx = rowIdx;
            }

            // The scan starts one row past the last hit and wraps to -1 at the end, so it stops
            // either on a match or after a full lap back to the starting row. Example: with rows
            // 0..4 and a last hit at 2, it visits 3, 4, then wraps and visits 0, 1, 2.
            do
            {
                rowIdx++;

                // Wrapping sets the index to -1 without testing any row, so the next pass of the
                // loop continues at row 0.
                if (DiagramType == DiagramTypes.Gantt && rowIdx > MaxRowIndex)
                {
                    rowIdx = -1;
                    RaiseShowStatus(Properties.Resources.SearchPassedEnd, false, true);
                }
                else if (DiagramType == DiagramTypes.ResourcePlan && rowIdx >= tasks.Count)
                {
                    rowIdx = -1;
                    RaiseShowStatus(Properties.Resources.SearchPassedEnd, false, true);
                }
                else
                {
                    // Rows with no item, and hidden items, are skipped. Name, description and
                    // properties are tested in that order, and the first match wins.
                    curItem = DiagramType != DiagramTypes.Gantt ? tasks[rowIdx] : ItemByRowIndex(rowIdx);

                    if (curItem != null && curItem.Visible)
                    {
                        if (!bFoundResult && m_SearchSettings.SearchInName && m_SearchSettings.CheckString(curItem.Text))
                        {
                            bFoundResult = true;
                        }

                        if (!bFoundResult && m_SearchSettings.SearchInDescription && m_SearchSettings.CheckString(curItem.Description))
                        {
                            bFoundResult = true;
                        }

                        if (!bFoundResult && m_SearchSettings.SearchInProperties && curItem.Properties != null)
                        {
                            // With no filter keys every property value is tested. Otherwise only
                            // the listed keys that exist on the item are tested, and null values
                            // never match.
                            if (m_SearchSettings.SearchInPropertiesFilterKeys.Count == 0)
                            {
                                foreach (var item in curItem.Properties.Values)
                                {
                                    if (item != null && m_SearchSettings.CheckString(item.ToString()))
                                    {
                                        bFoundResult = true;
                                        break;
                                    }
                                }
                            }
                            else
                            {

                                foreach (string key in m_SearchSettings.SearchInPropertiesFilterKeys)
                                {
                                    if (curItem.Properties.ContainsKey(key))
                                    {
                                        var item = curItem.Properties[key];
                                        if (item != null && m_SearchSettings.CheckString(item.ToString()))
                                        {
                                            bFoundResult = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            while (!bFoundResult && rowIdx != orgRowIdx);

            // The stopping row is saved even when nothing matched, so the next search continues
            // from the same place.
            m_SearchSettings.LastRowIndex = rowIdx;

            if (DiagramType == DiagramTypes.ResourcePlan)
            {
                // The sorted copy is used only for this search, so its contents are dropped here.
                if (tasks != null) tasks.Clear();
            }

            if (bFoundResult)
            {
                SuspendItemLayout();
                SelectNone(true);
                SelectGanttItem(curItem, true);
                ResumeItemLayout(false);
                EnsureItemVisible(curItem);

                Controller.RaiseItemsChanged();
                RaiseShowStatus("");
            }
            else
            {
                RaiseShowStatus("");
                Helpers.InfoMsgBox(String.Format(Properties.Resources.SearchNotFound, m_SearchSettings.SearchString));
            }
        }

        /// <summary>
        /// Reset the last search position.
        /// </summary>
        public void ResetSearch()
        {
            m_SearchSettings.Reset();
        }
    }
}

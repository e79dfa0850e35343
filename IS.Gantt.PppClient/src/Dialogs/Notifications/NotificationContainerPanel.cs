/*
 * Shows a vertical, scrollable list of notifications drawn by a renderer, newest at the top, and
 * drops the oldest once a limit is reached. Each item stores RowOffset, the bottom edge of its row
 * measured from the top of the list, so offsets rise down the list. AddNotification shifts these
 * offsets when it inserts at the front, and OnLayout re-measures them all. The scroll bar range,
 * painting and hit testing all read the offsets. NotificationItemCollection finds the row under a
 * y position by binary search over them under its read lock. Mouse hover and a click that moves no
 * more than 5 pixels select an item and report it to an ancestor NotificationSideBar.
 */
using System;
using System.Windows.Forms ;
using System.Linq ;
using System.Drawing ;

using IS.Foundation ;
using IS.Gantt.CommandApi ;

namespace IS.Gantt.PppClient.Dialogs.Notifications
{
    /// <summary>
    /// Paints its rows itself in OnPaintBackground and OnPaint; the vertical scroll bar added in
    /// SetupVScrollBar is its child control.
    /// </summary>
    public class NotificationContainerPanel : Control
    {
        #region Properties
        /// <summary>
        /// Default cap on items; AddNotification trims to one below it before inserting, so the
        /// list never holds more than this many after an add.
        /// </summary>
        private int m_MaxItems = 250 ;
        public NotificationItemCollection Items { get { return m_Items ; } }
        public int MaxItems 
        {
            get { return m_MaxItems ; } 
            set
            {
                m_MaxItems = value ;
                // Trims from the end, the oldest rows, until Count is below the new limit, e.g. a
                // limit of 3 with 5 items leaves 2; a limit of zero or less empties the list.
                while (Items.Count > 0 && Items.Count >= m_MaxItems)
                {
                    RemoveLastNotification() ;
                }
            }
        }
        /// <summary>
        /// The width of the vertical window enough to see an icon
        /// when there are new notifications embedded
        /// </summary>
        protected int CollapsedWidth
        {
            get
            {
                // Zero whenever the control is disposed, has no handle, is hidden or the list is
                // empty.
                if (IsDisposed || !this.IsHandleCreated || !this.Visible || (Items.Count < 1)) return 0 ;
    
                // Width is the first item's icon width plus left and right padding plus a quarter
                // of the font height, e.g. 16 + 3 + 3 + 13/4 = 25.
                return Renderer.ImageSize((Items[0]).Notification.Name).Width + this.Padding.Left + this.Padding.Right + (this.Font.Height/4) ;
            }
        }
        /// <summary>
        /// The window has been collapsed to only see the pin.
        /// </summary>
        public bool IsCollapsed
        {
            get
            {
                if (IsDisposed || !this.IsHandleCreated || !this.Visible || (Items.Count < 1)) return true ;
                
                // Same as Width <= CollapsedWidth: the panel counts as collapsed whenever it is no
                // wider than the icon column.
                return (Bounds.Left + CollapsedWidth >= Bounds.Right) ;
            }
        }
        /// <summary>
        /// Compares the total list height with the client height; SetupVScrollBar uses it to enable
        /// the bar.
        /// </summary>
        private bool NeedsVScrollbar {get{return LastRowBottom >= ClientRectangle.Height ;}}
        /// <summary>
        /// Clamped to zero so a negative client height never becomes a scroll page size.
        /// </summary>
        internal int vScrollWindowSize { get { return Math.Max(0, ClientRectangle.Height) ; } }
        /// <summary>
        /// Bottom offset of the last notification row.
        /// </summary>
        public int LastRowBottom
        {
            get
            {
                if ((Items == null) || (Items.Count == 0)) return 0 ; 
                // Offsets accumulate down the list, so the last item's RowOffset is the height of
                // the whole list.
                return Items.Last.RowOffset ;
            }
        }
        /// <summary>
        /// Index of the first visible notification
        /// </summary>
        public int FirstRowOnScreen {get {return RowIndexFromPoint(ScrollOffsetY) ;}}
        /// <summary>
        /// Current vertical offset based on the vertical scrollbar value
        /// </summary>
        public int ScrollOffsetY {get { return -vScrollBar.Value;}}
        /// <summary>
        /// Width of the bar when visible
        /// </summary>
        private int ScrollBarWidth
        {
            get
            {
                if ((vScrollBar == null) || !vScrollBar.Visible) return 0 ;
                return vScrollBar.Width ;
            }
        }
        private NotificationSideBar SideBar
        {
            get
            {
                // Walks up the ancestor chain beginning with the parent's parent and returns the
                // first NotificationSideBar, or null once the top is passed.
                for(Control ctrl = Parent ; ctrl != null ; )
                {
                    ctrl = ctrl.Parent ;
                    NotificationSideBar sideBar = ctrl as NotificationSideBar ;
                    if (sideBar != null) return sideBar ;
                }

                return null ;
            }
        }
        #endregion // Properties
        #region Variables
        /// <summary>
        /// Replaced wholesale by OnLayout through Concurrency.LockFreeUpdate, so a reference kept
        /// elsewhere may point to an older collection.
        /// </summary>
        private NotificationItemCollection m_Items ;
        private NotificationContainerItemRenderer Renderer ;
        private ScrollBar vScrollBar ;
        /// <summary>
        /// Set only in Dispose; both paint overrides return at once while it is true.
        /// </summary>
        private bool m_InLayout ;
        private int OldVscrollbarValue = -1 ;
        #endregion // Variables
        #region Constructor
        public NotificationContainerPanel() 
        {
            this.Margin = new Padding(3) ;
            
            // UserPaint with OptimizedDoubleBuffer lets the paint overrides draw every row into a
            // buffer, and ResizeRedraw repaints the whole control on resize, since row heights
            // depend on the width.
            this.SetStyle(ControlStyles.ContainerControl
                | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw
                | ControlStyles.SupportsTransparentBackColor
                | ControlStyles.OptimizedDoubleBuffer,
                true) ;
            AutoSize=true;

            BackColor = Color.Silver ;
            TabIndex = 3;
            
            m_Items = new NotificationItemCollection() ;
            // The renderer starts with the control's font; OnFontChanged keeps the two in sync.
            Renderer = new NotificationContainerItemRenderer(this.Font) ;
            vScrollBar = new VScrollBar() ;
            // With createNew true the bar is added as a child, its events are hooked and it is
            // left hidden and disabled at zero.
            SetupVScrollBar(true) ;
        }
        #endregion Constructor
        #region Methods
        /// <summary>
        /// Setting the new font size is going to change the CollapsedWidth
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            this.SuspendLayout() ;
            base.OnFontChanged(e);
            
            // Passing the font on before layout resumes keeps measuring and CollapsedWidth based
            // on the new size.
            Renderer.Font = this.Font ;
            this.ResumeLayout(false) ;
        }
        /// <summary>
        /// Add a notification and calculate its offset. Each item has a Y-Offset from the first notification
        /// in the list. The RowOffset is the bottom boundary of each row and if we want to see the full image 
        /// properly the top boundary is the RowOffset of the previous one
        /// </summary>
        public void AddNotification(Notification notify)
        {
            SuspendLayout() ;
            try
            {
                // Trims before inserting so the count after the insert is at most MaxItems.
                while(Items.Count > 0 && Items.Count >= m_MaxItems)
                {
                    RemoveLastNotification() ;
                }
                
                using (Graphics gfx = this.CreateGraphics())
                {
                    NotificationContainerItem nci = new NotificationContainerItem(notify, Renderer.BackColorByName(notify.Name)) ;
                    NotificationContainerItem newComp = nci ;
                    int itemHeight ;
                    // A collapsed panel has too little width to measure text, so a fixed height of
                    // six font lines is used instead.
                    if (IsCollapsed && Visible)  itemHeight = Font.Height*6 ;
                    else itemHeight = Renderer.MeasureItem(nci, gfx, Width, ScrollBarWidth).Height;
                    int h = itemHeight ;
                    // The new item sits at the top, so its bottom offset equals its own height.
                    newComp.RowOffset = itemHeight ;
                    int prevHeight = h ;
                    Items.Insert(0, nci);

                    //  The offset of the first is its height, the offset of the 2nd its height + previous
                    for (int i = 1 ; i < Items.Count ; i++)
                    {
                        // Every older row moves down by the new row's height, e.g. offsets 31 and
                        // 62 with a new row of 40 become 71 and 102 below the new 40.
                        Items[i].RowOffset += prevHeight ;
                    }
                }
            }
            catch (Exception ex){Logging.LogError(ex);}
            finally {ResumeLayout(false) ;}
            // Runs after ResumeLayout(false), which does not lay out, so the scroll range is
            // refreshed here from the shifted offsets.
            SetupVScrollBar() ;
            Invalidate() ;
        }

        public void RemoveLastNotification()
        {
            try
            {
                if (Items.Count > 0)
                {
                   // Only the last row is removed, so the offsets of the remaining rows stay valid
                   // without recalculation.
                   Items.RemoveLast() ;
                }
            }
            catch (Exception ex)
            {   
                Logging.LogError(ex) ;
            }
        }
        public void Clear()
        { 
            try
            {
                SuspendLayout() ;
                Items.Clear() ;
                // The renderer's project key and manager are reset with the items; any exception
                // is discarded and ResumeLayout(true) still lays the panel out again.
                Renderer.ProjectKey = string.Empty;
                Renderer.ProjectManager = string.Empty;
            }
            catch (Exception)
            {
            }
            finally
            {
                ResumeLayout(true) ;
            }
        }
        /// <summary>
        /// Called from the parent container when the user
        /// actually changes the project
        /// </summary>
        public void UpdateProjectSettings(string projectKey, string manager)
        {
            // The new values take effect on the repaint requested below.
            if (Renderer == null) return;

            try
            {
                Renderer.ProjectKey = projectKey;
                Renderer.ProjectManager = manager;
                Invalidate();
            }
            catch (Exception ex) {Logging.LogError(ex);}
        }
        protected override void OnLayout(LayoutEventArgs levent)
        {              
            base.OnLayout(levent);

            try
            {
                // Skipped while collapsed; the existing offsets stay as they were.
                if (IsCollapsed) return ; //Can't call measure string on a negative width

                // Items are re-added in order to a new collection that replaces m_Items at the
                // end, instead of rebuilding the one that paint and hit testing read.
                NotificationItemCollection newComps = new NotificationItemCollection() ;
                if (Items.Count > 0)
                {
                    using (Graphics gfx = this.CreateGraphics())
                    {
                        int h = 0 ;
                        int itemWith = ScrollBarWidth ;
                        for (int i = 0 ; i < Items.Count ; i++)
                        {
                            NotificationContainerItem item = Items[i] ;
                            // Measured with the full width and the visible scroll bar's width,
                            // which is zero when the bar is hidden.
                            int itemHeight = Renderer.MeasureItem(item, gfx, Width, itemWith).Height;
                            // Each row adds its measured height plus a one-pixel gap, e.g. heights
                            // 30 and 30 give offsets 31 and 62; the paint methods leave that pixel
                            // undrawn.
                            item.RowOffset = (h += itemHeight+1) ;
                            
                            newComps.AddLast(item) ;
                        }
                    }
                }
                Concurrency.LockFreeUpdate(ref m_Items, newComps) ;
                SetupVScrollBar();
            }
            catch (Exception ex){Logging.LogError(ex);}
        }
        /// <summary>
        /// Keeps the bar at the right edge at full client height and fits its range to the list
        /// height.
        /// </summary>
        private void SetupVScrollBar(bool createNew = false)
        {
            if (vScrollBar == null) return ;
            int windowHeight = ClientRectangle.Height ;
            SuspendLayout() ;
            vScrollBar.SuspendLayout() ;
            try
            {
                vScrollBar.SetBounds(ClientRectangle.Width - vScrollBar.Width, ClientRectangle.Top, vScrollBar.Width, windowHeight) ;
                vScrollBar.Minimum = 0 ;
                if (createNew)
                {
                    Controls.Add(vScrollBar);
                    vScrollBar.ValueChanged += new EventHandler(vScrollBar_ValueChanged) ;
                    vScrollBar.MouseEnter += new EventHandler(ScrollBar_MouseEnter) ;
                    vScrollBar.VisibleChanged += new EventHandler(vScrollBar_VisibleChanged) ;
                    vScrollBar.TabIndex = 4 ;
                    vScrollBar.Visible =  false ;
                    vScrollBar.Enabled = false ;
                    try
                    {
                        vScrollBar.Value = 0 ;
                    }
                    catch {}
                    // Setup mode stops here; the range is set on later calls once items exist.
                    return ;
                }
    
                int visibleHeight = vScrollWindowSize ;
                int totalHeight = 0 ;
                if (Items.Count > 0)
                {                
                    totalHeight = LastRowBottom ;
                }
                // Nothing changes when the range and page size already match, so repeated layout
                // passes leave the bar alone.
                if ((vScrollBar.Maximum == totalHeight) && (vScrollBar.LargeChange == visibleHeight)) return ;
    
                // The bar is hidden and disabled when the list is empty or fits in the window.
                if (totalHeight <= 0 || visibleHeight <= 0 || totalHeight <= visibleHeight)
                {
                    vScrollBar.Visible =  false ;
                    vScrollBar.Enabled = false ;
                    return ;
                }
                
                vScrollBar.SmallChange = Font.Height;
                vScrollBar.Maximum = totalHeight ;
                vScrollBar.LargeChange = visibleHeight ;
                // In WinForms the largest value a user can reach is Maximum - LargeChange + 1, so
                // the value is clamped to it, e.g. 500 total and 200 visible allow at most 301.
                try {vScrollBar.Value = Math.Min(vScrollBar.Value, Math.Max(0, vScrollBar.Maximum-vScrollBar.LargeChange+1)) ;}
                catch (Exception) {} // may be the last deleted item was on the visible part, fix it but don't crash or ignore bogus values
                vScrollBar.Enabled = NeedsVScrollbar ;
                // A collapsed panel keeps the bar hidden even when the content overflows.
                vScrollBar.Visible = (vScrollBar.Enabled && !IsCollapsed) ;
            }
            catch (Exception ex)
            {
                Logging.LogError(ex) ;
            }
            finally
            {
                vScrollBar.ResumeLayout() ;                
                ResumeLayout() ;
            }
        }
        private void vScrollBar_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                // Any show or hide sends the list back to the top.
                vScrollBar.Value = 0 ;
            }
            catch {}
           
        }
        /// <summary>
        /// Don't need a resize mouse pointer so don't read others pointers
        /// </summary>
        private void ScrollBar_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Default ;            
        } // ScrollBar_MouseEnter
        private void vScrollBar_ValueChanged(object sender, EventArgs e)
        {
            // Invalidate followed by Update repaints at once, so the rows follow the bar while it
            // is dragged.
            if (OldVscrollbarValue != vScrollBar.Value) 
            {
                Invalidate();
                Update();
            }
        }
        /// <summary>
        /// Get the row index at the given client y position
        /// </summary>
        public int RowIndexFromPoint(int y)
        {
            // Returns -1 for an empty list.
            if ((Items == null) || (Items.Count == 0)) return -1 ;
            // Client y becomes list y by adding the scroll value: with offsets 31, 62, 93 and
            // scroll 40, y 10 becomes 50 and gives row 1, the first whose bottom is at or below
            // it; a point below the last row gives Count.
            return Items.NotificationIndex(y - ScrollOffsetY) ;
        }
        /// <summary>
        /// Get the row based on RowIndex
        /// </summary>
        public NotificationContainerItem ItemByRowIndex(int RowIndex)
        {
            // Out-of-range indexes give null rather than throwing.
            if (RowIndex < 0 || RowIndex >= Items.Count) return null;
            return Items[RowIndex];
        }
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // The wheel is ignored while the bar is hidden or disabled.
            if (vScrollBar.Enabled && vScrollBar.Visible)
            {
                if (e.Delta > 0)
                {
                    // Each 120-unit notch moves two small changes, e.g. 26 pixels with a 13-pixel
                    // font; scrolling up stops at Minimum.
                    vScrollBar.Value = Math.Max(vScrollBar.Minimum, vScrollBar.Value - (vScrollBar.SmallChange * e.Delta / 60)) ;
                }
                else if (e.Delta < 0)
                {
                    // Scrolling down stops at Maximum - LargeChange, the value that puts the last
                    // row's bottom at the bottom of the window.
                    vScrollBar.Value = Math.Max(vScrollBar.Minimum, Math.Min(vScrollBar.Maximum - vScrollBar.LargeChange, vScrollBar.Value + (vScrollBar.SmallChange * -e.Delta / 60))) ;
                }
            }
        }
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Painting is dropped once disposal has begun.
            if (m_InLayout) return ;
            try
            {
                base.OnPaintBackground(pevent);
    
                if (Items.Count <= 0) return ;
    
                int h = ScrollOffsetY ;
                int itemWidth = ScrollBarWidth ;
                // Rows are walked from the first on screen, each rectangle running from the
                // previous row's bottom to this row's bottom less the one-pixel gap, and the loop
                // stops once a row ends below Bottom.
                for (int i = FirstRowOnScreen ; i < Items.Count ; i++)
                {
                    NotificationContainerItem nci = Items[i] ;
                    int rowBottom = Items[i].RowOffset + ScrollOffsetY;
                    Renderer.RenderBackground(nci, pevent.Graphics, new Rectangle(0, h, Width, rowBottom - h - 1), itemWidth, MouseHoverItem, SelectedItem);
                    h = rowBottom ;
                    if (h > Bottom) break ;
                }
            }
            catch (Exception){}
        }
        /// <summary>
        /// Same walk as OnPaintBackground, drawing each row's content over its background, with the
        /// hover and selected items passed to the renderer; exceptions are discarded.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_InLayout) return ;
            try
            {
                base.OnPaint(e);
    
                if (Items.Count <= 0) return ;
    
                int h = ScrollOffsetY ;
                int itemWidth = ScrollBarWidth ;
                for (int i = FirstRowOnScreen ; i < Items.Count ; i++)
                {
                    NotificationContainerItem nci = Items[i] ;
                    int rowBottom = Items[i].RowOffset + ScrollOffsetY;
                    Renderer.RenderItem(nci, e.Graphics, new Rectangle(0, h, Width, rowBottom - h - 1), itemWidth, MouseHoverItem, SelectedItem);
                    h = rowBottom ;
                    if (h > Bottom) break ;
                }
            }
            catch (Exception) {}
        }
        #endregion // Methods
        #region Mouse Overrides
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            
            // Get the row the mouse is over at the moment
            int idx = RowIndexFromPoint(e.Y) ;
            // Ignores points outside every row, including the Count returned below the last one.
            if (idx < 0 || idx >= Items.Count)  return ;
            
            // Get the notification container item at that row.
            // currently if items in a list are not changed until
            // some invalidation process happens then we may end up
            // using a wrong index and therefore show details for a 
            // possibly invalid index until list is refreshed or 
            // invalidated again.
            NotificationContainerItem item = Items[idx] ;
            // Repaints only when the hovered item changes.
            if (item == null || item == MouseHoverItem) return ;
            MouseHoverItem = item ;
            if (MouseHoverItem != null && MouseHoverItem.HasItems)
            {
                // The hand cursor marks items that have sub-items to select.
                Cursor = Cursors.Hand ;
            }
            else
            {
                Cursor = DefaultCursor ;
            }
            Invalidate();
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            // The hover is cleared so the renderer no longer receives a hover item after the
            // pointer leaves.
            MouseHoverItem = null ;
            Cursor = DefaultCursor ;
            base.OnMouseLeave(e);
            Invalidate() ;
        }
        private NotificationContainerItem MouseHoverItem ;
        private NotificationContainerItem SelectedItem ;
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The press position is kept so OnMouseUp can tell a click from a drag.
            mouseX = e.X ;
            mouseY = e.Y ;
            // Only items with sub-items can be selected; a press anywhere else clears the
            // selection.
            if (MouseHoverItem != null && MouseHoverItem.HasItems)
            {
                SelectedItem = MouseHoverItem ;
            }
            else
            {
                SelectedItem = null;
            }
            base.OnMouseDown(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // A release more than 5 pixels from the press on either axis counts as a drag and does
            // nothing.
            if (Math.Abs(e.X - mouseX) > 5 || Math.Abs(e.Y - mouseY) > 5) return ;
            if (SelectedItem != null)
            {
                // The selected notification's items go to the side bar; with no selection the side
                // bar is told nothing is selected.
                SideBar.Do(sb => sb.NotifySelection(SelectedItem.Notification.Items)) ; 
            }
            else 
            {
                SideBar.Do(sb => sb.NotifySelectNone()) ;
            }
        }

        #endregion // Mouse Overrides
        #region Members
        /// <summary>
        /// Press coordinates recorded by OnMouseDown.
        /// </summary>
        int	mouseX,mouseY ;
        #endregion Members
        #region Graphics Objects
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
				// Stops both paint overrides during and after teardown.
				m_InLayout = true ;
				this.MouseHoverItem = null ;
                this.SelectedItem = null ;

                if (Items != null)
                {
                    Items.Clear() ;
                }
            }
            // The scroll bar and renderer are disposed whatever disposing says, the renderer after
            // the base class.
            if (vScrollBar != null)
            {
                vScrollBar.Dispose() ;
            }
            base.Dispose(disposing);
            if (Renderer != null)
            {
                Renderer.Dispose() ;
            }
        }
        #endregion Graphics Objects
    }

    /// <summary>
    /// The binary search in NotificationIndex expects RowOffset to rise with index, as
    /// AddNotification and OnLayout arrange it.
    /// </summary>
    public class NotificationItemCollection : BinarySortedList<NotificationContainerItem>
    {
        #region Misc
        public void UpdateUser(UserInfo user)
        {
            // A null user or an empty login changes nothing.
            if (user == null || string.IsNullOrEmpty(user.Login)) return ;
            try
            {
                // Works on an array copy, matches logins without regard to case, and copies the
                // user's status, admin flag, project key and display name onto every matching
                // notification.
                this.ToArray()
                    .Where(n => string.Equals(n.Notification.LogIn, user.Login, StringComparison.OrdinalIgnoreCase))
                    .ForEach(nci =>
                    {
                        nci.Notification.UserStatus = user.Status;
                        nci.Notification.IsAdmin = user.IsAdmin;
                        nci.Notification.UserProjectKey = user.ProjectKey;
                        nci.DisplayName = user.DisplayName;
                    }) ;
            }
            catch (Exception ex)
            {
                Logging.LogError(ex) ;
            }
        }
        #endregion Misc
        #region Searching
        public int NotificationIndex(int offset)
        {
            // Holds the read lock for the whole search, which reads items without further locking.
            RWLock.EnterReadLock();
            try
            {
                int idx = InternalIndexOf(offset);
                if (idx >= 0)
                {
                    return idx;
                }
                // With no exact match the complement is turned back into the first row whose
                // bottom lies below the offset, or Count past the end.
                return ~idx;
            }
            finally
            {
                RWLock.ExitReadLock();
            }
        }

        private int InternalIndexOf(int rowOffset)
        {
            int lo = 0;
            int hi = this.Count - 1;
            while (lo <= hi)
            {
                // Taking the midpoint this way avoids overflowing lo + hi.
                int i = lo + ((hi - lo) >> 1);
                int order = UnlockedItemByIndex(i).RowOffset.CompareTo(rowOffset);
                if (order == 0)
                {
                    return i;
                }
                if (order < 0)
                {
                    lo = i + 1;
                }
                else
                {
                    hi = i - 1;
                }
            }
            // The complement of the insertion point is always negative, so callers can tell it
            // from a hit.
            return ~lo;
        }
        #endregion Searching
    }
}

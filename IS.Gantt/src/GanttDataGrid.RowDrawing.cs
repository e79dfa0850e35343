using System;
using System.Linq;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing.Printing;
using IS.Foundation;
using IS.Gantt.Dialogs;
using IS.Gantt.Controller;
using IS.Gantt.Extensions;
using Newtonsoft.Json;

namespace IS.Gantt
{
	/// <summary>
	/// Data grid portion of the GanttControl.
	/// </summary>
	public partial class GanttDataGrid : Control, ISupportInitialize
	{
		#region Events, Delegates

		/// <summary>
		/// Represents the method that handles the [GanttControl.DataGrid].[BeforeEdit] event.
		/// </summary>
		public delegate void BeforeEditEventHandler(object sender, GanttItemCancelEventArgs e);

		/// <summary>
		/// Represents the method that handles the [GanttControl.DataGrid].[ItemDoubleClick] event.
		/// </summary>
		public delegate void ItemDoubleClickEventHandler(object sender, GanttItemEventArgs e);

		/// <summary>
		/// Represents the method that handles the [GanttControl.DataGrid].[ItemRightClick] event.
		/// </summary>
		public delegate void ItemRightClickEventHandler(object sender, GanttItemPointEventArgs e);

		/// <summary>
		/// Represents the method that handles the [GanttControl.DataGrid].[ItemUpdated] event.
		/// </summary>
		public delegate void ItemUpdatedEventHandler(object sender, GanttItemEventArgs e);

		/// <summary>
		/// Represents the method that handles the [GanttControl.DataGrid].[ShowContextMenu] event.
		/// </summary>
		public delegate void ShowContextMenuEventHandler(object sender, GanttItemMouseEventArgs e);

		/// <summary>
		/// Represents the method that handles the [GanttControl.DataGrid].[UpdatingItem] event.
		/// </summary>
		public delegate void UpdatingItemEventHandler(object sender, GanttItemCancelEventArgs e);

		#endregion

		#region Selection modes

		/// <summary>Governs whether rows or cells have focus</summary>
		public enum GanttDataGridSelectionModes
		{
			/// <summary>Whole rows are selected</summary>
			Row = 0,

			/// <summary>Single cells are selected</summary>
			Cell = 1,
		}

		#endregion

		#region GetImage, GetBitmap

        /// <summary>
        /// Returns the (possibly composite) image of this object.
        /// </summary>
        public IS.Gantt.Imaging.IImageProvider GetImage(IS.Gantt.Imaging.ImageExportTypes ImageType, IS.Gantt.Imaging.ImageExportScopes Scope = IS.Gantt.Imaging.ImageExportScopes.FullProject, IS.Gantt.Imaging.ImageExportControls Controls = IS.Gantt.Imaging.ImageExportControls.Both)
        {
            try
            {
                IS.Gantt.Imaging.ImageExportOptions options = new IS.Gantt.Imaging.ImageExportOptions();
                options.ExportType = ImageType;
                options.ExportScope = Scope;
                options.ExportControls = Controls;
                switch (ImageType)
                {
                    case Imaging.ImageExportTypes.PNG:
                        IS.Gantt.Imaging.PngExport pngExport = new IS.Gantt.Imaging.PngExport(this, GanttControl, options);
                        return pngExport.GetImage();
                    case Imaging.ImageExportTypes.EnhancedMetafileVectorImage:
                        IS.Gantt.Imaging.EmfExport emfExport = new Imaging.EmfExport(this, GanttControl, options);
                        return emfExport.GetImage();
                    case Imaging.ImageExportTypes.TIFF:
                        IS.Gantt.Imaging.TiffExport tiffExport = new Imaging.TiffExport(this, GanttControl, options);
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

        /// <summary>Returns a bitmap of the data grid and the chart</summary>
        [Obsolete]
		public virtual Bitmap GetBitmap()
		{
            IS.Gantt.Imaging.ImageExportOptions options = new IS.Gantt.Imaging.ImageExportOptions();
            options.ExportControls = IS.Gantt.Imaging.ImageExportControls.Both;
            options.ExportScope = IS.Gantt.Imaging.ImageExportScopes.FullProject;
            IS.Gantt.Imaging.PngExport pngExport = new IS.Gantt.Imaging.PngExport(this, GanttControl, options);
		    return pngExport.GetImage().Image as Bitmap;
		}

        /// <summary>Return a copy of the DataGrid control</summary>
        [Obsolete]
        public virtual Bitmap GetBitmap(Margins margins, bool IncludeGantt, bool WhiteBackground)
        {
            return GetBitmap();
        }
        
        #endregion

        #region DrawSelectionBorder

        /// <summary>Draw the 3d selection border</summary>
        protected virtual void DrawSelectionBorder(Rectangle R, Graphics gfx)
		{
			if(m_PrintingFlag || R.Width<=0 || R.Height<=0) return;

			if(m_IsEditing)
			{
				// fill the cell with the editor's background

				if(m_EditControl==null) return;
				
				using(SolidBrush br = new SolidBrush(m_EditControl.BackColor))
				{
					R.Offset(0,1);
					R.Height--;
					R.Width++;
					gfx.FillRectangle(br, R);
				}
			}
			else 
			{
				// draw a box with a hatched frame inside it

				using(LineStyle ls = new LineStyle())
				using(HatchBrush hb = new HatchBrush(HatchStyle.LightUpwardDiagonal, Color.Black, Color.FromArgb(128, Color.White)))
				{
					ls.Color = Color.Black;
					ls.LineWidth = 2;
					R.Inflate(-1,-1);
					ls.DrawBox(gfx, R);
					R.Inflate(-3,-3);
					R.Offset(-1,-1);
					R.Width+=2;
					R.Height+=2;

					Rectangle outerBounds = new Rectangle(R.Location, R.Size);
					outerBounds.Inflate(2,2);
					RectangleF original = gfx.ClipBounds;
					gfx.SetClip(outerBounds, CombineMode.Intersect);
					gfx.SetClip(R, CombineMode.Exclude);
					gfx.FillRectangle(hb, outerBounds);
					gfx.SetClip(original, CombineMode.Replace);
				}
			}
		}

        #endregion

        #region Methods (Element selection, Clipboard, Undo/Redo)

        /// <summary>Selects all rows</summary>
        public void SelectAll()
		{
			if(m_IsEditing && m_EditControl != null)
			{
				if (m_EditControl is TextBox)
				{
					(m_EditControl as TextBox).SelectAll();
				}
				return;
			}

			GanttControl.SelectAll();
			Invalidate();
		}

		/// <summary>Inverts the selection</summary>
		public void InverseSelection()
		{
			GanttControl.InverseSelection();
			Invalidate();
		}

		/// <summary>Cuts the selection to the clipboard</summary>
		public void Cut()
		{
			if(!CanCut) return;
			if(m_IsEditing && m_EditControl != null)
			{
				if (m_EditControl is TextBox)
				{
					(m_EditControl as TextBox).Cut();
				}
				return;
			}

			GanttControl.Cut();
		}

		/// <summary>Copies the selection to the clipboard</summary>
		public void Copy()
		{
			if(!CanCopy) return;
			if(m_IsEditing && m_EditControl != null)
			{
				if (m_EditControl is TextBox)
				{
					(m_EditControl as TextBox).Copy();
				}
				return;
			}

			GanttControl.Copy();
		}

		/// <summary>Pastes from the clipboard</summary>
		public void Paste()
		{
			if(!CanPaste) return;
			if(m_IsEditing && m_EditControl != null)
			{
				if ((m_EditControl is TextBox))
				{
					(m_EditControl as TextBox).Paste();
				}
				return;
			}

			GanttControl.Paste();
		}

		/// <summary>Deletes the selection</summary>
		public void Delete()
		{
			if(!CanDelete) return;
			if(m_IsEditing && m_EditControl != null)
			{
				if (m_EditControl is TextBox)
				{
					(m_EditControl as TextBox).Cut();
				}
				return;
			}

			GanttControl.Delete();
		}

		/// <summary>Undoes the last action</summary>
		public void Undo()
		{
			if(!CanUndo) return;
			if(m_IsEditing && m_EditControl != null)
			{
				if (m_EditControl is TextBox)
				{
					(m_EditControl as TextBox).Undo();
				}
				return;
			}

			GanttControl.Undo();
		}

		/// <summary>Reverses the last undo</summary>
		public void Redo()
		{
			if(!CanRedo) return;
			GanttControl.Redo();
		}
		

		#endregion

		#region Infrastructure overrides

		/// <summary>Set the header foreground color</summary>
		protected override void OnForeColorChanged(EventArgs e)
		{
			base.OnForeColorChanged (e);
			m_HeaderForeground.Color = ForeColor;
			m_HeaderForeground.SetDefault();
		}

		/// <summary>Set the header font</summary>
		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged (e);
			m_HeaderForeground.Font = new Font(Font.FontFamily, Font.Size, Font.Style);
			m_HeaderForeground.SetDefault();

			if(m_CheckboxPainting != null)
			{
				// we don't cache so this should be OK...
				m_CheckboxPainting.Dispose();
				m_CheckboxPainting = null;
			}
			
		}

		/// <summary>Overridden to handle cell editing</summary>
		protected override void OnEnter(EventArgs e)
		{
			// if we are printing - don't mess up the formatting...
			if (GanttControl.IsPrinting)
				return;

			base.OnEnter (e);
		}

		/// <summary>Overridden to handle cell editing</summary>
		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave (e);
			EndEdit(true);

			// the currently selected cell should be deselected when focus left
			if(m_SelectionMode==GanttDataGridSelectionModes.Cell) Invalidate();
		}

		/// <summary>Overridden for the sake of repainting</summary>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus (e);
			Invalidate();
		}

		/// <summary>Overridden for the sake of repainting</summary>
		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus (e);
			Invalidate();
		}

		/// <summary>Overridden for the sake of autoscaling</summary>
		protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
		{
			base.ScaleControl (factor, specified);

			if (!m_AutoscaleColumns || factor.Width == 0 || factor.Width == 1.0)
				return;
			
			if (m_ScaleFactor == SizeF.Empty)
				m_ScaleFactor = factor;
			else
			{
				m_ScaleFactor.Width *= factor.Width;
				m_ScaleFactor.Height *= factor.Height;
			}

            if (GanttControl != null && !(GanttControl.IsSlaveControl))
            {
                // scale all columns - via all view data column lists..
                GanttControl.Controller.ViewModels.SelectMany(vm => vm.DataColumns).ForEach(col => col.Width = (int)Math.Ceiling((double)(col.Width * factor.Width)));
            }

		}

		#endregion

		#region Column settings dialog helpers

		/// <summary>Show the column settings dialog</summary>
		public void ShowColumnSettingsDialog()
		{
			DataGridColumnSettingsDialog dlg = new DataGridColumnSettingsDialog(this);
			dlg.Edit(GanttControl);
			dlg.ShowDialog(this);

			if (dlg.DialogResult == DialogResult.OK)
			{
				Refresh();
				GanttControl.SetModified();
			}
				
			dlg.Dispose();
			dlg = null;
		}

		#endregion

		#region Dispose

		/// <summary>Releases the resources used by the grid</summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				EndEdit(false);
				if (GanttControl != null)
				{
					// only this should free us
					if (GanttControl.ScrollBuddy != null &&
						GanttControl.ScrollBuddy.Equals(this))
					{
						GanttControl.ScrollBuddy = null;
					}
					GanttControl = null;
				}

                if (MainControllerObserver != null) MainControllerObserver.Dispose();

				// release these events and their handlers here:
				if (hScrollBar != null)
				{
					hScrollBar.ValueChanged -= this.hScrollBar_ValueChanged;
					hScrollBar.MouseEnter -= this.hScrollBar_MouseEnter;
					hScrollBar.VisibleChanged -= this.hScrollBar_VisibleChanged;
					hScrollBar.Dispose();
					hScrollBar = null;
				}

				ContextMenuStrip = null;

				if (tooltip != null)
				{
					tooltip.Dispose();
					tooltip=null;
				}

				if (tmrToolTip != null)
				{
					tmrToolTip.Dispose();
					tmrToolTip=null;
				}

				if(m_CheckboxPainting != null)
				{
					// we don't cache so this should be OK...
					m_CheckboxPainting.Dispose();
					m_CheckboxPainting = null;
				}

				if(m_ImageListDrag != null)
				{
					m_ImageListDrag.Dispose();
					m_ImageListDrag = null;

				}

				if (m_EditControl != null)
				{
					this.Controls.Remove(m_EditControl);
					m_EditControl.Dispose();
					m_EditControl = null;
				}
				if (m_ColumnHeaderStyle != null)
					m_ColumnHeaderStyle.Dispose();
				if (m_HeaderBackground != null)
					m_HeaderBackground.Dispose();
				if (m_HeaderForeground != null)
					m_HeaderForeground.Dispose();
				if (m_HeaderBorder != null)
					m_HeaderBorder.Dispose();

				if (m_TimerSelect != null)
				{
					m_TimerSelect.Dispose();
				}
			}

			base.Dispose( disposing );
		}
		#endregion

		#region GroupStart

		/// <summary>The group start class</summary>
		protected class GroupStart
		{
			/// <summary>Level</summary>
			public int Level;

			/// <summary>X</summary>
			public int X;

			/// <summary>Ytop</summary>
			public int YTop;

			/// <summary>Ybottom</summary>
			public int YBottom;

			/// <summary>ctor</summary>
			public GroupStart(int level) { Level = level; }

			/// <summary>ctor()</summary>
			public GroupStart(int level, int x, int yTop, int yBottom)
			{
				Level = level;
				X = x;
				YTop = yTop;
				YBottom = yBottom;
			}
		}
		#endregion

		#region InternalDrawRow

		/// <summary>Paint a row</summary>
		void InternalDrawRow(GanttItem item, Graphics gfx, Rectangle Bounds, FastGanttImageList ganttItemImages, Region Region1, Region Region2, ref int treeLinesMaxX, int cachedRowIndex, ref int CenterYCell, ref int LastGroupLevel, Stack<GroupStart> stackGroups, Pen penTreeLines)
		{
			int rowIndex = item.RowIndex;
            int colStart = ColumnStartX();
            gfx.SetClip(Region1, CombineMode.Replace);

            RowInfo rowInfo = item.RowInfo(GanttControl.CurrentView);
            int y = rowInfo.RowTop + GanttControl.VerticalOffset;
            
			Rectangle r = new Rectangle(Bounds.X, y, Bounds.Width, rowInfo.RowHeight);

			if(m_RowHeaderWidth>0)
			{
				Rectangle r2 = new Rectangle(Bounds.X, y + 1, m_RowHeaderWidth, rowInfo.RowHeight-1);

				m_HeaderBackground.FillRectangle(gfx,r2);
				m_HeaderBorder.DrawLine(gfx,r2.Left,r2.Bottom,r2.Right,r2.Bottom);
			}

			r.X += m_RowHeaderWidth+1;
			r.Width -= m_RowHeaderWidth+1;
			r.Y++;

			int imageIndent = 0;
			if(ganttItemImages != null && item != null && !item.ImageKey.IsNullOrEmpty()) imageIndent = ganttItemImages.ImageSize.Width+2;
			
			int indent = 0;

			// Draws the DataGrid's background color
			if (item != null && 
				(item.ItemType == GanttItemType.GroupItem ||
				(item.ItemType == GanttItemType.ResourceItem && GanttControl.DiagramType == GanttControl.DiagramTypes.Gantt)))
			{
				if(item.DataGridRowBackgroundStyle != null)
					item.DataGridRowBackgroundStyle.FillRectangle(gfx,r);
				else
					GroupRowColor.FillRectangle(gfx,r);
			}
			else if (item != null && item.DataGridRowBackgroundStyle != null)
			{
				item.DataGridRowBackgroundStyle.FillRectangle(gfx,r);
			}
			else
				RowColor.FillRectangle(gfx,r); // Default Color

			// Draws the Data Grid row's selected color (when appropriate) on top of the background color
			if(!m_PrintingFlag && !m_IsEditing)
			{
				if (GanttControl.CurrentView.CurrentRowIndex == rowIndex ||
					GanttControl.CurrentView.SelectedRowIndices.Contains(rowIndex)) 
				{
					r.Height--;
					if(this.Focused) SelectedRowColor.FillRectangle(gfx,r);
					else SelectedRowColorInactive.FillRectangle(gfx,r);
					r.Height++;
				}
			}

			r.Y--;

			RowBorder.DrawLine(gfx,r.Left,r.Bottom,r.Right,r.Bottom);

			if (item != null)
			{
                gfx.SetClip(Region2, CombineMode.Replace);

				string txt = "";
				int visibleColumnIndex = -1, columnIndex=-1;

                foreach (GanttDataColumn column in Columns.SortedColumns)
                {
                    columnIndex++;

                    if(column.IsTreeColumn)
					    treeLinesMaxX = colStart+column.Width;

					Rectangle r2 = new Rectangle(colStart, r.Top, column.Width, r.Height);
					bool itemIsVisible = r2.IntersectsWith(Bounds);

					if(column.Visible)
						visibleColumnIndex ++;

					// We always draw the tree column, because it has root-level items and scroll lines in it,
					// even if we're not showing the tree column because we're scrolled off that column
					if(column.Visible && (itemIsVisible || column.IsTreeColumn))
					{
						// Draw a focus rect around the cell?
						bool drawCellFocusRect = 
							itemIsVisible &&
							Focused &&
							m_SelectionMode == GanttDataGridSelectionModes.Cell && 
							rowIndex == cachedRowIndex && visibleColumnIndex == ColumnIndex && 
							m_EditControl == null;
            
						switch(column.LineAlignment)
						{
							case StringAlignment.Center:
								CenterYCell = r.Top+(int)(r.Height/2);
								break;
							case StringAlignment.Near:
								CenterYCell = r.Top+this.Font.Height-1;
								break;
							case StringAlignment.Far:
								CenterYCell = r.Bottom-this.Font.Height-1;
								break;
						}

						if(column.Key.ToLower() == "icons")
						{
							if(itemIsVisible)
							{
								DrawDefaultIconCell(column, colStart, r, item, gfx, Bounds);
								gfx.SetClip(Region2, CombineMode.Replace);
							}
						}
						else
						{
							// Set indent
							indent = 6;

							bool itemHasColHasData = false;
							if(itemIsVisible)
							{
								// Does item have data?
								var enumType = item.ItemType;
								if(enumType==GanttItemType.TaskItem)
									itemHasColHasData = (item as TaskItem).IsMilestone ? column.ShowValueForMilestone : column.ShowValueForTaskItem;
								else if(enumType == GanttItemType.GroupItem)
									itemHasColHasData = column.ShowValueForGroupItem;
								else if(enumType == GanttItemType.ResourceItem)
									itemHasColHasData = column.ShowValueForResourceItem;

								// If results are from off data column and we have an item then update
								txt = itemHasColHasData ? GetItemPropertyString(item, column.Key, column.DisplayFormatString) : "";
							}

							// Draw the tree if applicable
							if(column.IsTreeColumn)
							{
								// remove as many groups as required to get us to the current level...
								int level = item.GroupLevel;

								if(level<LastGroupLevel)
								{
									for(int i=0;i<LastGroupLevel-level;i++)
									{
										if(stackGroups.Count > 0)
										{
											GroupStart Start = stackGroups.Pop();

											if(Start.X >= treeLinesMaxX)
												break; // no further drawing - the line has been scrolled off

											if(Start.YBottom > 0)
												gfx.DrawLine(penTreeLines, Start.X, Start.YTop, Start.X, Start.YBottom);
										}
									}
								}

								// bring the biggest incompleted level's band full
								if(level>0 && stackGroups.Count>0)
								{
									GroupStart Start = stackGroups.Peek();
									if(Start != null)
										Start.YBottom = CenterYCell;
								}

								if(itemIsVisible)
								{
									// set clip to this cell in addition to the selection clip
									Rectangle cell = new Rectangle(colStart+1, r.Top, column.Width, r.Height);
									gfx.SetClip(cell, CombineMode.Intersect);
								}

                                // the indent of the group headers
                                indent = level * m_GroupIndent + 6;

                                switch (item.ItemType)
                                {
                                    case (GanttItemType.GroupItem):
                                    case (GanttItemType.ResourceItem):
                                        // Based on CurrentView, calculate whether there are children to be <expand/crunch>-ed
										int plusminusWidth = 16;
										bool hasVisibleChildren = 
											((IExpandableItem)item).ChildCountVisible > 0 && 
											(item.ItemType == GanttItemType.GroupItem || GanttControl.DiagramType == GanttControl.DiagramTypes.Gantt);

										if(hasVisibleChildren && (item as IExpandableItem).IsExpanded)
										{
											// temporarily set the drawing point
											stackGroups.Push(new GroupStart(level, colStart+indent+4, CenterYCell+6, 0));
										}

                                        if (itemIsVisible)
                                        {
										    if(hasVisibleChildren)
										    {
											    indent-=4;
											    Rectangle rectPlusMinus = 
												    new Rectangle(colStart+indent, CenterYCell-7, plusminusWidth, plusminusWidth);

											    if((item as IExpandableItem).IsExpanded)
												    gfx.DrawIcon(BuiltIn.Icons[BuiltInIcons.Minus], rectPlusMinus);
											    else
												    gfx.DrawIcon(BuiltIn.Icons[BuiltInIcons.Plus], rectPlusMinus);

											    // buffer new plus/minus items
											    ControlItems.Add(new MouseControlItem(rectPlusMinus, MouseControlItemTypes.PlusMinus, item));

											    if(level>0)
												    gfx.DrawLine(penTreeLines, colStart+(level-1)*m_GroupIndent+11, CenterYCell, rectPlusMinus.X+4, CenterYCell);

											    indent+=plusminusWidth;
										    }
										    else
										    {
											    indent-=2;

											    if(level>0)
												    gfx.DrawLine(penTreeLines, colStart+(level-1)*m_GroupIndent+10, CenterYCell, colStart+indent+2, CenterYCell);
										    }
                                        }
                    
                                        if (imageIndent>0)
                                        {
                                            indent += 2;
                                            Rectangle bmp = new Rectangle(colStart+indent, CenterYCell-8, 16, 16);
                                            gfx.DrawImage(this.GanttItemsImageList[item], bmp);
                                            indent+= imageIndent;
                                        }
                                    break;
                                    case (GanttItemType.TaskItem):
                                        if (itemIsVisible)
                                        {
										    if(level>0)
											    gfx.DrawLine(penTreeLines, colStart+(level-1)*m_GroupIndent+11, CenterYCell, colStart+indent, CenterYCell);

                                            if (imageIndent>0)
                                            {
                                                indent -= 2;
                                                Rectangle bmp = new Rectangle(colStart+indent, CenterYCell-8, 16, 16);
                                                gfx.DrawImage(this.GanttItemsImageList[item], bmp);
                                                indent += 18;
                                            }
                                        }
                                        break;

								}
							}

							if(itemIsVisible)
							{
								// do not draw in an edit cell...
								bool beingEdited = m_IsEditing && (m_EditDataColumn == column) && (m_EditItem != null) && (m_EditItem.RowIndex == rowIndex);
								if(beingEdited)
									m_EditControlIndent = indent;
								if(!beingEdited)
								{
									if(column.EditType == GanttEditTypes.CheckBox)
									{
										if(itemHasColHasData)
										{
											Rectangle rect = new Rectangle(colStart+indent, r.Top, column.Width-indent, r.Height);

											if(m_CheckboxPainting == null)
											{
												m_CheckboxPainting = new CheckBox();
												m_CheckboxPainting.UseVisualStyleBackColor = true;
												m_CheckboxPainting.Font = Font;
												m_CheckboxPainting.BackColor = Color.Transparent;
											}
											
											m_CheckboxPainting.Location = rect.Location;
											m_CheckboxPainting.Size = m_CheckboxPainting.PreferredSize;
											m_CheckboxPainting.Checked = (txt == "X");

											using (Bitmap bmpCheck = new Bitmap(m_CheckboxPainting.Width, m_CheckboxPainting.Height))
											{
												// the bitmap's corner color is used as the transparent key color
												m_CheckboxPainting.DrawToBitmap(bmpCheck, new Rectangle(Point.Empty, m_CheckboxPainting.Size));

												int indexX = colStart + column.Width/2 - bmpCheck.Width/2;
												ImageAttributes attr = new ImageAttributes();
												Color clrTransparent = bmpCheck.GetPixel(bmpCheck.Width-1, bmpCheck.Height-1); // bottom-right of the image
												attr.SetColorKey(clrTransparent, clrTransparent);
												Rectangle rectDst = new Rectangle(indexX, CenterYCell-bmpCheck.Height/2, bmpCheck.Width, bmpCheck.Height);
												gfx.DrawImage(bmpCheck, rectDst, 0, 0, bmpCheck.Width, bmpCheck.Height, GraphicsUnit.Pixel, attr);
											}
										}
									}
									else
									{
										Rectangle rect = new Rectangle(colStart+indent, r.Top, column.Width-indent, r.Height-1);
										RectangleF clip = gfx.ClipBounds;
										gfx.SetClip(rect, CombineMode.Intersect);
										DrawTextCell(column, rect, item, txt, gfx, Bounds);
										gfx.SetClip(clip);
									}
								}

								if(column.IsTreeColumn)
									gfx.SetClip(Region2, CombineMode.Replace);
							}
						}

						// Draw cell focus rect if row == current cell
						if(drawCellFocusRect)
						{
							Rectangle oRect = new Rectangle(r2.Location, r2.Size);
							DrawSelectionBorder(oRect, gfx);
						}
					}

					// Increment the column x position
					if(column.Visible) colStart += column.Width;
                }

				// Draw Edit Cell indicator?
				if(!m_PrintingFlag)
				{
					if(rowIndex == RowIndex)
					{
						gfx.SetClip(Region1, CombineMode.Replace);

						int cy = r.Top+(int)(r.Height/2)-1;
						Point[] arrow = {new Point(4, cy-4), new Point(4, cy+4), new Point(8, cy)};
						gfx.FillPolygon(
							new SolidBrush(RowBorder.Color),	// RowColor doesn't have a solid brush
							arrow);
					}
				}
			}

			LastGroupLevel = item.GroupLevel; // cache this for the benefit of the next row to process
		}
		#endregion

		#region DrawRows

		/// <summary>Returns the items of the selected rows</summary>
		private IEnumerable<GanttItem> GetSelectedItems()
		{
			int[] SelectedRowIndices = this.SelectedRowIndices;
			int selectedRowIndex;

			foreach (int i in SelectedRowIndices)
			{
				selectedRowIndex = i;
				GanttItem selectedRowItem = GanttControl.ItemByRowIndex(selectedRowIndex);
				if (selectedRowItem != null)
					yield return selectedRowItem;
			}
		}
		#endregion
	}

	#region Column collection settings (Gantt)

	/// <summary>
	/// Adapter for XML serialization. DO NOT EDIT!!!
	/// </summary>
	[Serializable]
	[System.Xml.Serialization.XmlType("IS.Gantt.DataGridColumns")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class GanttDataGridColumnSettingsGanttAdapter
	{
		/// <summary>
		/// NOT FOR USE!
		/// </summary>
		public GanttDataColumnCollection TaskColumns { get; set; }

		/// <summary>
		/// NOT FOR USE!
		/// </summary>
		public GanttDataColumnCollection ResourceColumns { get; set; }

		/// <summary>
		/// Returns an XML representation of this object.
		/// </summary>
		public string GetXML()
		{
			return XmlObjectHelpers.ToXmlString<GanttDataGridColumnSettingsGanttAdapter>(this);
		}

		/// <summary>
		/// Gets a clone of the provided XML.
		/// </summary>
		public static GanttDataGridColumnSettingsGanttAdapter SetXML(string xml)
		{
			return XmlObjectHelpers.FromXmlString<GanttDataGridColumnSettingsGanttAdapter>(xml);
		}

	}

	#endregion

}

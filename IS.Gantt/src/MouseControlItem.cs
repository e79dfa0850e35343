/*
 * Value type pairing a screen rectangle with an item kind and an optional tag for use as a layout
 * item; the bounds can be set only through the constructor.
 */
using System.Drawing;
using IS.Foundation;

namespace IS.Gantt
{
	public struct MouseControlItem : ILayoutItem
	{
        public static readonly MouseControlItem Empty = new MouseControlItem(RectangleF.Empty, MouseControlItemTypes.Empty, null);
        private RectangleF m_Bounds;
		public RectangleF Bounds { get { return this.m_Bounds; } }
		public MouseControlItemTypes ItemType;
        public object Tag; // store any additional info here
        #region Constructors

        public MouseControlItem(RectangleF bounds, MouseControlItemTypes itemType, object tag)
        {
            m_Bounds = bounds;
            ItemType = itemType;
            Tag = tag;
        }

        #endregion
		#region ILayoutItem Members
		public ILayoutItem Clone()
		{
			// Returns a boxed copy; Tag is passed on by reference, not duplicated.
			return new MouseControlItem(this.Bounds, this.ItemType, this.Tag);
		}
		#endregion
    }

}

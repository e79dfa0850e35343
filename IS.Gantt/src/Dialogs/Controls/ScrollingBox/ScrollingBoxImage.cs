/*
 * Scrolling box item carrying an image, given at construction and replaceable through Image.
 */
using System.Drawing;
using IS.Gantt.Dialogs.Controls.ScrollingBox;

namespace IS.Gantt.Dialogs.Controls.ScrollingBox
{
	public class ScrollingBoxImage : ScrollingBoxItem
	{
		private Image img;
		public Image Image
		{
			get
			{
				return img;
			}
			set
			{
				img = value;
			}
		}
		public ScrollingBoxImage(Image Image)
		{
			img = Image;
		}
	}
}

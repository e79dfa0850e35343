/*
 * Combo box entry pairing display text, an arbitrary value and an image index; ToString returns
 * the text.
 */
using System.ComponentModel;

namespace IS.Gantt.Dialogs.Controls
{
	public class ImageComboBoxItem
	{
		private string m_Text;
		private object m_Value;
		private int m_ImageIndex;

		public string Text
		{
			get
			{
				return m_Text;
			}
			set
			{
				m_Text = value;
			}
		}
		public object Value
		{
			get { return m_Value; }
			set { m_Value = value; }
		}
		/// <summary>
		/// Casts the stored value to int, so reading throws when Value is null or anything but a
		/// boxed int.
		/// </summary>
		public int ValueAsInt
		{
			get { return (int)m_Value; }
			set { m_Value = value; }
		}
		public int ImageIndex
		{
			get { return m_ImageIndex; }
			set { m_ImageIndex = value; }
		}
		#region Serialization

		/// <summary>
		/// All four ShouldSerialize methods return false, so the designer writes none of these
		/// properties into generated code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeText()
		{
			return false;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeValue()
		{
			return false;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeValueAsInt()
		{
			return false;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeImageIndex()
		{
			return false;
		}
		#endregion
		#region Constructor

		/// <summary>
		/// Defaults: empty text, null value, image index -1.
		/// </summary>
		public ImageComboBoxItem()
			: this("", null, -1)
		{

		}
		public ImageComboBoxItem(string text, object value)
			: this(text, value, -1)
		{

		}
		public ImageComboBoxItem(string text, object value, int imageIndex)
		{
			m_Text = text;
			m_ImageIndex = imageIndex;
			m_Value = value;
		}

		#endregion
		public override string ToString()
		{
			return m_Text;
		}
	}
}

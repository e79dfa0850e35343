using System;

namespace IS.Gantt.Dialogs.Controls
{
    /// <summary>
    /// Arguments of ColorComboBox.ColorChanged; the new colour is the sender's SelectedColor.
    /// </summary>
    public class ColorChangeArgs : EventArgs
    {
    }
}

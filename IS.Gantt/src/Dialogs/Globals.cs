/*
 * Holds process-wide static settings shared by the dialogs: a title used for every message box,
 * grid colors and a hatch style, and two delegate slots for reading and saving settings by key.
 * The message box and cursor helpers wrap WinForms calls using that shared title. SetStudioColors
 * overwrites the grid fields with a fixed dark-blue palette, so only code that reads them after
 * the call sees the new values.
 */
namespace IS.Gantt.Dialogs
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public sealed class Globals
    {
        public delegate string GetSettingDelegate(string key);

        public delegate void SaveSettingDelegate(string key, string value);

        public static string DialogTitle = "IS-Gantt";

        public static Color GridLinesColor = SystemColors.ControlDark;
        public static Color GridHighlightColor = SystemColors.Highlight;

        public static Color GridHighlightForeColor = SystemColors.HighlightText;
        public static Color GridInactiveHighlightColor = SystemColors.ControlDark;
        public static Color GridBackgroundColor = SystemColors.AppWorkspace;

        /// <summary>
        /// Both hatch colors and the alternating row color start as Color.Empty and get real colors
        /// only from SetStudioColors.
        /// </summary>
        public static Color GridBackgroundHatchColor = Color.Empty;
        public static Color GridBackgroundHatchOffsetColor = Color.Empty;

        public static HatchStyle GridBackgroundHatchStyle = HatchStyle.Percent20;
        public static Color GridAlternatingRowColor = Color.Empty;

        public static void ErrMsgBox(string S)
        {
            MessageBox.Show(S, DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static void InfoMsgBox(string S)
        {
            MessageBox.Show(S, DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Returns Yes, No or Cancel, so callers must treat Cancel apart from No.
        /// </summary>
        public static DialogResult QuestionMsgBox(string S)
        {
            return MessageBox.Show(S, DialogTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Sets the wait cursor until something changes Cursor.Current again, such as
        /// CursorDefault.
        /// </summary>
        public static void CursorWait()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public static void CursorDefault()
        {
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Both delegates stay null until outside code assigns them, and invoking them before that
        /// throws a NullReferenceException.
        /// </summary>
        public static GetSettingDelegate GetSetting;
        public static SaveSettingDelegate SaveSetting;

        /// <summary>
        /// Also writes the line and highlight fields back to the same system colors as their
        /// initializers, which undoes any earlier changes to those fields.
        /// </summary>
        public static void SetStudioColors()
        {
            GridLinesColor = SystemColors.ControlDark;
            GridHighlightColor = SystemColors.Highlight;
            GridHighlightForeColor = SystemColors.HighlightText;
            GridInactiveHighlightColor = SystemColors.ControlDark;
            GridBackgroundColor = Color.FromArgb(48, 67, 98);
            GridBackgroundHatchColor = Color.FromArgb(53, 73, 106);
            GridBackgroundHatchOffsetColor = Color.FromArgb(41, 57, 85);
            GridBackgroundHatchStyle = HatchStyle.Percent20;
            GridAlternatingRowColor = Color.FromArgb(230, 247, 250);
        }
    }
}

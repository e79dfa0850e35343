/*
 * Shared UI helpers that switch the mouse cursor between wait and default and show OK or
 * Yes/No/Cancel message boxes, all with the same fixed caption.
 */
using System.Windows.Forms;

namespace IS.ErrorHandler
{
	sealed class Program
    {
        /// <summary>
        /// Caption used by every message box below.
        /// </summary>
        const string DialogTitle = "Global Error Handler";

	    public static void CursorWait()
	    {
		    Cursor.Current = Cursors.WaitCursor;
	    }
	
	    public static void CursorDefault()
	    {
		    Cursor.Current = Cursors.Default;
	    }
	
	    public static void ErrMsgBox(string S)
	    {
		    MessageBox.Show(S, DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
	    }

        public static void InfoMsgBox(string S)
        {
            MessageBox.Show(S, DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult QuestionMsgBox(string S)
        {
            // Returns the button the user chose; closing the box with its close button returns
            // Cancel.
            return MessageBox.Show(S, DialogTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);	
	    }
    }
}

/*
 * Converts between TriStateValue, bool and the WinForms CheckState, so that three-state values can
 * drive check boxes.
 */
using System.Windows.Forms;

namespace IS.Gantt.Extensions
{
    public static class TriStateExtensions
    {
        public static bool ToBool(this TriStateValue tri)
        {
            // Both NotSet and False give false.
            return tri == TriStateValue.True;
        }

        public static CheckState ToCheckState(this TriStateValue tri)
        {
            // NotSet maps to Indeterminate and True maps to Checked; everything else becomes
            // Unchecked.
            switch (tri)
            {
                case TriStateValue.NotSet: return CheckState.Indeterminate;
                case TriStateValue.True: return CheckState.Checked;
                default: return CheckState.Unchecked;
            }
        }
        /// <summary>
        /// The inverse of ToCheckState, so a value converted there and back comes out unchanged.
        /// </summary>
        public static TriStateValue ToTriState(this CheckState chk)
        {
            switch (chk)
            {
                case CheckState.Indeterminate: return TriStateValue.NotSet;
                case CheckState.Checked: return TriStateValue.True;
                default: return TriStateValue.False;
            }
        }

        /// <summary>
        /// A bool never produces NotSet.
        /// </summary>
        public static TriStateValue ToTriState(this bool b)
        {
            if (b)
                return TriStateValue.True;
            return TriStateValue.False;
        }
    }
}

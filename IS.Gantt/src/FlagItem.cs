/*
 * Describes a flag value as a key, a display text and a GanttFlagStates value, and maps that state
 * to a built-in icon. The four static bitmaps are converted once, when the type is first used.
 * FlagIcon and FlagImage instead resolve the icon each time they are read.
 */
using System.Drawing;

namespace IS.Gantt
{
    public struct FlagItem
    {
        /// <summary>
        /// The sentinel for "no flag". It uses empty strings rather than nulls, unlike
        /// default(FlagItem).
        /// </summary>
        public static readonly FlagItem Empty = new FlagItem(string.Empty, string.Empty, GanttFlagStates.NoFlag);
        public static readonly Bitmap Flag1Bitmap = BuiltIn.Icons[BuiltInIcons.Flag1].ToBitmap();
        public static readonly Bitmap Flag2Bitmap = BuiltIn.Icons[BuiltInIcons.Flag2].ToBitmap();
        public static readonly Bitmap Flag3Bitmap = BuiltIn.Icons[BuiltInIcons.Flag3].ToBitmap();
        public static readonly Bitmap Flag4Bitmap = BuiltIn.Icons[BuiltInIcons.Flag4].ToBitmap();

        private string m_Key;
        private string m_Text;
        private GanttFlagStates m_Flag;

        public string Key { get { return m_Key; } set { m_Key = value; } }
        public string Text { get { return m_Text; } set { m_Text = value; } }
        public GanttFlagStates Flag { get { return m_Flag; } set { m_Flag = value; } }
        /// <summary>
        /// NoFlag, and any state other than Flag1 to Flag4, gives null.
        /// </summary>
        public Icon FlagIcon
        {
            get
            {
                switch (m_Flag)
                {
                    case GanttFlagStates.Flag1:
                        return BuiltIn.Icons[BuiltInIcons.Flag1];
                    case GanttFlagStates.Flag2:
                        return BuiltIn.Icons[BuiltInIcons.Flag2];
                    case GanttFlagStates.Flag3:
                        return BuiltIn.Icons[BuiltInIcons.Flag3];
                    case GanttFlagStates.Flag4:
                        return BuiltIn.Icons[BuiltInIcons.Flag4];
                }
                return null;
            }
        }

        /// <summary>
        /// NoFlag gives null. Otherwise the icon is converted into a new bitmap on every read
        /// instead of using the static bitmaps above.
        /// </summary>
        public Image FlagImage => m_Flag == GanttFlagStates.NoFlag ? null : FlagIcon.ToBitmap();

        public FlagItem(string key, string text, GanttFlagStates flag)
        {
            m_Key = key;
            m_Text = text;
            m_Flag = flag;
        }

        /// <summary>
        /// Text is left out of the hash, so items that differ only in display text hash alike. Key
        /// must be non-null.
        /// </summary>
        public override int GetHashCode()
        {
            return m_Key.GetHashCode() ^ m_Flag.GetHashCode();
        }

        /// <summary>
        /// Shows the display text, which is null for default(FlagItem).
        /// </summary>
        public override string ToString()
        {
            return m_Text;
        }
    }
}

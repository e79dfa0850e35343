namespace IS.Gantt.Dialogs.Controls
{
    /// <summary>
    /// Colour scheme of the status bar: system colours or a dark bar with light text.
    /// </summary>
    public enum StatusbarColorThemes
    {
        Light,
        Dark
    }
}

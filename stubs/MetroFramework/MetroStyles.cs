// Stands in for MetroFramework.MetroColorStyle and MetroFramework.MetroThemeStyle (MetroFramework): the
// accent colour and the light/dark theme of a Metro control. Default is the system look.
namespace MetroFramework
{
    public enum MetroColorStyle
    {
        Default,
        Orange
    }

    public enum MetroThemeStyle
    {
        Default,
        Dark
    }
}

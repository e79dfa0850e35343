/*
 * A settable summary of one item, holding its key, type name and display text as strings.
 */
namespace IS.Gantt.CommandApi
{
    public class ItemShortInfo
    {
        public string Key { get; set; }
        public string ItemType { get; set; }
        public string Text { get; set; }

        public ItemShortInfo()
        {
        }
    }
}

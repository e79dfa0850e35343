namespace IS.Gantt
{
    /// <summary>
    /// One entry of a drop-down column: the stored Value and the Text shown for it.
    /// </summary>
    public class ValueListItem
    {
        public object Value { get; }
        public string Text { get; }

        public ValueListItem(object value, string text)
        {
            Value = value;
            Text = text;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}

/*
 * Pairs an arbitrary value with display text; ToString returns Text, so list controls that render
 * items by ToString show that text.
 */
namespace SoltaBex
{
    public class ComboBoxItem
    {
        public ComboBoxItem()
        {
        }

        public ComboBoxItem(object value, string text)
        {
            Value = value;
            Text = text;
        }

        public object Value { get; set; }

        public string Text { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}

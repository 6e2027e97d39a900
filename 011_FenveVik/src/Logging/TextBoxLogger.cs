/*
 * Appends log text to a WinForms TextBox, routing each write and clear through Control.Invoke so
 * it runs on the box's UI thread. The logger counts as a destination only for that same TextBox
 * instance.
 */
using System.Windows.Forms;

namespace FenveVik.Logging
{
    public class TextBoxLogger : LogBase
    {
        private readonly TextBox _desTextBox;

        public TextBoxLogger(LogLevel level, TextBox textBox, string descriptor)
            : base(level, new Format4Event(), descriptor)
        {
            if (textBox == null)
                throw new System.ArgumentNullException("textBox");
            _desTextBox = textBox;
        }

        public override void Init()
        {
        }

        public override void Log(string message, bool includeTimeSpamp = true)
        {
            // Invoke runs directly when called on the UI thread; from a worker thread it blocks
            // until the append is done. No line break is added here.
            _desTextBox.Invoke(new System.Action<string>(s => { _desTextBox.AppendText(s); }), Formater.FormatMessage(message, includeTimeSpamp));
        }

        public override bool IsOwnDestination(object dest)
        {
            TextBox tb = dest as TextBox;
            if (tb != null && _desTextBox != null && tb == _desTextBox)
                return true;
            else
                return false;
        }

        public override void ClearLog()
        {
            _desTextBox.Invoke(new System.Action(() => { _desTextBox.Clear(); }));
        }
    }
}

using System.Windows.Forms;

namespace ObmeVio.Controls
{
    /// <summary>
    /// Поле вывода журнала на экранах программы
    /// </summary>
    public class MyTextBox : TextBox
    {
    }
}

using System;
using System.Windows.Forms;

namespace ObmeVio.Controls
{
    /// <summary>
    /// Экран, который главное окно показывает в своей панели
    /// </summary>
    public interface IFormControl
    {
        event ShowHandler ShowControl;
        event EventHandler HideControl;
        event EventHandler AddLicense;
    }

    public delegate void ShowHandler(object sender, ShowEventArgs e);

    /// <summary>
    /// Экран, который надо показать вместо текущего
    /// </summary>
    public class ShowEventArgs : EventArgs
    {
        public Control Control { get; }

        public ShowEventArgs(Control control)
        {
            Control = control;
        }
    }
}

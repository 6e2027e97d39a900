using System.Windows.Forms;
using ObmeVio.Controls.Importer;

namespace Tests
{
    /// <summary>The import screen's "Начать", waited for as the window waits: its messages handled until the import thread ends.</summary>
    public static class ImportScreen
    {
        public static void RunToEnd(this ImporterControl screen)
        {
            var thread = screen.Start();
            while (thread.IsAlive)
            {
                Application.DoEvents();
                thread.Join(50);
            }
            Application.DoEvents();
        }
    }
}

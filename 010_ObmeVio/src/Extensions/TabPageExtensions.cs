using System.Windows.Forms;

namespace ObmeVio.Extensions
{
    /// <summary>
    /// Hides a tab by removing it from TabPages and shows it by adding it back, since a TabPage's
    /// Visible does not hide its tab header.
    /// </summary>
    public static class TabPageExtensions
    {
        /// <summary>
        /// Проверяет активность страницы, т.е. она является Visible или нет
        /// </summary>
        /// <param name="tabPage">Элемент управления TabPage</param>
        /// <returns></returns>
        public static bool IsVisible(this System.Windows.Forms.TabPage tabPage)
        {
            // A page removed with HidePage has no parent, so it counts as hidden.
            if (tabPage.Parent == null)
                return false;

            if (tabPage.Parent.Contains(tabPage))
                return true;

            return false;
        }
        /// <summary>
        /// Удаляет страницу из коллекция TabPages у TabControl
        /// </summary>
        /// <param name="tabPage">Элемент управления TabPage</param>
        public static void HidePage(this System.Windows.Forms.TabPage tabPage)
        {
            // The cast throws if the page sits in a parent that is not a TabControl.
            var parent = (TabControl)tabPage.Parent;

            if (parent != null && parent.Contains(tabPage))
                parent.TabPages.Remove(tabPage);
        }
        /// <summary>
        /// Добавляет страницу в колекцию TabPages у TabControl
        /// </summary>
        /// <param name="tabPage">Элемент управления TabPage</param>
        public static void ShowPageInTabControl(this System.Windows.Forms.TabPage tabPage, System.Windows.Forms.TabControl parent)
        {
            // The page is appended at the end, so it does not return to its former position.
            // Adding a page that is already present is not guarded against.
            parent.TabPages.Add(tabPage);
        }
    }
}

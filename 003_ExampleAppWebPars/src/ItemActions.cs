namespace ExampleAppWebPars
{
    /// <summary>    
    ///Статические переменные названия действий
    /// </summary>
    public static class ItemActions
    {
        /// <summary>
        /// Клацнуть
        /// </summary>
        public static string Click { get { return "Click"; } }
        /// <summary>
        /// Ввести значение
        /// </summary>
        public static string Enter { get { return "Enter"; } }

        /// <summary>
        /// Action that hides the element by setting the hidden attribute.
        /// </summary>
        public static string Remove { get { return "Remove"; } }
    }
}

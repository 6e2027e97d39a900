namespace ExampleAppWebPars
{
    /// <summary>
    /// Основные применяемые  браузеры.
    /// </summary>
    public enum Browser
    {
        /// <summary>
        /// Эксплорер.
        /// </summary>
        Explorer,
        /// <summary>
        /// Хром.
        /// </summary>
        Chrome,
        /// <summary>
        /// Файрфокс.
        /// </summary>
        Firefox
    }
}

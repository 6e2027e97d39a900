using OpenQA.Selenium;
using System;

namespace ExampleAppWebPars
{
    /// <summary>
    /// Результат отработки поиска
    /// </summary>
    class SearchResult
    {
        /// <summary>
        /// Element is null when nothing is found; ResultType is OK in both cases.
        /// </summary>
        public SearchResult(IWebElement element, ResultType resultType)
        {
            Element = element;
            ResultType = resultType;
        }

        /// <summary>
        /// Результат поиска - найденный элемент.
        /// </summary>
        public IWebElement Element { get; set; }
        /// <summary>
        /// Результат поиска - тип.
        /// </summary>
        public ResultType ResultType { get; set; }
        /// <summary>
        /// Наименование ошибок.
        /// </summary>
        public Exception Exception { get; set; }
    }
}

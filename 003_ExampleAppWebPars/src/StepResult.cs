using OpenQA.Selenium;

namespace ExampleAppWebPars
{
    /// <summary>
    /// Результат выполнения шага
    /// </summary>
    class StepResult
    {
        /// <summary>
        /// Carries no data; ExecuteStep returns it on every path.
        /// </summary>
        public StepResult()
        {
        }
    }
}

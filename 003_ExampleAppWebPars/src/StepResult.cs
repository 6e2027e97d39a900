using OpenQA.Selenium;

namespace ExampleAppWebPars
{
    /// <summary>
    /// Результат выполнения шага
    /// </summary>
    class StepResult
    {
        /// <summary>
        /// Carries no data; ExecuteStep returns it when the action did not fail, and null when it did.
        /// </summary>
        public StepResult()
        {
        }
    }
}

/*
 * Drives a browser through Selenium along a fixed list of ItemStep rules. Main opens a WebIns on
 * Chrome, SetVal fills the rule list and hands it to ExecRules, and Start walks it one step at a
 * time by stepNum. Each pass first waits until document.readyState is complete, then SearchElement
 * finds the target by class, name or leaf text, optionally inside a parent step's element, and
 * ExecuteStep types a value and performs an action. The fields stepNum, errorCount and bufExeption
 * are shared by Start, ExecuteStep, WaitReadyStateSafe and NextStep, and decide retries, skipping
 * and stopping. Success and failure entries are appended to a timestamped text file under WebLogs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ExampleAppWebPars.Properties;
using OpenQA.Selenium;
using Keys = OpenQA.Selenium.Keys;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Firefox;
using OpenQA.Selenium.IE;
using OpenQA.Selenium.Remote;
using OpenQA.Selenium.Support.UI;
using System.IO;
using System.Configuration;

namespace ExampleAppWebPars
{
    /// <summary>
    /// Web парсер, выполняющий проход последовательно по index.
    /// Требуется указание selector или имени элемента в названии от отца.
    /// В начале всегда указываем класс, если класса нет, только тогда указываем ItemName.
    /// Пример класса: styleV4RecordLabel
    /// Пример  ItemName: StatusReason
    /// Все записи должны указываться в запись на ItemStep.
    /// Название класса указывать без . если не предусмотрено иное!
    /// 
    /// Основная задача покопурно добраться до заднанного класса, а потом указать его число начиная с 0.
    /// 
    /// Для отладки можно указавать Debug, если на этом моменте парсер будет остановлен. Для продолжения веселья клацай F5 =) 
    /// AllowOneStapBreak резервный шаг, позволяет в случаи неудачи перескачит на следующий шаг. 
    /// </summary>
    static class Program
    {
        #region Инициализация

        /// <summary>
        /// Основной запуск системы.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Chrome is the only browser started here, and Main closes it and returns once the whole
            // step list has run or stopped.
            WebIns web = new WebIns(Browser.Chrome, "https://ais.reformagkh.ru");
            // SetVal both builds the rules and runs them synchronously through ExecRules, so there
            // is no separate start call.
            web.SetVal();
            web.Dispose();

        }

        #endregion Инициализация
    }

    #region Класс строки


    /// <summary>
    /// Объект хранит параметры запуска и результат отработки web драйвера
    /// </summary>

    public class WebIns
    {
        #region objects
        /// <summary>
        /// Message of the last exception logged for the current step. Start's handler writes no
        /// entry when a new failure has the same message, so a step failing the same way again and
        /// again is logged once. NextStep clears it.
        /// </summary>
        private string bufExeption = "";
        /// <summary>
        /// Consecutive failures of the current step: failed searches and actions, and also failed
        /// page-ready waits. NextStep resets it. At 100 the run stops, and at the step's TryCount a
        /// step with AllowOneStapBreak is skipped.
        /// </summary>
        private int errorCount;
        /// <summary>
        /// Path of the log file, set once in the constructor. Each write opens it in append mode
        /// and closes it again.
        /// </summary>
        private string file;
        /// <summary>
        /// Index into Rules of the step being run. Only NextStep advances it, and Start ends once
        /// it reaches Rules.Count.
        /// </summary>
        private int stepNum;
        #endregion

        /// <summary>
        /// Construction opens the browser and loads the start page at once. A Browser value outside
        /// the three cases throws before any driver exists.
        /// </summary>
        public WebIns(Browser browser, string url)
        {
            switch (browser)
            {
                case ExampleAppWebPars.Browser.Chrome:
                    // Проверка на наличие chrome
                    var pathChrome = @"C:\Program Files (x86)\Google\Chrome\Application\chrome.exe";
                    // When Chrome sits at this fixed install path it is launched from there.
                    // Otherwise ChromeDriver locates the browser itself, and the ChromeArguments
                    // setting is read only on that branch.
                    if (File.Exists(pathChrome))
                    {
                        //Для chrome установим размер окна.
                        var options = new ChromeOptions
                        {
                            BinaryLocation = pathChrome
                        };
                        options.AddArgument("start-maximized");

                        driver = new ChromeDriver(options);
                    }
                    else
                    {
                        var options = new ChromeOptions();
                        options.AddArgument("start-maximized");
                        // Extra browser arguments (e.g. headless) come from the ChromeArguments setting.
                        options.AddArguments((ConfigurationManager.AppSettings["ChromeArguments"] ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));

                        driver = new ChromeDriver(options);
                    }
                    break;
                // Internet Explorer and Firefox get default options, without the maximizing or
                // extra arguments given to Chrome.
                case ExampleAppWebPars.Browser.Explorer:
                    driver = new InternetExplorerDriver();
                    break;
                case ExampleAppWebPars.Browser.Firefox:
                    driver = new FirefoxDriver();
                    break;
                default:
                    throw new InvalidOperationException("Данный браузер не поддерживается");
            }
            // The SiteUrl setting, when given, sends the start to another host (e.g. a local stand-in), keeping the path.
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["SiteUrl"])) url = new Uri(new Uri(ConfigurationManager.AppSettings["SiteUrl"]), new Uri(url).PathAndQuery).ToString();
            // The first WaitReadyStateSafe call in Start waits for this page to finish loading.
            driver.Navigate().GoToUrl(url);

            string dir = "WebLogs";
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // The name comes from the local time in the machine's culture format, with colons
            // replaced because Windows file names can't contain them; a time shown as 14:05:33
            // becomes 14_05_33.
            file = Path.Combine(dir, DateTime.Now.ToString().Replace(":", "_") + ".txt");
        }

        /// <summary>
        /// Created once in the constructor and used by every step until Dispose.
        /// </summary>
        private OpenQA.Selenium.Remote.RemoteWebDriver driver;

        public void Dispose()
        {
            driver.Dispose();
        }

        /// <summary>
        /// Counts leaf elements whose visible text equals TagText exactly. The XPath returns every
        /// element whose string value contains the text, ancestors such as body included, and the
        /// loop keeps only those with identical Text and no child elements. For example, a span
        /// holding the text inside a div counts 1, not 3. Any failure during the search is rethrown
        /// as NotFoundException with the original as the inner exception.
        /// </summary>
        public static int GetCountByText(RemoteWebDriver driver, string TagText)
        {
            int count = 0;
            try
            {
                ReadOnlyCollection<IWebElement> l_tags = driver.FindElementsByXPath("//*[contains(., " + ToXPathLiteral(TagText) + ")]");
                foreach (IWebElement l_current in l_tags)
                {
                    if (l_current.Text == TagText && l_current.FindElements(By.XPath("*")).Count == 0)
                    {
                        count++;
                    }
                }
            }
            catch (Exception e)
            {
                throw new NotFoundException(string.Format("Element not found", TagText), e);
            }
            return count;
        }

        /// <summary>
        /// Преобразует текст в строковый литерал XPath.
        /// </summary>
        private static string ToXPathLiteral(string value)
        {
            // Null text or text without an apostrophe is put in single quotes, so null yields ''.
            // Text that has apostrophes but no double quotes is put in double quotes.
            if (value == null || !value.Contains("'"))
            {
                return "'" + value + "'";
            }
            if (!value.Contains("\""))
            {
                return "\"" + value + "\"";
            }
            // XPath 1.0 string literals have no escape, so text holding both kinds of quote is
            // split at each apostrophe and joined again with concat; it's "x" becomes concat('it',
            // "'", 's "x"').
            return "concat('" + value.Replace("'", "', \"'\", '") + "')";
        }

        /// <summary>
        /// Step list run by Start. ExecRules replaces this reference with the list it is given.
        /// </summary>
        private List<ItemStep> Rules = new List<ItemStep>();

        /// <summary>
        /// Retries the page-ready wait, sleeping one second after each failure, and each attempt
        /// may itself wait up to 60 seconds. With errorCount starting at 0 it gives up on the 101st
        /// failed attempt and returns false, and Start ends the run. A count left over from earlier
        /// step failures makes it give up sooner.
        /// </summary>
        private bool WaitReadyStateSafe()
        {
            bool isok = false;
            do
            {
                try
                {
                    WaitReadyState();
                    isok = true;
                }
                catch
                {
                    // errorCount is shared with the step retry logic, so a success leaves it to the
                    // step; it is reset here only when the wait gives up.
                    errorCount++;
                    Thread.Sleep(1000);
                    if (errorCount > 100)
                    {
                        errorCount = 0;
                        using (StreamWriter ww = new StreamWriter(file, true))
                        {
                            ww.WriteLine("timeout wait ready state");
                        }
                        return false;
                    }
                }
            } while (!isok);
            return true;
        }

        /// <summary>
        /// Runs Rules from stepNum until the list is used up, a page wait times out, errorCount
        /// reaches 100, or a guard with EnabledStapBreak fires. Each pass is one attempt at the
        /// current step. A failed attempt stays on the same step, so the next pass repeats the
        /// timer, script, search and action.
        /// </summary>
        private void Start()
        {
            while (true)
            {
                if (!WaitReadyStateSafe())
                {
                    break;
                }

                // ExecRules starts each list at its first step; an empty rule list throws
                // ArgumentOutOfRangeException here.
                ItemStep currentStep = Rules[stepNum];
                if (currentStep.Debug)
                {
                    System.Diagnostics.Debugger.Break();
                }

                // The step runs only while fewer than EnabledStapCount childless elements show
                // exactly the text EnabledStapName. With name "X" and count 1 it runs until one
                // such element appears; after that it is skipped, or the whole run ends if
                // EnabledStapBreak is set. With an empty name the step always runs. With a name
                // and the count left at 0 it never runs.
                if (string.IsNullOrEmpty(currentStep.EnabledStapName) || GetCountByText(driver, currentStep.EnabledStapName) < currentStep.EnabledStapCount)
                {
                    // ItemTimer is a delay in milliseconds that comes before every attempt,
                    // retries included.
                    if (currentStep.ItemTimer > 0)
                    {
                        Thread.Sleep(currentStep.ItemTimer);
                    }

                    // The script runs on every attempt, before the search, so a retried step runs
                    // it again.
                    if (!string.IsNullOrEmpty(currentStep.JavaScript))
                    {
                        driver.ExecuteScript(currentStep.JavaScript);
                    }


                    try
                    {
                        // A step with no class, name or text does no search and no action. After
                        // its timer and script it is logged as good and passed.
                        if (NeedExecute(currentStep))
                        {
                            SearchResult searchResult = SearchElement(driver, currentStep);
                            // A missing element is turned into an exception so that it takes the
                            // same retry and logging path as a driver failure.
                            if (searchResult.Element == null)
                            {
                                throw new NotFoundException("not found");
                            }
                            else if (ExecuteStep(searchResult.Element, currentStep) == null)
                            {
                                // ExecuteStep has counted and logged the failed action (and after
                                // TryCount errors with AllowOneStapBreak moved to the next step).
                                if (errorCount >= 100 || stepNum >= Rules.Count)
                                {
                                    break;
                                }
                                // continue skips the checks at the end of the loop, because
                                // ExecuteStep has already decided whether to advance.
                                continue;
                            }
                        }
                        // This line is also reached when ExecuteStep did nothing because the
                        // checkbox already had the Chacked state.
                        WriteSuccessLog(currentStep);
                        //Go to next step
                        NextStep();
                    }


                    catch (Exception ulla)
                    {
                        // Each caught failure counts against the current step. With the default
                        // TryCount of 10 and AllowOneStapBreak set, the tenth consecutive failure
                        // moves on. Without that flag the step is retried until errorCount reaches
                        // 100 and the run stops.
                        errorCount++;
                        Thread.Sleep(20); // подождем пока прогрузится страница 

                        // Errors while writing the log are swallowed, so a log file that can't be
                        // opened doesn't end the run.
                        try
                        {
                            using (StreamWriter ww = new StreamWriter(file, true))
                            {
                                // The step description and the exception, tagged 2: here and 1: in
                                // ExecuteStep, are written only when the message differs from the
                                // last one stored.
                                if (bufExeption != ulla.Message)
                                {
                                    string log = GetLogText(currentStep);
                                    string date = $"[{DateTime.Now.ToString("dd.MM.yyyy hh:mm:ss")}]";
                                    ww.WriteLine($"{date} {log}");
                                    ww.WriteLine($"2: {date} {ulla.Message} {ulla.StackTrace}");
                                    bufExeption = ulla.Message;
                                }
                                if (errorCount >= 100)
                                {
                                    ww.WriteLine("100 errore. break stream");
                                }
                            }
                        }
                        catch
                        {
                        }

                        if (errorCount >= 100)
                        {
                            break;
                        }

                        if (errorCount >= currentStep.TryCount)
                        {
                            if (currentStep.AllowOneStapBreak)
                            {
                                NextStep();
                            }
                        }
                    }
                }
                else
                {
                    if (currentStep.EnabledStapBreak)
                    {
                        //нужно выйти в после цикла для завершения работы
                        break;
                    }
                    NextStep();
                }

                // Ends once the last step has moved stepNum past the list, which keeps
                // Rules[stepNum] in range on the next pass.
                if (stepNum >= Rules.Count)
                {
                    break;
                }

                if (currentStep.AllowOneStapBreak)
                {
                    if (errorCount >= currentStep.TryCount)
                    {
                        NextStep();
                    }
                }
            }
        }

        /// <summary>
        /// Appends the step description followed by a line reading good. SearchElement also calls
        /// it for each parent step it finds.
        /// </summary>
        private void WriteSuccessLog(ItemStep currentStep)
        {
            try
            {
                using (StreamWriter ww = new StreamWriter(file, true))
                {
                    ww.WriteLine(GetLogText(currentStep));
                    ww.WriteLine("good");
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Moving on clears the failure count and the last logged message, so the next step starts
        /// with a full retry budget and its first error is always logged.
        /// </summary>
        private void NextStep()
        {
            errorCount = 0;
            stepNum++;
            bufExeption = "";
        }

        private static bool NeedExecute(ItemStep currentStep)
        {
            return !string.IsNullOrEmpty(currentStep.ItemClass) || !string.IsNullOrEmpty(currentStep.ItemText) || !string.IsNullOrEmpty(currentStep.ItemName);
        }

        /// <summary>
        /// Polls document.readyState for up to 60 seconds. When the time runs out WebDriverWait
        /// throws, and WaitReadyStateSafe counts that as a failure. The lambda ignores its
        /// parameter and uses the driver field, the same instance the wait was given.
        /// </summary>
        private void WaitReadyState()
        {
            WebDriverWait wait = new WebDriverWait(driver, TimeSpan.FromSeconds(60));
            wait.Until(driver1 => ((IJavaScriptExecutor)driver).ExecuteScript("return document.readyState").Equals("complete"));
        }

        /// <summary>
        /// Ищет элемент по параметрам шага. Если указан родительский шаг, поиск ведется внутри найденного родителя.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="currentStep"></param>
        /// <returns></returns>
        private SearchResult SearchElement(ISearchContext context, ItemStep currentStep)
        {
            // Parents are resolved recursively from the outermost one down, each inside the
            // element found for the level above, and each parent found is logged as good. If any
            // level finds nothing, the whole search returns no element. Every level also sleeps
            // 100 ms, so deep chains add delay.
            if (currentStep.ParentItem != null)
            {
                SearchResult parentResult = SearchElement(context, currentStep.ParentItem);
                if (parentResult.Element == null)
                {
                    return new SearchResult(null, ResultType.OK);
                }
                WriteSuccessLog(currentStep.ParentItem);
                context = parentResult.Element;
            }

            int countItem = 0;
            Thread.Sleep(100);

            // ItemNum is a zero-based index among the matching elements in document order:
            // ItemClass "x-form-field" with ItemNum 2 returns the third element with that class.
            // When ItemText is also set, only elements whose text matches are counted, by
            // substring unless EqualsTextByContains is false.
            if (!string.IsNullOrEmpty(currentStep.ItemClass))
            {
                countItem = 0;
                foreach (IWebElement itemName in context.FindElements(By.ClassName(currentStep.ItemClass)))
                {
                    if (itemName.GetAttribute("className").Contains(currentStep.ItemClass))
                    {
                        if (!string.IsNullOrEmpty(currentStep.ItemText))
                        {
                            if (itemName.Text != null && itemName.Text.Compare(currentStep.ItemText, currentStep.EqualsTextByContains))
                            {
                                if (countItem == currentStep.ItemNum)
                                {
                                    return new SearchResult(itemName, ResultType.OK);
                                }
                                countItem++;
                            }
                        }
                        else
                        {
                            if (countItem == currentStep.ItemNum)
                            {
                                return new SearchResult(itemName, ResultType.OK);
                            }
                            countItem++;
                        }
                    }
                }
            }

            // Runs only if the class search found no match. An empty ItemName still turns it on,
            // because only null is tested. Elements are counted by their name attribute with the
            // same zero-based ItemNum.
            if (currentStep.ItemName != null)
            {
                countItem = 0;
                foreach (IWebElement itemName in context.FindElements(By.Name(currentStep.ItemName)))
                {
                    if (itemName.GetAttribute("name") == currentStep.ItemName && countItem == currentStep.ItemNum)
                    {
                        return new SearchResult(itemName, ResultType.OK);
                    }
                    countItem++;
                }
            }

            // Runs only when no class was given, and it always needs an exact match of a childless
            // element's text; EqualsTextByContains plays no part here. ItemText "Открыть" with
            // ItemNum 0 returns the first such element.
            if (!string.IsNullOrEmpty(currentStep.ItemText) && string.IsNullOrEmpty(currentStep.ItemClass))
            {
                countItem = 0;
                // The XPath starts with .//, so with a parent element only its descendants are searched.
                foreach (IWebElement l_current in context.FindElements(By.XPath(".//*[contains(., " + ToXPathLiteral(currentStep.ItemText) + ")]")))
                {
                    if (l_current.Text == currentStep.ItemText && l_current.FindElements(By.XPath("*")).Count == 0)
                    {
                        if (countItem == currentStep.ItemNum)
                        {
                            return new SearchResult(l_current, ResultType.OK);
                        }
                        countItem++;
                    }
                }
            }

            // ResultType is OK even when nothing was found, so callers test Element for null
            // instead.
            return new SearchResult(null, ResultType.OK);
        }

        /// <summary>
        /// Reads a checkbox state from styling rather than from the input. It goes to the element's
        /// parent, takes the first descendant with class x-form-checkbox, and returns 1 when that
        /// element's CSS background-position contains "15" anywhere, such as "-15px 0px", and 0
        /// otherwise. A missing checkbox or any driver error also gives 0.
        /// </summary>
        private static int IsChecked(IWebElement element)
        {
            var buf = element.FindElement(By.XPath(".."));
            buf.GetAttribute("innerHTML");
            string il = "x-form-checkbox";
            int signNum;
            try
            {
                string position = buf.FindElements(By.ClassName(il))[0].GetCssValue("background-position");
                if (position.Contains("15"))
                {
                    signNum = 1;
                }
                else
                {
                    signNum = 0;
                }
            }
            catch
            {
                signNum = 0;
            }

            return signNum;
        }

        /// <summary>
        /// Выполняет указанное действие.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="currentStep"></param>
        /// <returns></returns>
        private StepResult ExecuteStep(IWebElement element, ItemStep currentStep)
        {
            // A non-null result means success, and Start only tests it for null.
            StepResult stepExecRes = new StepResult();


        // With Chacked at 0 or 1, the action runs only when IsChecked reads a different value. A
        // click that would toggle a box already in the wanted state is skipped, and the step still
        // counts as a success. At the default -1, IsChecked is never called.
        if (currentStep.Chacked == -1 || currentStep.Chacked != IsChecked(element))
        {
            try
            {
                // Only whether ItemParemetr is set matters, not what it holds. The field is
                // cleared and ItemValue typed before any action, so one step can fill a field and
                // then press Enter or click.
                if (currentStep.ItemParemetr != null)
                {
                    element.Clear();
                    element.SendKeys(currentStep.ItemValue);

                }
                // The "file" action ignores the element found. It sends ItemValue, as the path, to
                // the file input at zero-based index ItemNum across the whole page. An index past
                // the end throws and is handled as a failed attempt.
                if (currentStep.ItemAction == "file")
                {
                    driver.FindElements(By.XPath("//input[@type='file']"))[currentStep.ItemNum].SendKeys(currentStep.ItemValue);
                }
                if (currentStep.ItemAction != null)
                {
                    // Action names are compared case-sensitively with the ItemActions values. Any
                    // other non-null text except "file" does nothing.
                    if (currentStep.ItemAction == ItemActions.Click)
                    {
                        element.Click();
                    }
                    if (currentStep.ItemAction == ItemActions.Enter)
                    {
                        element.SendKeys(Keys.Enter);
                    }
                    if (currentStep.ItemAction == ItemActions.Remove)
                    {
                        // The element is found again by its id attribute and hidden with the
                        // hidden attribute. An element with no id makes the script fail, and that
                        // is handled as a failed attempt.
                        string currentId = element.GetAttribute("id");
                        driver.ExecuteScript($"document.getElementById('{currentId}').setAttribute('hidden', '')");
                    }
                }
            }
            catch (Exception ulla)
            {
                // Errors here are counted and logged, and null tells Start that the action failed.
                if (stepNum >= Rules.Count)
                {
                    return stepExecRes;
                }

                // From here on the step has failed. errorCount grows, the attempt is always
                // logged, and bufExeption is set so that a following failure in Start with the
                // same message is not logged again.
                stepExecRes = null;
                errorCount++;
                Thread.Sleep(20);
                try
                {
                    using (StreamWriter ww = new StreamWriter(file, true))
                    {
                        string log = GetLogText(currentStep);
                        string date = $"[{DateTime.Now.ToString("dd.MM.yyyy hh:mm:ss")}]";
                        ww.WriteLine($"{date} {log}");
                        ww.WriteLine($"1: {date} {ulla.Message} {ulla.StackTrace}");
                        if (errorCount >= 100)
                        {
                            ww.WriteLine("100 errore. break stream");
                        }
                        bufExeption = ulla.Message;
                    }
                }
                catch
                { }

                // At 100 failures null is returned without advancing, and Start then ends the run.
                if (errorCount >= 100)
                {
                    return stepExecRes;
                }

                if (currentStep.AllowOneStapBreak)
                {
                    if (errorCount >= currentStep.TryCount)
                    {
                        // NextStep here moves on one step; Start, told of the failure, moves no further.
                        NextStep();
                        return stepExecRes;
                    }
                }

            }
        }




            return stepExecRes;
        }
        /// <summary>
        ///     Запуск для списка правил
        /// </summary>
        /// <param name="ruls"></param>
        public void ExecRules(List<ItemStep> ruls)
        {
            // SetVal passes this.Rules itself: only a different previous list is cleared, so the
            // handed list keeps its steps. Rules then refers to the caller's list.
            if (Rules != ruls) Rules.Clear();
            Rules = ruls;
            stepNum = 0;
            // Start runs on the calling thread, so ExecRules returns only after the run has ended.
            Start();
        }

        /// <summary>
        /// Turns the step's settings into the single line that heads every log entry. ParentItem,
        /// Chacked, TryCount and JavaScript are not included.
        /// </summary>
        private static string GetLogText(ItemStep step)
        {
            return
                $"ItemClass:{step.ItemClass}; ItemName:{step.ItemName}; ItemText:{step.ItemText}; ItemValue:{step.ItemValue}; ItemNum:{step.ItemNum};AllowOneStapBreak:{step.AllowOneStapBreak}; ItemAction:{step.ItemAction}; ItemParemetr:{step.ItemParemetr}; ItemState:{step.ItemState}; ItemTimer:{step.ItemTimer}; EnabledStapBreak:{step.EnabledStapBreak}; EnabledStapCount:{step.EnabledStapCount}; EnabledStapName:{step.EnabledStapName};";
        }

        /// <summary>
        /// One rule. The locator fields choose the element, ItemParemetr, ItemValue and ItemAction
        /// say what to do with it, and the other fields control timing, guards and retries.
        /// </summary>
        public class ItemStep
        {
            /// <summary>
            /// This step's element, found in turn inside its own parent, becomes the scope of the
            /// search.
            /// </summary>
            public ItemStep ParentItem;

            /// <summary>
            /// Compared with the element's name attribute. An empty string still turns on the name
            /// search.
            /// </summary>
            public string ItemName;
            public string ItemText;
            public string ItemParemetr;
            /// <summary>
            /// Text typed into the field, or the path sent by the "file" action.
            /// </summary>
            public string ItemValue;
            /// <summary>
            /// Указывается что нужно сделать с элементом после поиска (Ключевые слова см ItemActions):
            /// Click
            /// Enter
            /// Remove
            /// file
            /// </summary>
            public string ItemAction;

            public string ItemClass;
            /// <summary>
            /// Zero-based index among the matches of each search phase, and the index of the file
            /// input for the "file" action.
            /// </summary>
            public int ItemNum;
            /// <summary>
            /// Delay in milliseconds before each attempt. A value of 0 or less means no delay.
            /// </summary>
            public int ItemTimer;
            /// <summary>
            /// Only written to the log.
            /// </summary>
            public int ItemState;

            public Dictionary<string, string> attributes = new Dictionary<string, string>();


            /// <summary>
            /// Ожидаемое состояние флажка (-1 - не проверять).
            /// </summary>
            public int Chacked = -1;

            /// <summary>
            /// Number of failures after which AllowOneStapBreak moves on to the next step. It is
            /// ignored when that flag is off.
            /// </summary>
            public int TryCount = 10;
            /// <summary>
            /// Guard text checked in Start before each attempt, together with EnabledStapCount.
            /// </summary>
            public string EnabledStapName;

            public int EnabledStapCount;
            /// <summary>
            /// When the guard stops the step, the whole run ends instead of skipping to the next
            /// step.
            /// </summary>
            public bool EnabledStapBreak;
            public bool IsContains;
            /// <summary>
            /// Выполнить JavaScript скрипт перед поиском элемента.
            /// </summary>
            public string JavaScript = string.Empty;
            /// <summary>
            /// Указывает что можно перейти на новый шаг если в данном шаге была ошибка
            /// </summary>
            public bool AllowOneStapBreak;
            /// <summary>
            /// Calls Debugger.Break before each attempt of this step, retries included.
            /// </summary>
            public bool Debug;
            /// <summary>
            /// Used only when ItemClass and ItemText are both set. True means the element's text
            /// only needs to contain ItemText.
            /// </summary>
            public bool EqualsTextByContains = true;
        }

        /// <summary>
        /// Replaces the rule list with a fixed sequence and runs it at once: two fields filled, a
        /// five-second pause, a button click, then clicks on text labels.
        /// </summary>
        public void SetVal()
        {
            this.Rules.Clear();

            #region Вход
            ItemStep a1 = new ItemStep();

            a1.ItemName = "identity";
            a1.ItemParemetr = "value";
            a1.ItemValue = "user@mail.example";

            this.Rules.Add(a1);

            ItemStep a2 = new ItemStep();
            a2.ItemName = "credential";
            a2.ItemParemetr = "value";
            a2.ItemValue = "PASSWORD_PLACEHOLDER";

            

            this.Rules.Add(a2);

            // This step has no locator, so it only waits 5000 ms and is passed.
            ItemStep a3 = new ItemStep();
            a3.ItemTimer = 5000;

            

            this.Rules.Add(a3);

            ItemStep a4 = new ItemStep();
            // Clicks the first element with class x-btn-button, since ItemNum defaults to 0.
            a4.ItemClass = "x-btn-button";
            a4.ItemAction = "Click";

            this.Rules.Add(a4);
            #endregion

            #region Дом

            // Text-only steps click the first childless element whose text is exactly the label.
            ItemStep a5 = new ItemStep();
            a5.ItemText = "Мои дома";
            a5.ItemAction = "Click";
            a5.ItemNum = 0;
            this.Rules.Add(a5);

            ItemStep a8 = new ItemStep();
            a8.ItemClass = "x-form-field";
            a8.ItemParemetr = "value";
            a8.ItemValue = "Click";
            a8.ItemTimer = 1000;
            a8.ItemNum = 2;

            ItemStep a7 = new ItemStep();
            a7.ItemText = "Открыть";
            a7.ItemAction = "Click";
            a7.ItemTimer = 2000;
            a7.ItemNum = 0;
            this.Rules.Add(a7);
            
            ItemStep a11 = new ItemStep();
            a11.ItemName = "state";
            
            a11.ItemAction = "Click";

            ItemStep a14 = new ItemStep();
            a14.ItemText = "Требующий кап. ремонта";
            a14.ItemAction = "Click";

            ItemStep a9 = new ItemStep();
            a9.ItemText = "Поставщики услуг";
            a9.ItemAction = "Click";
            this.Rules.Add(a9);

            ItemStep a12 = new ItemStep();
            a12.ItemText = "Поставляется через УО";
            a12.ItemAction = "Click";
            this.Rules.Add(a12);
            #endregion

            // Runs the steps just added, and returns when the run has ended.
            ExecRules(Rules);
        }
    }
    #endregion
}

/*
 * Scrapes an organization's questionnaire and its list of apartment buildings from a
 * housing-management website into import tables. FillStructure is the entry point. It loads the
 * current or year-archived questionnaire, then reads the house-list page and hands each row to
 * GetHouse on a worker pool. GetHouse calls GetHouse882 or Reforma_v1 to read each house's
 * passport, management and finance pages. Every page goes through Request.Text under a cache name
 * made of a prefix plus the URL, and setting.UpdateCache is passed to each call. OrganizationName,
 * OrganizationInfo, Houses and Archive_Houses are the shared results, and workers add to the lists
 * under locks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using GkhImport.ImportCore;
using FormatHandler = GkhImport.ImportCore.FormatHandler;
using GkhImport.FormSetting;
using HtmlAgilityPack;
using FenveVik;

namespace GkhImport.Form
{
    public partial class Form_reformagkh : ImportBase
    {
        /// <summary>
        /// Collapses HTML cell text to one line. Non-breaking spaces become spaces, and multi-line
        /// text is trimmed line by line and joined with single spaces; the listed entities are then
        /// replaced. Example: "  House\n  5 \n\n" splits into "House", "5" and "", which builds "
        /// House 5" and trims to "House 5".
        /// </summary>
        public static string getText(string text)
        {
            text = text.Replace('\u00A0', ' ');
            // Trim runs before Split, so leading and trailing blank lines add no entries; blank
            // inner lines are dropped by the length check below.
            string[] lines = text.Trim().Split(new char[] { '\n' });
            if (lines.Length > 1)
            {
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < lines.Length; i++)
                {
                    lines[i] = lines[i].Trim();
                    if (lines[i].Length > 0)
                    {
                        // Each kept line is prefixed with a space, so the built string starts with
                        // a space that the Trim further down removes.
                        builder.Append(" ");
                        builder.Append(lines[i]);
                    }
                }
                text = builder.ToString();
            }
            // "&nbsp; 731" and "&nbsp;731" are removed whole before the general "&nbsp;" replace;
            // swapping the order would leave " 731" behind.
            text = text.Replace("&#039;", "'");
            text = text.Replace("&nbsp; 731", "");
            text = text.Replace("&nbsp;731", "");
            text = text.Replace("&nbsp;", " ");
            text = text.Replace("&quot;", "\"");
            text = text.Replace("&lt;", "<");
            text = text.Replace("&gt;", ">");
            text = text.Replace("&apos;", "'");
            text = text.Replace("<br />", "");
            text = text.Trim();
            // Each Replace is one non-overlapping pass, so runs shrink step by step: 7 spaces
            // become 4 (one group of four plus three), then 2, then 1.
            text = text.Replace("    ", " ");
            text = text.Replace("   ", " ");
            text = text.Replace("  ", " ");
            return text;
        }

        /// <summary>
        /// Returns DBNull.Value for empty text or for the listed placeholder phrases, matched after
        /// upper-casing with the invariant culture; any other text comes back normalized by
        /// getText. Callers store the result as a Row value.
        /// </summary>
        public static object getValue(string text)
        {
            text = getText(text);
            string upper = text.ToUpperInvariant();
            if (text.Length == 0
                || upper == "НЕТ ДАННЫХ"
                || upper == "НЕ ПРЕДОСТАВЛЯЕТСЯ"
                || upper == "НЕ ЗАПОЛНЕНО")
            {
                return DBNull.Value;
            }
            return text;
        }

        /// <summary>
        /// Does nothing unless GetFileInfo is set. The target folder is created even when the row
        /// has no files. Each file's bytes are read through Cache.ReadContent under the key from
        /// getCacheFileName, and entries whose Data is null are skipped.
        /// </summary>
        private static void SaveFilesInFolder(Form_reformagkh.ReformaStructure.Row docRow, string path, Setting_reformagkh setting)
        {
            if (!setting.GetFileInfo) return;
            string folder = path;
            if (!Directory.Exists(folder)) Directory.CreateDirectory(folder);
            if (docRow.DocFiles == null || docRow.DocFiles.Count == 0) return;
            foreach (Form_reformagkh.ReformaStructure.DocFile docFile in docRow.DocFiles)
            {
                ContentInfo content = Cache.ReadContent(getCacheFileName(docFile.URL), true);
                if (content.Data != null)
                {
                    // The file name comes from content.Name and then goes through CorrectPathName.
                    // Deleting before writing means two attachments with the same resulting name
                    // overwrite each other, and the last one wins.
                    string filePath = Path.Combine(folder, content.Name);
                    filePath = FenveVik.Export.ReformaFilePathHelper882.CorrectPathName(filePath);
                    if (File.Exists(filePath)) File.Delete(filePath);
                    File.WriteAllBytes(filePath, content.Data);
                }
            }
        }

        /// <summary>
        /// Builds a temporary Row from a three-column inside table: column 0 is the document name
        /// and column 2 is its link. Rows of another width, or with an empty name or link, are
        /// skipped, and the link loses its query string before it becomes the cache key.
        /// </summary>
        private static void SaveFilesInFolder(Form_reformagkh.ReformaStructure.InsideTable insideTable, string path, Setting_reformagkh setting)
        {
            if (insideTable.Rows.Count == 0) return;
            Form_reformagkh.ReformaStructure.Row docRow = new Form_reformagkh.ReformaStructure.Row();
            docRow.InitializeDocFilesList();
            foreach (object[] cells in insideTable.Rows)
            {
                if (cells.Length == 3 && !DBData.IsEmpty(cells[0]) && !DBData.IsEmpty(cells[2]))
                {
                    Form_reformagkh.ReformaStructure.DocFile docFile = new Form_reformagkh.ReformaStructure.DocFile();
                    docFile.Name = (string)cells[0];
                    docFile.URL = prepareUrl((string)cells[2]);
                    docRow.DocFiles.Add(docFile);
                }
            }
            SaveFilesInFolder(docRow, path, setting);
        }

        /// <summary>
        /// The cache key is a fixed prefix plus the URL text. getFileName fetches under this key
        /// and SaveFilesInFolder reads under it, so both must receive the same URL string.
        /// </summary>
        private static string getCacheFileName(object url)
        {
            return string.Concat("reformagkh_file_", url);
        }

        /// <summary>
        /// Fetches through Request.Content under the file cache key and returns only the reported
        /// name. The content itself is left for SaveFilesInFolder to read back from the cache.
        /// </summary>
        private static string getFileName(object url)
        {
            ContentInfo content = Request.Content((string)url, getCacheFileName(url), null, false, false, null);
            return content.Name;
        }

        /// <summary>
        /// Keeps everything before the first '?', so "a/b?x=1" gives "a/b". A URL without '?' comes
        /// back unchanged, and an empty string stays empty.
        /// </summary>
        private static string prepareUrl(string url)
        {
            return url.Split(new char[] { '?' })[0];
        }

        /// <summary>
        /// Splits contract text into [number, date part, acceptance part]. Example: "N-5 от D1
        /// принят D2" gives ["N-5", "D1", "D2"]. The offsets 4 and 8 are the lengths of " от " and
        /// " принят ". LastIndexOf splits at the last separator, so an earlier " от " stays in the
        /// number. Text without " от " lands whole in slot 0, and empty input leaves all three
        /// slots null.
        /// </summary>
        private static string[] getContractInfo(object contractData)
        {
            string[] result = new string[3];
            if (!DBData.IsEmpty(contractData))
            {
                string contract = contractData.ToString();
                int index = contract.LastIndexOf(" от ");
                if (index != -1)
                {
                    string number = contract.Substring(0, index);
                    string rest = contract.Substring(index + 4);
                    result[0] = number;
                    index = rest.LastIndexOf(" принят ");
                    if (index != -1)
                    {
                        result[1] = rest.Substring(0, index);
                        result[2] = rest.Substring(index + 8);
                    }
                    else
                    {
                        result[1] = rest;
                    }
                }
                else
                {
                    result[0] = contract;
                }
            }
            return result;
        }

        internal partial class ReformaStructure : IImportStructure, IDisposable
        {
            /// <summary>
            /// Site root that is prepended to the relative hrefs found on house-list and archive
            /// pages.
            /// </summary>
            public const string url_main = "https://www.reformagkh.ru";

            public string OrganizationName;
            public Form_reformagkh.Reforma_v1.TableContainer Archive_Organization;
            public List<Form_reformagkh.Reforma_v1.TableContainer> Archive_Houses;

            /// <summary>
            /// Counter shared by worker threads; each GetHouse call increments it to number its
            /// "(n/total)" log line.
            /// </summary>
            private volatile int houseLogNumber;
            private Form_reformagkh importForm;
            private Setting_reformagkh setting;

            /// <summary>
            /// Runs two independent phases, chosen by ProcessAnketa and ProcessMKDList. The
            /// questionnaire phase runs only when OrgInn is empty, and it forces OneThreadMode.
            /// ArchiveYear 0 means the current questionnaire; any other year is looked up in the
            /// archive's period list.
            /// </summary>
            public void FillStructure(string url)
            {
                setting = importForm.importSetting as Setting_reformagkh;
                importForm.reforma_v1 = new Form_reformagkh.Reforma_v1(importForm);
                string companyId = Form_reformagkh.MatchCompanyID(url);

                if (setting.ProcessAnketa && string.IsNullOrEmpty(setting.OrgInn))
                {
                    setting.OneThreadMode = true;
                    if (setting.ArchiveYear == 0)
                    {
                        string anketaUrl = Form_reformagkh.GenerateCompanyAnketaUrl(companyId);
                        GetAnketa882(anketaUrl);
                    }
                    else
                    {
                        string archiveUrl = "https://www.reformagkh.ru/mymanager/profile/archive/" + companyId + "/";
                        Logs.WriteLogInfo("Загрузка архивного списка...");
                        string cacheName = "reformagkh_anketa_" + archiveUrl;
                        string html = Request.Text(archiveUrl, cacheName, null, setting.UpdateCache, null);
                        string periodValue = null;
                        FormatHandler.HTMLReader reader = new FormatHandler.HTMLReader(html);
                        // Scans the "period" select. Each option's label is read from the node
                        // that follows it in ChildNodes. A period matches when the first
                        // four-digit group in the label equals ArchiveYear and the presence of
                        // "882" in the label agrees with Load882.
                        HtmlNodeCollection periodNodes = reader.GetElementById("period").ChildNodes;
                        for (int i = 0; i < periodNodes.Count; i++)
                        {
                            HtmlNode node = periodNodes[i];
                            if (node.Name != "option") continue;

                            string periodText = Form_reformagkh.getText(periodNodes[i + 1].InnerText);
                            string yearText = Regex.Match(periodText, "\\d{4}").Value;
                            if (yearText != setting.ArchiveYear.ToString()) continue;

                            if (setting.Load882 && periodText.Contains("882"))
                            {
                                periodValue = node.Attributes["value"].Value;
                                break;
                            }
                            if (!setting.Load882 && !periodText.Contains("882"))
                            {
                                periodValue = node.Attributes["value"].Value;
                                break;
                            }
                        }
                        // With no matching period nothing is loaded here, and OrganizationName
                        // stays null until the house-list phase reads it from the page.
                        if (periodValue != null)
                        {
                            archiveUrl += periodValue;
                            Logs.WriteLogInfo(string.Format("Загрузка анкеты за {0} год...", setting.ArchiveYear));
                            // Load882 sends the page to GetAnketa882, which fills
                            // OrganizationInfo; otherwise Reforma_v1 fills Archive_Organization.
                            if (setting.Load882)
                            {
                                GetAnketa882(archiveUrl);
                            }
                            else
                            {
                                Archive_Organization = importForm.reforma_v1.GetOrganizationInfo(archiveUrl);
                                OrganizationName = Archive_Organization.Name;
                            }
                        }
                    }
                }

                // The list URL asks for up to 100000 rows so that all houses arrive on one page.
                // The finished-service list is chosen by ProcessMKDFinishList and logs a warning
                // that the data will be incomplete.
                if (setting.ProcessMKDList)
                {
                    string listUrl = "https://www.reformagkh.ru/mymanager/profile/";
                    if (setting.ProcessMKDFinishList) listUrl = "https://www.reformagkh.ru/mymanager/profile/houses-which-service-is-complete/";
                    string housesUrl = listUrl + companyId + "/?limit=100000";

                    if (setting.ProcessMKDFinishList)
                    {
                        Logs.WriteLogInfo("Загрузка списка МКД, ОБСЛУЖИВАНИЕ которых ЗАВЕРШЕНО...");
                        Logs.WriteLogInfo("БУДУТ ЗАГРУЖЕНЫ НЕ ВСЕ ДАННЫЕ!!!");
                    }
                    else
                    {
                        Logs.WriteLogInfo("Загрузка списка МКД...");
                    }

                    string cacheName = "reformagkh_mkdlist_" + housesUrl;
                    string html = Request.Text(housesUrl, cacheName, null, setting.UpdateCache, null);
                    FormatHandler.HTMLReader reader = new FormatHandler.HTMLReader(html);
                    // The name is taken from the first "loc_name" span only if the questionnaire
                    // phase did not already set it.
                    if (OrganizationName == null)
                    {
                        HtmlNodeCollection nameNodes = reader._FindElements(reader.MainNode, new FormatHandler.HTMLReader.FilterPattern(x => x.Name == "span" && x.Attributes.Contains("class") && x.Attributes["class"].Value == "loc_name"));
                        OrganizationName = Form_reformagkh.getText(nameNodes[0].InnerText);
                    }
                    // House rows are the tr elements of the last tbody on the page; earlier tbody
                    // elements are ignored.
                    HtmlNodeCollection houseCollection = reader._FindElements(reader.MainNode, new FormatHandler.HTMLReader.FilterPattern(x => x.Name == "tbody"));
                    houseCollection = reader._Filter(houseCollection[houseCollection.Count - 1], new FormatHandler.HTMLReader.FilterPattern(x => x.Name == "tr"));

                    // Normalizes the limits. Threads are at least 1, MaxMKDDownload 0 means all
                    // houses, and threads never exceed the houses to load. Example: 50 rows, Max
                    // 10 and 16 threads give housesToLoad 10 and 10 threads, with OneThreadMode
                    // false. Max 0 with 0 threads gives 1 thread and OneThreadMode true.
                    if (setting.ThreadsCount <= 0) setting.ThreadsCount = 1;
                    if (setting.MaxMKDDownload < 0) setting.MaxMKDDownload = 0;
                    int housesToLoad = setting.MaxMKDDownload == 0 ? houseCollection.Count : Math.Min(houseCollection.Count, setting.MaxMKDDownload);
                    if (setting.ThreadsCount > housesToLoad) setting.ThreadsCount = housesToLoad;
                    setting.OneThreadMode = setting.ThreadsCount == 1;

                    // The queue receives the full row count, but TasksCount is set to
                    // housesToLoad. The worker gets a row index, and TasksCount also serves as the
                    // "total" in GetHouse's log lines.
                    ThreadQueue threads = new ThreadQueue(setting.ThreadsCount, houseCollection.Count);
                    threads.TasksCount = housesToLoad;
                    threads.Start(new Action<int>(index =>
                    {
                        string houseHtml = houseCollection[index].InnerHtml;
                        TableContainer house = GetHouse(houseHtml, threads.TasksCount, setting, syncObject);
                        // Under OnlyDownload the pages are still requested through Request.Text,
                        // but no house is kept. Houses is shared by all workers, so each Add is
                        // made under its lock.
                        if (!setting.OnlyDownload)
                        {
                            lock (Houses)
                            {
                                Houses.Add(house);
                            }
                        }
                    }));
                    // The callback passed to Join calls CheckCancel and then blocks the current
                    // thread for 500 ms by joining itself.
                    threads.Join(new Action(() =>
                    {
                        importForm.CheckCancel();
                        Thread.CurrentThread.Join(500);
                    }));
                    reader.Dispose();
                }
            }

            /// <summary>
            /// Raises Request.RetryCount to 10 just for the questionnaire request and restores it
            /// afterwards. A failure is rethrown with a message asking the user to fill in the
            /// organization's INN setting. Once the page is fetched, OnlyDownload without
            /// GetFileInfo stops here. Otherwise four tables are appended to OrganizationInfo in
            /// fixed order: general, license, finance, violations.
            /// </summary>
            private void GetAnketa882(string url_anketa)
            {
                if (setting.WriteOrganizationLog) Logs.WriteLogInfo("Загрузка анкеты...");
                string cacheName = "reformagkh_anketa_" + url_anketa;
                string html;
                try
                {
                    int retryCount = Request.RetryCount;
                    Request.RetryCount = 10;
                    html = Request.Text(url_anketa, cacheName, null, setting.UpdateCache, null);
                    Request.RetryCount = retryCount;
                }
                catch (Exception ex)
                {
                    StringBuilder message = new StringBuilder();
                    message.AppendLine(ex.Message);
                    message.AppendLine().AppendLine();
                    message.AppendLine("Страница с анкетой организации на сайте недоступна,");
                    message.AppendLine("заполните настройку \"ИНН организации\" и повторите попытку загрузки.");
                    message.AppendLine();
                    throw new Exception(message.ToString(), ex);
                }

                if (setting.OnlyDownload && !setting.GetFileInfo) return;

                FormatHandler.HTMLReader reader = new FormatHandler.HTMLReader(html);
                HtmlNodeCollection nameNodes = reader._FindElements(reader.MainNode, new FormatHandler.HTMLReader.FilterPattern(x => x.Name == "span" && x.Attributes.Contains("class") && x.Attributes["class"].Value == "loc_name"));
                OrganizationName = Form_reformagkh.getText(nameNodes[0].InnerText);

                HtmlNode generalTab = reader.GetElementById("tab2-subtab1");
                OrganizationInfo.Tables.Add(parseTable(generalTab, "Общие сведения об организации", setting));

                HtmlNode licenseTab = reader.GetElementById("tab2-subtab2");
                OrganizationInfo.Tables.Add(parseTable(licenseTab, "Сведения о лицензии", setting));

                Table finTable = new Table() { Name = "Основные финансовые показатели" };
                HtmlNode finNode = null;
                if (g.breaking) Debugger.Break();
                // For the current year the financial indicators come from a separate page. Its URL
                // is built by swapping the "/profile/profile/" segment and appending a period id,
                // "90" or "22" when YearCompleteWork is 2015. For archive years they come from a
                // tab on the same page.
                if (setting.ArchiveYear == 0)
                {
                    string periodId = "90";
                    if (setting.YearCompleteWork == 2015) periodId = "22";
                    string finUrl = url_anketa.Replace("/profile/profile/", "/profile/get-financial-indicators/");
                    finUrl = finUrl + periodId + "/";
                    string finCacheName = "reformagkh_anketa_" + finUrl;
                    try
                    {
                        int retryCount = Request.RetryCount;
                        Request.RetryCount = 10;
                        string finHtml = Request.Text(finUrl, finCacheName, null, setting.UpdateCache, null);
                        Request.RetryCount = retryCount;
                        FormatHandler.HTMLReader finReader = new FormatHandler.HTMLReader(finHtml);
                        finNode = finReader.MainNode;
                    }
                    catch (Exception ex)
                    {
                        StringBuilder message = new StringBuilder();
                        message.AppendLine(ex.Message);
                        message.AppendLine().AppendLine();
                        message.AppendLine("Страница с основными финансовыми показателями анкеты организации на сайте недоступна,");
                        message.AppendLine();
                        throw new Exception(message.ToString(), ex);
                    }
                }
                else
                {
                    finNode = reader.GetElementById("tab2-subtab3");
                }

                // Every "col_list" table under the finance node is parsed from its parent node,
                // and all rows are merged into one table. With no match the finance table is still
                // added, empty.
                HtmlNodeCollection finTables = finNode.SelectNodes(".//table[@class='col_list']");
                if (finTables != null)
                foreach (HtmlNode tableNode in finTables)
                {
                    Table parsed = parseTable(tableNode.ParentNode, "Основные финансовые показатели", setting);
                    finTable.Rows.AddRange(parsed.Rows);
                }
                OrganizationInfo.Tables.Add(finTable);

                HtmlNode violationsTab = reader.GetElementById("tab2-subtab4");
                OrganizationInfo.Tables.Add(parseTable(violationsTab, "Нарушения", setting));
                reader.Dispose();
            }

            /// <summary>
            /// Turns one row of the house list into a TableContainer. The name is the first cell's
            /// text, and the ID is the first run of digits in the href of that cell's first link,
            /// so "abc/123/x" gives "123". Without digits the ID is empty.
            /// </summary>
            private TableContainer GetHouse(string html_tr, int housesLogCount, Setting_reformagkh setting, object syncObject)
            {
                TableContainer house = new TableContainer();
                int logNumber = ++houseLogNumber;

                FormatHandler.HTMLReader reader = new FormatHandler.HTMLReader(html_tr);
                HtmlNodeCollection cells = reader._Filter(reader.MainNode, new FormatHandler.HTMLReader.FilterPattern(x => x.Name == "td"));
                house.Name = Form_reformagkh.getText(cells[0].InnerText);
                HtmlNode link = reader._Filter(cells[0], new FormatHandler.HTMLReader.FilterPattern(x => x.Name == "a"))[0];
                string href = link.Attributes["href"].Value;
                house.ID = Regex.Match(href, "[^0-9]*(\\d*)[^0-9]*", RegexOptions.IgnoreCase).Groups[1].Value;

                // The management, finance and archive URLs are derived by replacing "view" in the
                // view URL. Replace changes every occurrence of "view".
                string url_view = Form_reformagkh.prepareUrl(url_main + href);
                string url_management = url_view.Replace("view", "management");
                string url_finance = url_view.Replace("view", "finance");
                string url_archive = url_view.Replace("view", "archive");

                if (setting.ArchiveYear == 0)
                {
                    lock (syncObject)
                    {
                        Logs.WriteLogInfo(string.Format(" ({0}/{1}) Загрузка МКД... [{2}] [{3}]", houseLogNumber, housesLogCount, house.Name, url_view));
                    }
                    GetHouse882(housesLogCount, setting, house, logNumber, url_view, url_management, url_finance);
                }
                else
                {
                    if (setting.OneThreadMode) Logs.WriteLogInfo(" Загрузка архивного списка...");
                    string cacheName = "reformagkh_view_" + url_archive;
                    string html = Request.Text(url_archive, cacheName, null, setting.UpdateCache, null);
                    string archiveHref = null;
                    FormatHandler.HTMLReader archiveReader = new FormatHandler.HTMLReader(html);
                    // Archive period links come from the first row of the "tab5" table. The loop
                    // starts at index 2, so the first two links are never considered. Matching
                    // follows the same year and "882" rule as FillStructure.
                    HtmlNode archiveTab = archiveReader.GetElementById("tab5");
                    HtmlNodeCollection rows = archiveReader._FindElements(archiveTab, new FormatHandler.HTMLReader.FilterPattern(x => x.Name == "tr"));
                    HtmlNode firstRow = rows[0];
                    HtmlNodeCollection links = archiveReader._FindElements(firstRow, new FormatHandler.HTMLReader.FilterPattern(x => x.Name == "a"));
                    for (int i = 2; i < links.Count; i++)
                    {
                        HtmlNode periodLink = links[i];
                        string periodText = Form_reformagkh.getText(periodLink.InnerText);
                        string yearText = Regex.Match(periodText, "\\d{4}").Value;
                        if (yearText != setting.ArchiveYear.ToString()) continue;

                        if (setting.Load882 && periodText.Contains("882"))
                        {
                            archiveHref = periodLink.Attributes["href"].Value;
                            break;
                        }
                        if (!setting.Load882 && !periodText.Contains("882"))
                        {
                            archiveHref = periodLink.Attributes["href"].Value;
                            break;
                        }
                    }

                    // With no matching period, the house comes back holding only its name and ID,
                    // and nothing is added to Archive_Houses.
                    if (archiveHref != null)
                    {
                        url_view = Form_reformagkh.prepareUrl(url_main + archiveHref);
                        url_management = url_view.Replace("view", "management");
                        url_finance = url_view.Replace("view", "finance");
                        lock (syncObject)
                        {
                            Logs.WriteLogInfo(string.Format(" ({0}/{1}) Загрузка МКД... [{2}] [{3}]", logNumber, housesLogCount, house.Name, url_view));
                        }
                        if (setting.Load882)
                        {
                            GetHouse882(housesLogCount, setting, house, logNumber, url_view, url_management, url_finance);
                        }
                        else
                        {
                            // CompareExchange creates the list only if it is still null, so
                            // workers racing here end up sharing one list. Adds to it are then
                            // made under a lock on that list.
                            if (Archive_Houses == null) Interlocked.CompareExchange(ref Archive_Houses, new List<Form_reformagkh.Reforma_v1.TableContainer>(), null);
                            Form_reformagkh.Reforma_v1.TableContainer archiveHouse = importForm.reforma_v1.GetHouseInfo(house.ID, house.Name, url_view, url_management, url_finance);
                            lock (Archive_Houses)
                            {
                                if (!setting.OnlyDownload) Archive_Houses.Add(archiveHouse);
                            }
                        }
                    }
                }
                return house;
            }

            /// <summary>
            /// Loads the view, management and finance pages in that order, each cached under its
            /// own prefix, and appends their tabs to house.Tables in a fixed order. The sixth
            /// subtab on each page is added only when it exists. The returned value is the last
            /// table built, which comes from the finance page.
            /// </summary>
            private static Table GetHouse882(int housesLogCount, Setting_reformagkh setting, TableContainer house, int houseLogNumber, string url_view, string url_management, string url_finance)
            {
                if (setting.OneThreadMode) Logs.WriteLogInfo("   Загрузка вкладки \"Паспорт\"...");
                string viewCacheName = "reformagkh_view_" + url_view;
                string viewHtml = Request.Text(url_view, viewCacheName, null, setting.UpdateCache, null);
                FormatHandler.HTMLReader viewReader = new FormatHandler.HTMLReader(viewHtml);

                Table table = new Table();
                table.Name = "Шапка";
                // Three nested filters narrow the page to the tr rows under "upper_text" inside
                // "house_info clearfix". Each row's first cell becomes the header and its second
                // cell the value, passed through getValue.
                HtmlNodeCollection headerNodes = viewReader._FindElements(viewReader.MainNode, new FormatHandler.HTMLReader.FilterPattern(x => x.Attributes["class"] != null && x.Attributes["class"].Value == "house_info clearfix"));
                headerNodes = viewReader._FindElements(headerNodes, new FormatHandler.HTMLReader.FilterPattern(x => x.Attributes["class"] != null && x.Attributes["class"].Value == "upper_text"));
                headerNodes = viewReader._FindElements(headerNodes, new FormatHandler.HTMLReader.FilterPattern(x => x.Name == "tr"));
                for (int i = 0; i < headerNodes.Count; i++)
                {
                    HtmlNodeCollection cells = viewReader._Filter(headerNodes[i], new FormatHandler.HTMLReader.FilterPattern(x => x.Name == "td"));
                    Row row = new Row();
                    row.Header = Form_reformagkh.getText(cells[0].InnerText);
                    row.Value = Form_reformagkh.getValue(cells[1].InnerText);
                    table.Rows.Add(row);
                }
                house.Tables.Add(table);

                // The remaining tabs are taken by element id and named in the order they are
                // added, so code that finds tables by name depends on these strings.
                table = parseTable(viewReader.GetElementById("tab1-subtab1"), "Общие сведения", setting);
                house.Tables.Add(table);
                table = parseTable(viewReader.GetElementById("tab1-subtab2"), "Конструктивные элементы дома", setting);
                house.Tables.Add(table);
                table = parseTable(viewReader.GetElementById("tab1-subtab3"), "Инженерные системы", setting);
                house.Tables.Add(table);
                table = parseTable(viewReader.GetElementById("tab1-subtab4"), "Лифты", setting);
                house.Tables.Add(table);
                table = parseTable(viewReader.GetElementById("tab1-subtab5"), "Приборы учета", setting);
                house.Tables.Add(table);
                HtmlNode emergencyTab = viewReader.GetElementById("tab1-subtab6");
                if (emergencyTab != null)
                {
                    table = parseTable(emergencyTab, "Признание аварийным", setting);
                    house.Tables.Add(table);
                }
                viewReader.Dispose();

                if (setting.OneThreadMode) Logs.WriteLogInfo("   Загрузка вкладки \"Управление\"...");
                string managementCacheName = "reformagkh_management_" + url_management;
                string managementHtml = Request.Text(url_management, managementCacheName, null, setting.UpdateCache, null);
                FormatHandler.HTMLReader managementReader = new FormatHandler.HTMLReader(managementHtml);
                if (g.breaking) Debugger.Break();
                table = parseTable(managementReader.GetElementById("tab1-subtab1"), "Управляющая организация", setting);
                house.Tables.Add(table);
                table = parseTable(managementReader.GetElementById("tab1-subtab2"), "Выполняемые работы (услуги)", setting);
                house.Tables.Add(table);
                table = parseTable(managementReader.GetElementById("tab1-subtab3"), "Упр. - Коммунальные услуги", setting);
                house.Tables.Add(table);
                table = parseTable(managementReader.GetElementById("tab1-subtab4"), "Общее имущество", setting);
                house.Tables.Add(table);
                table = parseTable(managementReader.GetElementById("tab1-subtab5"), "Сведения о капитальном ремонте", setting);
                house.Tables.Add(table);
                HtmlNode meetingsTab = managementReader.GetElementById("tab1-subtab6");
                if (meetingsTab != null)
                {
                    table = parseTable(meetingsTab, "Общие собрания", setting);
                    house.Tables.Add(table);
                }
                managementReader.Dispose();

                if (setting.OneThreadMode) Logs.WriteLogInfo("   Загрузка вкладки \"Финансы\"...");
                string financeCacheName = "reformagkh_finance_" + url_finance;
                string financeHtml = Request.Text(url_finance, financeCacheName, null, setting.UpdateCache, null);
                FormatHandler.HTMLReader financeReader = new FormatHandler.HTMLReader(financeHtml);
                table = parseTable(financeReader.GetElementById("tab1-subtab1"), "Общая информация", setting);
                house.Tables.Add(table);
                table = parseTable(financeReader.GetElementById("tab1-subtab2"), "Выполненные работы", setting);
                house.Tables.Add(table);
                table = parseTable(financeReader.GetElementById("tab1-subtab3"), "Претензии по качеству работ", setting);
                house.Tables.Add(table);
                table = parseTable(financeReader.GetElementById("tab1-subtab4"), "Фин. - Коммунальные услуги", setting);
                house.Tables.Add(table);
                table = parseTable(financeReader.GetElementById("tab1-subtab5"), "Объемы по коммунальным услугам", setting);
                house.Tables.Add(table);
                HtmlNode claimsTab = financeReader.GetElementById("tab1-subtab6");
                if (claimsTab != null)
                {
                    table = parseTable(claimsTab, "Претензионно-исковая работа", setting);
                    house.Tables.Add(table);
                }
                financeReader.Dispose();
                return table;
            }
        }
    }
}

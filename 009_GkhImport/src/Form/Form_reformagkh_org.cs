/*
 * Builds a spreadsheet of housing-management organizations scraped from the reformagkh.ru manager
 * listings. FillStructure loads the top-level district list and lets the user pick entries in a
 * dialog. It then walks each chosen district down through its sub-areas to organization tables,
 * fetching every page through Request.Text under a cache key. Each organization's contact details
 * come from running a separate Form_reformagkh import on its link, and rows are collected on
 * worker threads into OrganizationList under locks. FillDataBase then turns OrganizationList into
 * an Excel sheet, unless the settings ask only to download pages into the cache.
 */
namespace GkhImport.Form
{
    using GkhImport.FormGUI;
    using GkhImport.FormSetting;
    using GkhImport.ImportCore;
    using GkhImport.ImportCore.ExcelWriter;
    using GkhImport.ImportCore.FormatHandler;
    using HtmlAgilityPack;
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using FenveVik;

    internal class Form_reformagkh_org : ImportBase
    {
        public Form_reformagkh_org()
        {
            this.importFormStructure = new ImportFormStructure(this);
        }

        /// <summary>
        /// Writes one header row and then one row per collected organization, turning each cell
        /// into text with ToString, and hands the table to ExcelWriter. It returns early when
        /// OnlyDownload is set, because no rows are gathered in that mode.
        /// </summary>
        public override void FillDataBase(string dbPath, string dbClientLibPath = null, string dbCachePath = null)
        {
            this.SaveDataSet = false;
            Setting_reformagkh_org setting = this.importSetting as Setting_reformagkh_org;
            if (setting.OnlyDownload) return;
            ImportFormStructure structure = this.importFormStructure as ImportFormStructure;

            var excelWriter = new ExcelWriter(1);
            var excelTable = new ExcelTable();

            var headerRow = new ExcelTable.TR();
            // Each row built in ParseOrganizationList holds eleven values in this order: okrug,
            // rayon, region, an empty string, name, house count, area, postal address, email,
            // manager and phone.
            var columnsNames = new string[] { "Регион", "Район", "Муниципальное образование", "Округ", "Название", "Кол-во домов", "Общая площадь", "Почтовый адрес", "Электронный адрес почты", "ФИО руководителя", "Телефон", "Статус", "Ошибка" };
            foreach (var entry in columnsNames)
            {
                var cell = new ExcelTable.TD();
                cell.isHeader = true;
                cell.Value = entry;
                headerRow.Columns.Add(cell);
            }
            excelTable.Rows.Add(headerRow);

            for (int i = 0; i < structure.OrganizationList.Count; i++)
            {
                var item = structure.OrganizationList[i];
                var row = new ExcelTable.TR();
                for (int j = 0; j < item.Length; j++)
                {
                    var entry = new ExcelTable.TD();
                    entry.Value = item[j].ToString();
                    row.Columns.Add(entry);
                }
                excelTable.Rows.Add(row);
            }

            excelWriter.AddTable(excelTable);
            // The sheet format is set before WriteToExcel, and the columns are fitted after it,
            // once the cells hold data.
            excelWriter.SetSheetTextFormat();
            excelWriter.WriteToExcel();
            excelWriter.ColumnsAutoFit();
            excelWriter.ShowApp();
        }


        /// <summary>
        /// Holds the state of one import: OrganizationList for output rows, organizationIDs for
        /// organizations already handled, and organizationInfo caching contact fields by id, so an
        /// organization listed in several regions is fetched only once.
        /// </summary>
        private class ImportFormStructure : IImportStructure
        {
            public List<object[]> OrganizationList { get; set; }

            public ImportFormStructure(ImportBase importForm)
            {
                this.importForm = importForm;
                this.OrganizationList = new List<object[]>();
                organizationInfo = new Dictionary<int, object[]>();
                organizationIDs = new HashSet<int>();
                // Group 1 captures the first run of digits, so for "/mymanager?tid=123" it is
                // "123"; for a string with no digits it is empty.
                regexParseID = new Regex(@"[^0-9]*(\d*)[^0-9]*", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            }

            /// <summary>
            /// Only the output rows are cleared; the id set and the contact cache are kept.
            /// </summary>
            public void Dispose()
            {
                OrganizationList.Clear();
            }

            /// <summary>
            /// Prepended to the relative hrefs that parsePage returns.
            /// </summary>
            string url_main = @"https://www.reformagkh.ru";

            /// <summary>
            /// The address argument is replaced by the reset URL. The setting read here is used by
            /// every later parse method, so this must run first. Cancelling the dialog throws,
            /// which aborts the import.
            /// </summary>
            public void FillStructure(string address)
            {
                setting = this.importForm.importSetting as Setting_reformagkh_org;
                address = url_main + @"/mymanager?geo=reset"; // выводим весь список округов

                string cacheName = getCacheName(address);
                string text = Request.Text(address, cacheName, null, setting.UpdateCache);

                var list = parsePage(text);

                var chooseRegion = new GUI_reformagkh_org_chooseRegion();
                chooseRegion.SetData(list);
                if (chooseRegion.ShowDialog() != DialogResult.OK) throw new Exception("Операция отменена");

                list = chooseRegion.GetData();
                chooseRegion.Dispose();

                // The list is a flat run of triples (name, href, ItemType) in parsePage's layout,
                // so stepping by 3 visits each chosen district, with its href one slot after its
                // name.
                for (int i = 0; i < list.Count; i += 3)
                {
                    string okrug_name = (string)list[i];
                    string okrug_url = url_main + list[i + 1];
                    ParseOkrug(okrug_url, okrug_name);
                }
            }

            private void ParseOkrug(string url, string okrug_name)
            {
                Logs.WriteLogInfo("Обработка \"" + okrug_name + "\"...");
                string cacheName = getCacheName(url);
                string text = Request.Text(url, cacheName, null, setting.UpdateCache);

                // Only URLs without "tid=other" hold a sub-list. The "other" page is itself an
                // organization table.
                if (!url.Contains("tid=other"))
                {
                    var list = parsePage(text);

                    for (int i = 0; i < list.Count; i += 3)
                    {
                        string rayon_name = (string)list[i];
                        string rayon_url = (string)list[i + 1];
                        ItemType itemType = (ItemType)list[i + 2];

                        // Expandable entries lead to a further list of regions; other entries are
                        // organization tables, recorded with an empty region name.
                        if (itemType == ItemType.expand)
                        {
                            Logs.WriteLogInfo(" Обработка района \"" + rayon_name + "\"...");
                            ParseRegionList(okrug_name, rayon_name, rayon_url);
                        }
                        else
                        {
                            string new_url = url_main + rayon_url;
                            ParseOrganizationList(okrug_name, rayon_name, "", new_url);
                        }
                    }
                }
                else
                {
                    string rayon_name = "Прочие организации";
                    // The limit parameter asks for the whole table in one response. The same label
                    // fills okrug, rayon and region for these rows.
                    url += "&limit=1000000";
                    ParseOrganizationList(rayon_name, rayon_name, rayon_name, url);
                }
            }

            private void ParseRegionList(string okrug_name, string rayon_name, string rayon_url)
            {
                // The digits of the rayon href become the tid of the region-list URL; for example,
                // an href carrying 55 yields "/mymanager?tid=55".
                string urlID = regexParseID.Match(rayon_url).Groups[1].Value;
                string new_url = url_main + "/mymanager?tid=" + urlID;
                string cacheName = getCacheName(new_url);
                string text = Request.Text(new_url, cacheName, null, setting.UpdateCache);

                var list = parsePage(text);

                for (int i = 0; i < list.Count; i += 3)
                {
                    string region_name = (string)list[i];
                    string region_url = (string)list[i + 1];

                    // Region hrefs are relative and already carry a query string, which is why
                    // "&limit" is appended rather than "?limit".
                    string url = url_main + region_url + "&limit=10000";
                    ParseOrganizationList(okrug_name, rayon_name, region_name, url);
                }
            }

            /// <summary>
            /// Reads the first element whose class is exactly "grid", then its table rows, and
            /// handles each row on a ThreadQueue worker. Indexing with [0] throws if the page lacks
            /// any of these elements.
            /// </summary>
            private void ParseOrganizationList(string okrug_name, string rayon_name, string region_name, string region_url)
            {
                Logs.WriteLogInfo("  Обработка региона \"" + region_name + "\"...");
                string cacheName = getCacheName(region_url);
                string text = Request.Text(region_url, cacheName, null, setting.UpdateCache);

                var doc = new HTMLReader(text);
                HtmlNode main = doc._FindElements(doc.MainNode, (HtmlNode x) => x.Attributes.Contains("class") && x.Attributes["class"].Value == "grid")[0];
                HtmlNode table = doc._Filter(main, (HtmlNode x) => x.Name == "table")[0];
                HtmlNode tbody = doc._Filter(table, (HtmlNode x) => x.Name == "tbody")[0];
                HtmlNodeCollection tr_list = doc._Filter(tbody, (HtmlNode x) => x.Name == "tr");

                int houseCounter = 0;
                object houseCounter_locker = new object();
                
                // The setting is raised to 1 so that at least one worker runs. The worker count is
                // also capped by the row count: 5 rows with 8 threads configured gives 5.
                if (setting.ThreadsCount < 1) setting.ThreadsCount = 1;
                var threadcount = Math.Min(tr_list.Count, setting.ThreadsCount);
                var threads = new ThreadQueue(threadcount, tr_list.Count);
                threads.Start((int index) =>
                {
                    HtmlNode tr = tr_list[index];
                    var td_list = doc._Filter(tr, (HtmlNode x) => x.Name == "td");

                    string url = td_list[0].ChildNodes[0].Attributes["href"].Value;
                    string idStr = regexParseID.Match(url).Groups[1].Value;
                    // The id is the hash code of the digit string, not its numeric value. It is
                    // the key in both organizationIDs and organizationInfo.
                    int id = idStr.GetHashCode();
                    // This is a cache key, checked with Cache.Exists, not a URL that gets fetched.
                    string orgAddress = "reformagkh_anketa_" + @"https://www.reformagkh.ru/mymanager/profile/profile/" + idStr + @"/";
                    string orgName = Form_reformagkh.getText(td_list[0].InnerText);
                    bool orgIdExists; lock (organizationIDs) {orgIdExists = organizationIDs.Contains(id);}
                    // True when the organization was seen earlier in this run or its page is
                    // already in the cache.
                    bool cacheNameExists = orgIdExists || Cache.Exists(orgAddress);
                    // In download-only mode a cached organization is skipped. With
                    // DeleteDublicates, one already seen in this run is skipped, so each
                    // organization appears only once in the sheet.
                    if ((setting.OnlyDownload & cacheNameExists) || (setting.DeleteDublicates & orgIdExists))
                    {
                        lock (houseCounter_locker) Logs.WriteLogInfo("   (" + (++houseCounter) + "/" + tr_list.Count + ") Пропуск организации \"" + orgName + "\"...");
                        // Recording the id makes later rows treat this organization as handled.
                        if (!orgIdExists){lock (organizationIDs) {organizationIDs.Add(id);}}
                        return;
                    }
                    
                    lock (houseCounter_locker) Logs.WriteLogInfo("   (" + (++houseCounter) + "/" + tr_list.Count + ") Обработка организации \"" + orgName + "\"...");

                    object[] orgInfo = null;
                    // Contact fields fetched for an earlier row are reused without a new request.
                    lock (organizationInfo) {orgIdExists = organizationInfo.TryGetValue(id, out orgInfo);}
                    if (orgIdExists)
                    {
                        lock (organizationInfo) {orgInfo = organizationInfo[id];}
                    }
                    else
                    {
                        Form_reformagkh form;
                        // Creating the form and setting Logs.ConnectedImportForm happen under one
                        // lock shared by all workers, so that logging stays attached to this
                        // import.
                        lock (threads)
                        {
                            form = new Form_reformagkh();
                            Logs.ConnectedImportForm = this.importForm;
                        }
                        // Only the profile ("anketa") part is processed; file info, file data and
                        // the house list are turned off.
                        form.importSetting = new Setting_reformagkh
                        {
                            GetFileInfo = false,
                            GetFileData = false,
                            ProcessMKDList = false,
                            ProcessAnketa = true,
                            OnlyDownload = setting.OnlyDownload,
                            UpdateCache = setting.UpdateCache,
                            WriteOrganizationLog = false
                        };
                        form.FillStructure(url);
                        // In download-only mode FillStructure only fills the cache, and no fields
                        // are read.
                        if (!setting.OnlyDownload)
                        {
                            var structure = form.importFormStructure as Form_reformagkh.ReformaStructure;
                            var tables = structure.OrganizationInfo;
                            var CommonInformation = tables["Общие сведения об организации"];
                            // This order sets the last four columns of the row added below.
                            orgInfo = new object[] {
                            CommonInformation["Почтовый адрес"].Value,
                            CommonInformation["Адрес электронной почты (при наличии)"].Value,
                            CommonInformation["ФИО руководителя"].Value,
                            CommonInformation["Контактные телефоны"].Value
                        };
                            lock (organizationInfo)
                            {
                                organizationInfo.Add(id, orgInfo);
                            }
                        }
                        form.Dispose();
                    }

                    if (!setting.OnlyDownload)
                    {
                        // In the organization table, column 2 is the house count and column 3 is
                        // the area.
                        string area = Form_reformagkh.getText(td_list[3].InnerText);
                        string house_count = Form_reformagkh.getText(td_list[2].InnerText);

                        lock (OrganizationList)
                        {
                            OrganizationList.Add(
                            new object[] {
                            okrug_name,
                            rayon_name,
                            region_name,
                            "",
                            orgName,
                            house_count,
                            area,
                            orgInfo[0],
                            orgInfo[1],
                            orgInfo[2],
                            orgInfo[3]
                        });
                        }
                    }

                    // Added after processing, so later rows with the same id count as seen.
                    lock (organizationIDs) {organizationIDs.Add(id);}
                });
                // Join is called before returning, so the caller moves on to the next page only
                // after this call finishes.
                threads.Join();
            }

            /// <summary>
            /// Returns a flat list of triples (trimmed link text, href, ItemType) for each usable
            /// entry in the "col_list" blocks. Disabled entries are left out.
            /// </summary>
            private List<object> parsePage(string html)
            {
                List<object> result = new List<object>();

                HTMLReader doc = new HTMLReader(html);
                // The class values are compared as whole strings, and the trailing space in
                // "col_list " is part of the match.
                var divs = HTMLReader.FindElements(doc.MainNode, (HtmlNode x) => x.Attributes.Contains("class") && (x.Attributes["class"].Value == "col_list tree" || x.Attributes["class"].Value == "col_list "));
                foreach (HtmlNode div in divs)
                { 
                    HtmlNode tbody = doc._Filter(div, (HtmlNode x) => x.Name == "tbody")[0];
                    HtmlNodeCollection tr_list = doc._Filter(tbody, (HtmlNode x) => x.Name == "tr");
                    // Only rows 0, 3, 6 and so on are read, so the two rows after each entry are
                    // never looked at.
                    for (int i = 0; i < tr_list.Count; i += 3)
                    {
                        HtmlNode tr = tr_list[i];
                        HtmlNodeCollection td_list = doc._Filter(tr, (HtmlNode x) => x.Name == "td");
                        HtmlNode td = td_list.Count != 3 ? td_list[0] : td_list[1]; // если 3 колонки - первая пустая

                        ItemType itemType = ItemType.standard;
                        HtmlNodeCollection spans = doc._Filter(td, (HtmlNode x) => x.Name == "span");
                        // A first span with class "disable" marks an entry that is skipped.
                        if (spans.Count > 0) if (spans[0].Attributes.Contains("class")) if (spans[0].Attributes["class"].Value == "disable") itemType = ItemType.disable;

                        if (itemType != ItemType.disable)
                        {
                            // The expand check looks at the first cell even when the link is in
                            // the second, and needs exactly two i elements.
                            HtmlNodeCollection i_list = doc._Filter(td_list[0], (HtmlNode x) => x.Name == "i");
                            if (i_list.Count == 2) itemType = ItemType.expand;
                        }

                        if (itemType == ItemType.disable) continue; // данный регион/район не рассматриваем

                        HtmlNode a = doc._Filter(td, (HtmlNode x) => x.Name == "a")[0];

                        // These three Add calls must stay in this order, since every caller reads
                        // by offsets 0, 1 and 2.
                        result.Add(a.InnerText.Trim());
                        result.Add(a.Attributes["href"].Value);
                        result.Add(itemType);
                    }
                }

                return (result);
            }

            /// <summary>
            /// Shared by all workers and guarded by lock on the set itself.
            /// </summary>
            HashSet<int> organizationIDs;
            /// <summary>
            /// Contact fields by id: postal address, email, manager and phone.
            /// </summary>
            Dictionary<int, object[]> organizationInfo;

            Regex regexParseID;

            /// <summary>
            /// disable entries are skipped, expand entries lead to region lists, and standard
            /// entries lead straight to organization tables.
            /// </summary>
            private enum ItemType
            {
                disable = 0,
                expand = 1,
                standard = 2,
            }

            /// <summary>
            /// The prefix keeps this importer's cache entries apart from those written under other
            /// prefixes, such as "reformagkh_anketa_".
            /// </summary>
            private string getCacheName(string url)
            {
                return ("reformagkh_org_" + url);
            }

            /// <summary>
            /// Assigned in FillStructure; it is null until that runs.
            /// </summary>
            Setting_reformagkh_org setting;

            /// <summary>
            /// The owning import, whose importSetting supplies the settings and which the worker
            /// forms log to.
            /// </summary>
            ImportBase importForm;
        }
    }
}

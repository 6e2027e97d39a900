/*
 * Defines the in-memory model that scraped HTML pages are parsed into, and the helpers that build
 * part of it. A ReformaStructure keeps a list of per-house TableContainer objects plus one
 * container for the organization. Each container holds named Tables of Rows. A row's Value may be
 * a plain value or an InsideTable grid, SubRows may hold a nested Table, and DocFiles may collect
 * linked documents. parseInsideTable turns an HTML table node into an InsideTable by picking one
 * of three layouts. It builds data rows through parseInsideTableRow and passes linked files to
 * downloadFile, which does nothing unless the setting asks for file info.
 */
using GkhImport.FormSetting;
using GkhImport.ImportCore;
using GkhImport.ImportCore.FormatHandler;
using HtmlAgilityPack;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace GkhImport.Form
{
    public partial class Form_reformagkh : ImportBase
    {
        internal partial class ReformaStructure : IImportStructure
        {
            public List<TableContainer> Houses { get; set; }
            public TableContainer OrganizationInfo { get; set; }

            /// <summary>
            /// Starts with an empty house list and an empty organization container, so callers can
            /// add to both without null checks, and keeps a reference to the owning import form.
            /// </summary>
            public ReformaStructure(Form_reformagkh importForm)
            {
                Houses = new List<TableContainer>();
                OrganizationInfo = new TableContainer();
                this.importForm = importForm;
            }

            /// <summary>
            /// Only empties the collections: the objects stay usable and the import form reference
            /// is kept.
            /// </summary>
            public void Dispose()
            {
                Houses.Clear();
                OrganizationInfo.Tables.Clear();
            }

            #region PARSE HTML TABLE
            private object syncObject = new object();

            /// <summary>
            /// Picks a layout from the markup. If the first thead row has th cells, they become
            /// Headers and the body rows become data rows. Otherwise, if there are exactly two
            /// rows, the first gives the organization name and period and the second a nested
            /// table. In every other case, rows are read one by one by their class attribute.
            /// </summary>
            private static InsideTable parseInsideTable(HtmlNode table_node, GkhImport.FormSetting.Setting_reformagkh setting)
            {
                InsideTable result = new InsideTable();
                HtmlNodeCollection thead, tbody, trs, ths = null;
                thead = table_node.Filter(x => x.Name == "thead");
                tbody = table_node.Filter(x => x.Name == "tbody");
                // Rows come from the first tbody when there is one, otherwise straight from the
                // table node; the header-less branches below use this list.
                if (tbody.Count > 0)
                    trs = tbody[0].Filter(x => x.Name == "tr");
                else
                    trs = table_node.Filter(x => x.Name == "tr");
                HtmlNodeCollection trs_head = null;
                if (thead.Count > 0)
                {
                    trs_head = thead[0].Filter(x => x.Name == "tr");
                    if (trs_head.Count > 0)
                        ths = trs_head[0].Filter(x => x.Name == "th");
                }
                if (ths != null && ths.Count > 0)
                {
                    result.Headers = new string[ths.Count];
                    for (int i = 0; i < ths.Count; i++)
                        result.Headers[i] = getText(ths[i].InnerText);
                    // Without a tbody, each row maps directly to one data row sized to the header
                    // count.
                    if (tbody.Count == 0)
                    {
                        foreach (var tr in trs)
                            result.Rows.Add(parseInsideTableRow(tr, result.Headers.Length, null));
                    }
                    else
                    {
                        // Each tbody is scanned on its own. A body with one row is a plain data
                        // row. A body with two or more rows is read in pairs: the first row of a
                        // pair gives the cells and the second holds the expandable details.
                        foreach (var element in tbody)
                        {
                            trs = element.Filter(x => x.Name == "tr");
                            if (trs.Count == 1)
                            {
                                result.Rows.Add(parseInsideTableRow(trs[0], result.Headers.Length, null));
                            }
                            else if (trs.Count >= 2)
                            {
                                for (int i = 0; i < trs.Count; i += 2)
                                {
                                    // An odd trailing row has no partner and is dropped; with 5
                                    // rows, pairs (0,1) and (2,3) are read and row 4 is skipped.
                                    if (trs.Count > i + 1)
                                    {
                                        // The detail content is the first td, narrowed to its
                                        // first child div and then to a table inside that when
                                        // present, so parseRows gets the innermost container.
                                        var td = trs[i + 1].Filter(x => x.Name == "td")[0];
                                        var divs = td.Filter(x => x.Name == "div");
                                        if (divs.Count > 0)
                                            td = divs[0];
                                        divs = td.Filter(x => x.Name == "table");
                                        if (divs.Count > 0)
                                            td = divs[0];
                                        var row = parseInsideTableRow(trs[i], result.Headers.Length, null);
                                        // The last column of the data row is overwritten by a
                                        // Table built from the detail rows, so that column carries
                                        // the nested data instead of its own cell text.
                                        row[row.Length - 1] = new Table
                                        {
                                            Rows = parseRows(td, setting)
                                        };
                                        result.Rows.Add(row);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (trs != null && trs.Count == 2)
                {
                    // The first row holds left divs: the first gives the organization name, the
                    // second a text with up to two dd.mm.yyyy dates.
                    var divs = HTMLReader.FindElements(trs[0], x => x.Name == "div" && x.Id == "left");
                    result.OrganizationName = getText(divs[0].InnerText);
                    var date_head = divs[1].InnerText;
                    // The first match becomes StartDate and NextMatch gives EndDate, both parsed
                    // by Convert.ToDateTime under the current culture; with no match both stay
                    // null.
                    var date_num = Regex.Match(date_head, "([0-2]\\d|3[01])\\.(0\\d|1[012])\\.(\\d{4})");
                    if (date_num.Value.Length > 0)
                    {
                        result.StartDate = Convert.ToDateTime(date_num.Value);
                        date_num = date_num.NextMatch();
                        if (date_num.Value.Length > 0)
                            result.EndDate = Convert.ToDateTime(date_num.Value);
                    }
                    // The parent of the first div in the second row goes to parseTable, and the
                    // result is stored as the only cell of the only row, under one empty header.
                    var left_contents = HTMLReader.FindElements(trs[1], x => x.Name == "div");
                    if (left_contents.Count > 0)
                    {
                        Table table = parseTable(left_contents[0].ParentNode, null, setting);
                        result.Headers = new string[] { string.Empty };
                        result.Rows.Add(new object[] { table });
                    }
                }
                else
                {
                    // colspans keeps the width of each header cell and is passed along with every
                    // later data row.
                    int[] colspans = null;
                    for (int i = 0; i < trs.Count; i++)
                    {
                        HtmlNode tr = trs[i];
                        // A row with class parent carries the organization name and period, read
                        // the same way as in the two-row layout.
                        if (tr.Attributes["class"].Value == "parent")
                        {
                            var divs = HTMLReader.FindElements(tr, x => x.Name == "div" && x.Id == "left");
                            result.OrganizationName = getText(divs[0].InnerText);
                            var date_head = divs[1].InnerText;
                            var date_num = Regex.Match(date_head, "([0-2]\\d|3[01])\\.(0\\d|1[012])\\.(\\d{4})");
                            if (date_num.Value.Length > 0)
                            {
                                result.StartDate = Convert.ToDateTime(date_num.Value);
                                date_num = date_num.NextMatch();
                                if (date_num.Value.Length > 0)
                                    result.EndDate = Convert.ToDateTime(date_num.Value);
                            }
                        }
                        else if (tr.Attributes["class"].Value == "middle" ||
                                 tr.Attributes["class"].Value == "middle middleth")
                        {
                            if (result.Headers == null) //Первая строка - это заголовок
                            {
                                var tds = tr.Filter(x => x.Name == "th" || x.Name == "td");
                                // Header cells may be th or td, and a missing colspan counts as 1;
                                // header cells of widths 1, 2, 1 give colspans {1, 2, 1}.
                                colspans = new int[tds.Count];
                                result.Headers = new string[tds.Count];
                                for (int j = 0; j < tds.Count; j++)
                                {
                                    result.Headers[j] = getText(tds[j].InnerText);
                                    if (tds[j].Attributes.Contains("colspan"))
                                        colspans[j] = Convert.ToInt32(tds[j].Attributes["colspan"].Value);
                                    else
                                        colspans[j] = 1;
                                }
                            }
                            else
                            {
                                // Every middle row after the header becomes a data row sized to
                                // the header count.
                                var value = parseInsideTableRow(tr, result.Headers.Length, colspans);
                                result.Rows.Add(value);
                            }
                        }
                        else if (tr.Attributes["class"].Value == "collapsible")
                        {
                            // A collapsible row holds details for the data row just above it. The
                            // first non-text child of its first td decides the format, and the
                            // parsed result replaces the last column of the most recent row in
                            // Rows.
                            var info_el = tr.Filter(x => x.Name == "td")[0];
                            info_el = info_el.Filter(x => x.Name != "#text")[0];
                            if (info_el.Name == "div")
                            {
                                var table = parseTable(info_el, null, setting);
                                // An empty div table leaves the previous row unchanged.
                                if (table.Rows.Count > 0)
                                {
                                    var row = result.Rows[result.Rows.Count - 1];
                                    row[row.Length - 1] = table;
                                }
                            }
                            else if (info_el.Name == "table")
                            {
                                // A nested HTML table becomes an InsideTable whose headers come
                                // from the first row of its first tbody; data is read from the
                                // second row on.
                                var tbody2 = info_el.Filter(x => x.Name == "tbody");
                                var trs2 = tbody2[0].Filter(x => x.Name == "tr");
                                var table = new InsideTable();
                                var tds = HTMLReader.FindElements(trs2[0], x => x.Name == "td");
                                table.Headers = new string[tds.Count];
                                for (int j = 0; j < tds.Count; j++)
                                    table.Headers[j] = getText(tds[j].InnerText);
                                for (int j = 1; j < trs2.Count; j++)
                                {
                                    HtmlNode tr2 = trs2[j];
                                    var tds2 = tr2.Filter(x => x.Name == "td");
                                    if (tds2.Count != table.Headers.Length)
                                        continue; //Кол-во колонок не соответствует числу заголовков.

                                    // Rows get one slot more than the headers to hold a linked
                                    // file's URL; three headers give a four-slot row with index 3
                                    // for the link.
                                    var row = new object[table.Headers.Length + 1];
                                    for (int n = 0; n < tds2.Count; n++)
                                    {
                                        row[n] = getValue(tds2[n].InnerText);
                                        // When a cell has a link, its href is joined to url_main
                                        // and stored in the extra slot, and downloadFile is called
                                        // with the first column's value as the name. If several
                                        // cells link, the last one fills the slot.
                                        var as2 = tds2[n].Filter(x => x.Name == "a");
                                        if (as2.Count > 0)
                                        {
                                            var fileURL = as2[0].Attributes["href"].Value;
                                            fileURL = prepareUrl(url_main + fileURL);
                                            row[row.Length - 1] = fileURL;
                                            downloadFile((string)row[0], fileURL, setting);
                                        }
                                    }
                                    // " . " in the first column is collapsed to "." only after the
                                    // download call has already used the uncollapsed name.
                                    if (!DBData.IsEmpty(row[0])) row[0] = row[0].ToString().Replace(" . ", ".");
                                    table.Rows.Add(row);
                                }
                                // The table is attached to the last column of the previous data
                                // row, so a collapsible row must follow at least one middle data
                                // row.
                                var row0 = result.Rows[result.Rows.Count - 1];
                                row0[row0.Length - 1] = table;
                            }
                        }
                    }
                }
                return result;
            }

            /// <summary>
            /// Fills exactly cols_count slots from the row's td cells, copying each value into as
            /// many columns as its colspan. colspan is honoured only when the td count differs from
            /// cols_count, and it is cut to the columns still free. With cols_count 4 and cells A
            /// (colspan 2), B, C the result is A, A, B, C. Cells past the last column are dropped
            /// because the cut reaches zero, and unfilled slots stay null.
            /// </summary>
            private static object[] parseInsideTableRow(HtmlNode tr_node, int cols_count, int[] colspans = null)
            {
                object[] result = new object[cols_count];
                int column = 0;
                var tds = tr_node.Filter(x => x.Name == "td");

                foreach (var el in tds)
                {
                    var value = getValue(el.InnerText);
                    int colspan;
                    if (el.Attributes.Contains("colspan") && tds.Count!=cols_count)
                        colspan = int.Parse(el.Attributes["colspan"].Value);
                    else
                        colspan = 1;
                    if (colspan > cols_count - column)
                        colspan = cols_count - column;
                    for (int n = 0; n < colspan; n++)
                        result[column++] = value;
                }

                return result;
            }
            #endregion PARSE HTML TABLE

            #region DOCUMENTS
            /// <summary>
            /// Each li's first link becomes one entry named by the link text, with its href joined
            /// to url_main. When file info is off, the entries are null, so the list still has one
            /// entry per li.
            /// </summary>
            private static List<DocFile> getDocumentList(HtmlNode ol_item, GkhImport.FormSetting.Setting_reformagkh setting)
            {
                List<DocFile> result = new List<DocFile>();
                var lis = ol_item.Filter(x => x.Name == "li");
                HtmlNode link;
                string name;
                string context_url;
                DocFile data;
                foreach (HtmlNode li in lis)
                {
                    link = li.Filter(x => x.Name == "a")[0];
                    name = getText(link.InnerText);
                    context_url = prepareUrl(url_main + link.Attributes["href"].Value);
                    data = downloadFile(name, context_url, setting);
                    result.Add(data);
                }
                return result;
            }

            /// <summary>
            /// Returns null without any request when GetFileInfo is off. Otherwise it logs progress
            /// only in single-thread mode and passes the URL, a cache path derived from it, and the
            /// GetFileData and UpdateCache flags to Request.Content. The DocFile returned holds
            /// only the name and URL.
            /// </summary>
            private static DocFile downloadFile(string name, string url, GkhImport.FormSetting.Setting_reformagkh setting)
            {
                if (!setting.GetFileInfo)
                    return null;
                DocFile data = new DocFile();
                data.Name = name;
                data.URL = prepareUrl(url);
                if (setting.OneThreadMode)
                    Logs.WriteLogInfo("   -" + "Загрузка файла \"" + data.Name + "\"...");
                string localFilePath = getCacheFileName(data.URL);
                Request.Content(data.URL, localFilePath, null, setting.GetFileData, setting.UpdateCache);
                return data;
            }
            #endregion DOCUMENTS

            #region STRUCTURES
            /// <summary>
            /// A named group of tables; the string indexer returns the first table with exactly
            /// that name, or null when none matches.
            /// </summary>
            public class TableContainer
            {
                public string Name { get; set; }
                public string ID { get; set; }
                public List<Table> Tables { get; set; }

                public Table this[string tableName]
                {
                    get
                    {
                        for (int i = 0; i < Tables.Count; i++)
                            if (Tables[i].Name == tableName)
                                return Tables[i];
                        return null;
                    }
                }

                public TableContainer()
                {
                    Tables = new List<Table>();
                }
            }

            /// <summary>
            /// Unlike TableContainer, the string indexer throws when no row has the header, so
            /// callers looking up optional rows must catch the exception.
            /// </summary>
            public class Table
            {
                public string Name { get; set; }
                public List<Row> Rows { get; set; }
                public bool ContainInformation { get; set; }

                public Row this[string rowHeader]
                {
                    get
                    {
                        for (int i = 0; i < Rows.Count; i++)
                            if (Rows[i].Header == rowHeader)
                                return Rows[i];
                        throw new Exception(rowHeader + ": не найден");
                    }
                }

                public Table()
                {
                    Rows = new List<Row>();
                }

                /// <summary>
                /// An unnamed table shows its row count instead.
                /// </summary>
                public override string ToString()
                {
                    if (Name == null)
                        return "Строк: " + Rows.Count;
                    return Name;
                }
            }

            /// <summary>
            /// A labelled value: the InsideTable property exposes Value when it holds a grid, and
            /// SubRow reaches the nested SubRows table by header or index.
            /// </summary>
            public class Row
            {
                public string Header { get; set; }
                public object Value { get; set; }
                public Table SubRows { get; set; }
                public List<DocFile> DocFiles { get; set; }

                /// <summary>
                /// Both overloads throw when there are no sub-rows; this one also throws through
                /// the Table indexer for an unknown header, and the index form throws for an index
                /// out of range.
                /// </summary>
                public Row SubRow(string rowHeader)
                {
                    if (SubRows != null)
                        return SubRows[rowHeader];
                    else
                        throw new Exception();
                }

                public Row SubRow(int index)
                {
                    if (SubRows != null)
                        return SubRows.Rows[index];
                    else
                        throw new Exception();
                }

                public InsideTable InsideTable
                {
                    get
                    {
                        if (Value is InsideTable)
                            return (InsideTable)Value;
                        else
                            return null;
                    }
                }

                /// <summary>
                /// Creates the list only once, so repeated calls keep the files already added.
                /// </summary>
                public void InitializeDocFilesList()
                {
                    if (DocFiles == null)
                        DocFiles = new List<DocFile>();
                }

                public override string ToString()
                {
                    return Header;
                }
            }

            /// <summary>
            /// A grid of object rows under Headers, plus the organization name and optional period
            /// read from the page; the indexer takes the column first, then the row.
            /// </summary>
            public class InsideTable
            {
                public string OrganizationName { get; set; }
                public DateTime? StartDate { get; set; }
                public DateTime? EndDate { get; set; }
                public string[] Headers { get; set; }
                public List<object[]> Rows { get; set; }
                public object this[int column, int row]
                {
                    get
                    {
                        return Rows[row][column];
                    }
                }
                /// <summary>
                /// Returns the first row whose cell at headerIndex matches header by
                /// DBData.IsEquals, and throws when none does.
                /// </summary>
                public object[] GetRow(string header, int headerIndex)
                {
                    for (int i = 0; i < Rows.Count; i++)
                        if (DBData.IsEquals(Rows[i][headerIndex], header))
                            return Rows[i];
                    throw new Exception(header + ": не найден");
                }

                /// <summary>
                /// Finds the position of header among Headers and returns the cell of row at that
                /// position, so row must be laid out like this table's Headers.
                /// </summary>
                public object GetValueFromRow(object[] row, string header)
                {
                    for (int j = 0; j < Headers.Length; j++)
                    {
                        if (DBData.IsEquals(Headers[j], header))
                            return row[j];
                    }
                    throw new Exception(header + ": не найден");
                }

                public InsideTable()
                {
                    Rows = new List<object[]>();
                }
            }

            /// <summary>
            /// Name and URL of a linked document; the content itself is not kept here.
            /// </summary>
            public class DocFile
            {
                public string Name { get; set; }
                public string URL { get; set; }

                public override string ToString()
                {
                    return Name;
                }
            }
            #endregion STRUCTURES
        }
    }
}

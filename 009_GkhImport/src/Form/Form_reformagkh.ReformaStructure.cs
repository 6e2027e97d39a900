/*
 * Turns a scraped housing-data HTML page into a tree of Table and Row objects for import.
 * parseTable walks the div, h4 and table nodes that HTMLReader.Filter picks from a container. It
 * sends bare and "numbered" tables to parseRows, sends "grid" divs to parseInsideTable, and reads
 * status texts to set ContainInformation. parseRows walks the tr rows of one table and builds rows
 * with headers, values, document lists, sub-tables or InsideTable grids, calling itself for nested
 * tables. Both methods are static and share only the setting argument, which they pass down to
 * every nested call and download helper.
 */
using GkhImport.FormSetting;
using GkhImport.ImportCore;
using GkhImport.ImportCore.FormatHandler;
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GkhImport.Form
{
    public partial class Form_reformagkh
    {
        internal partial class ReformaStructure : IImportStructure, IDisposable
        {
            /// <summary>
            /// Фаил таблицы - Div
            /// Парсинг таблицы
            /// </summary>
            private static Table parseTable(HtmlNode divContainer_node, string tableName, Setting_reformagkh setting)
            {
                // The result is always a new Table named after tableName. ContainInformation is
                // overwritten by each status div or grid met, so the last such node decides its
                // final value.
                Table result_table = new Table() { Name = tableName };

                // фильтр
                HtmlNodeCollection firstLevelNodes = HTMLReader.Filter(divContainer_node,
                    x => x.Name == "div" || x.Name == "h4" || x.Name == "table");
                // каркас заполнения
                for (int index = 0; index < firstLevelNodes.Count; index++)
                {
                    // Each branch below may read the node just before this one, so an h4 heading
                    // and the block after it are handled together as a pair.
                    HtmlNode firstLevelNode = firstLevelNodes[index];

                    if (firstLevelNode.Name == "div")
                    {
                        // A div without a class holds either a short status text or nested
                        // content, such as the block describing the building type.
                        if (!firstLevelNode.Attributes.Contains("class"))
                        {
                            // AboutHouse_main_AboutHouse_detailsMainBlock - тип здания

                            // Нет данных,
                            // Не имеется,
                            // Не заполено,
                            // Не предоставляется,
                            // Не имеется
                            // Специальный счет на обеспечение проведения капитального ремонта общего имущества в многоквартирных домах не имеется
                            // Данные не предоставлены

                            string text = getText(firstLevelNode.InnerText);
                            if (text.Length < 1000)
                                text = getText(firstLevelNode.InnerText);

                            // For "Нет данных", "Не заполено" and "Не заполнено" the section is
                            // marked empty. "Не имеется" and "Не предоставляется" still count as
                            // information, because they are a real answer about the house.
                            switch (text)
                            {
                                case "Нет данных":
                                case "Не заполено":
                                case "Не заполнено":
                                    result_table.ContainInformation = false;
                                    break;
                                case "Не имеется":
                                case "Не предоставляется":
                                    result_table.ContainInformation = true;
                                    break;
                                default:
                                    result_table.ContainInformation = true;
                                    // Any other text means the div carries real content, so the
                                    // section is marked as holding information before its children
                                    // are read.
                                    HtmlNodeCollection innerDivs =
                                        HTMLReader.Filter(firstLevelNode, x => x.Name == "div");
                                    // With exactly one inner div, the same div is parsed again as
                                    // a container and its rows are merged flat into this table
                                    // under the same name.
                                    if (innerDivs.Count == 1)
                                    {
                                        Table innerTable = parseTable(firstLevelNode, tableName, setting);
                                        result_table.Rows.AddRange(innerTable.Rows);
                                    }

                                    HtmlNodeCollection tableNodes =
                                        HTMLReader.Filter(firstLevelNode, x => x.Name == "table");
                                    // A table is read directly only when the single-div recursion
                                    // above did not run, so the same content is not added twice;
                                    // only the first table found is used.
                                    if (innerDivs.Count != 1 && tableNodes.Count > 0)
                                        result_table.Rows.AddRange(parseRows(tableNodes[0], setting));
                                    break;
                            }
                        }
                        else
                        {
                            // A "numbered" div is expected to contain a table, and only the first
                            // table is read.
                            if (firstLevelNode.Attributes["class"].Value == "numbered")
                            {
                                HtmlNode table_node =
                                    HTMLReader.Filter(firstLevelNode, x => x.Name == "table")[0];
                                // формируем
                                if (index > 0 && firstLevelNodes[index - 1].Name == "h4")
                                {
                                    // An h4 directly before the numbered block becomes the header
                                    // of one grouping row, and the parsed rows hang beneath it as
                                    // SubRows. Without the h4, the rows are added flat.
                                    Row row = new Row();
                                    row.Header = getText(firstLevelNodes[index - 1].InnerText);
                                    row.SubRows = new Table() { Rows = parseRows(table_node, setting) };
                                    result_table.Rows.Add(row);
                                }
                                else
                                {
                                    result_table.Rows.AddRange(parseRows(table_node, setting));
                                }
                            }
                            else if (firstLevelNode.Attributes["class"].Value == "grid")
                            {
                                // A "grid" div holds a column-headed grid that parseInsideTable
                                // turns into an InsideTable value.
                                HtmlNodeCollection table_nodes =
                                    HTMLReader.Filter(firstLevelNode, x => x.Name == "table");

                                if (table_nodes.Count > 0)
                                {
                                    result_table.ContainInformation = true;

                                    HtmlNode table_node = table_nodes[0];

                                    Row row = new Row();
                                    InsideTable innerTable = parseInsideTable(table_node, setting);
                                    // The header comes from the preceding h4 when there is one.
                                    // Otherwise it falls back to the grid's first column header,
                                    // and it stays unset when Headers is null.
                                    if (index > 0 && firstLevelNodes[index - 1].Name == "h4")
                                        row.Header = getText(firstLevelNodes[index - 1].InnerText);
                                    else if (innerTable.Headers != null)
                                        row.Header = innerTable.Headers[0];
                                    row.Value = innerTable;

                                    result_table.Rows.Add(row);
                                }
                                else
                                {
                                    // A grid div with no table carries only a status message. The
                                    // trimmed text is passed through getText when it is shorter
                                    // than 1000 characters.
                                    string text = firstLevelNode.InnerText.Trim();
                                    if (text.Length < 1000)
                                        text = getText(firstLevelNode.InnerText);
                                    // "Данные не предоставлены" marks the section as empty. "Не
                                    // имеется" and the special capital-repair account sentence
                                    // count as an answer. Any other text leaves the flag as it
                                    // was.
                                    switch (text)
                                    {
                                        case "Данные не предоставлены":
                                            result_table.ContainInformation = false;
                                            break;
                                        case "Не имеется":
                                        case "Специальный счет на обеспечение проведения капитального ремонта общего имущества в многоквартирных домах не имеется":
                                            result_table.ContainInformation = true;
                                            break;
                                        default: break;
                                    }
                                }
                            }
                        }
                    }
                    else if (firstLevelNode.Name == "table")
                    {
                        // A table at the top level of the container is turned into rows and
                        // appended without a header.
                        List<Row> rows = parseRows(firstLevelNode, setting);
                        result_table.Rows.AddRange(rows);
                    }
                }

                // The caller gets only the rows collected from this container and from any nested
                // divs that were parsed recursively.
                return result_table;
            }

            /// <summary>
            /// Фаил таблицы - TR td Table
            /// парсинг ячеек таблицы
            /// </summary>
            private static List<Row> parseRows(HtmlNode table_node, Setting_reformagkh setting)
            {
                List<Row> result = new List<Row>();
                // When the table has no tbody, its tr rows are read from the table node itself.
                HtmlNode tbody_node = table_node;

                // Фильтр -  в tbody
                HtmlNodeCollection tbodys_nodes = HTMLReader.Filter(table_node, x => x.Name == "tbody");
                if (tbodys_nodes.Count > 0)
                    tbody_node = tbodys_nodes[0];

                // Фильтр -  в tbody
                HtmlNodeCollection notFiltered_trs = HTMLReader.Filter(tbody_node, x => x.Name == "tr");

                // строим каркас
                for (int index = 0; index < notFiltered_trs.Count; index++)
                {
                    // Rows with class "left" are two-row pairs: this row holds the header cell and
                    // the next row holds the value. Any other row is read on its own.
                    HtmlNode notFiltered_tr = notFiltered_trs[index];
                    HtmlNodeCollection first_tds =
                        HTMLReader.Filter(notFiltered_tr, x => x.Name == "td");

                    // уровня Header
                    if (notFiltered_tr.Attributes.Contains("class") &&
                        notFiltered_tr.Attributes["class"].Value == "left")
                    {
                        // таблица заканчивается строкой такого типа
                        //Хотите внести изменения в эти данные, чтобы исправить ошибку, или просто их обновить? Обратитесь в ОСС.

                        if (index == notFiltered_trs.Count - 1)
                            break;
                        // A "left" row in the last position has no value row after it, and the
                        // table ends with such a notice row, so the loop stops there. Otherwise
                        // the pre-increment consumes the value row so that the for-increment skips
                        // past it. For example, a header at index 4 takes row 5 here, and the loop
                        // goes on at 6.
                        notFiltered_tr = notFiltered_trs[++index];
                        // When the first cell of the value row has class "colspan", that row does
                        // not start a new entry. Instead, its first child table is attached as
                        // SubRows to the row added just before it.
                        HtmlNodeCollection second_tds =
                            HTMLReader.Filter(notFiltered_tr, x => x.Name == "td");

                        // Второй уровня Header
                        if (second_tds[0].Attributes.Contains("class") &&
                            second_tds[0].Attributes["class"].Value == "colspan")
                        {
                            // дочерние таблицы
                            HtmlNode subTable_node =
                                HTMLReader.Filter(second_tds[0], x => x.Name == "table")[0];


                            Row row = result[result.Count - 1];
                            row.SubRows = new Table() { Rows = parseRows(subTable_node, setting) };
                        }
                        else
                        {
                            // A regular pair becomes a new row whose header is the text of the
                            // first cell of the header row.
                            Row result_row = new Row();
                            result_row.Header = getText(first_tds[0].InnerText);

                            // Поиск модального окна
                            // модальное окно бывает в тех случаях когда доп строка отсутствует 
                            // и все данные уже записаны в 
                            // second_tds[1].InnerHtml
                            HtmlNodeCollection modalbody_nodes =
                                HTMLReader.FindElements(second_tds[1],
                                    x => x.Name == "div"
                                         && x.Attributes.Contains("class") &&
                                         x.Attributes["class"].Value == "modal");

                            // A div with class "modal" in the second cell means the data sits in a
                            // popup table instead of a plain value. Without it, an ol list in the
                            // first cell yields the linked documents; otherwise the second cell's
                            // text becomes the value. A missing list means there are no files, for
                            // example when the house has no internal heating system.
                            if (modalbody_nodes.Count == 0)
                            {
                                HtmlNodeCollection olList =
                                    HTMLReader.Filter(second_tds[0], x => x.Name == "ol");

                                // если список отсутствует то файлов нет
                                // В МКД нет внутридомовой системы отопления
                                if (olList.Count > 0)
                                {
                                    result_row.DocFiles =
                                        getDocumentList(olList[0], setting);
                                    result.Add(result_row);
                                }
                                else
                                {
                                    result_row.Value = getValue(second_tds[1].InnerText);
                                    result.Add(result_row);
                                }
                            }
                            else
                            {

                                // InsideTable
                                // содержит тблицу а также заголовки
                                HtmlNodeCollection modalbody_div_nodes =
                                    HTMLReader.Filter(modalbody_nodes[0],
                                        x => x.Name == "div"
                                             && x.Attributes["class"].Value == "modal_body");

                                // The modal_body div is expected to contain two tables. The first
                                // supplies the column headers and the second supplies the data
                                // rows.
                                modalbody_div_nodes =
                                    HTMLReader.FindElements(modalbody_div_nodes[0], x => x.Name == "table");

                                InsideTable insideTable = new InsideTable();
                                HtmlNodeCollection modalbody_div_table1_tds =
                                    HTMLReader.FindElements(modalbody_div_nodes[0], x => x.Name == "tr");
                                modalbody_div_table1_tds =
                                    HTMLReader.FindElements(modalbody_div_table1_tds[0], x => x.Name == "td");
                                // One header is taken per td of the first tr of the header table,
                                // so the header count fixes the row width checked below.
                                insideTable.Headers = new string[modalbody_div_table1_tds.Count];
                                for (int i = 0; i < modalbody_div_table1_tds.Count; i++)
                                    insideTable.Headers[i] = getText(modalbody_div_table1_tds[i].InnerText);

                                HtmlNodeCollection modalbody_div_table2_trs =
                                    HTMLReader.FindElements(modalbody_div_nodes[1], x => x.Name == "tr");

                                // строки таблицы
                                foreach (HtmlNode mstr in modalbody_div_table2_trs)
                                {
                                    // Data rows whose td count differs from the header count are
                                    // skipped, such as an unfilled total row.
                                    HtmlNodeCollection minside_tds =
                                        HTMLReader.Filter(mstr, x => x.Name == "td");

                                    // не заполненная данными строчка -  Итого при пропуске 
                                    if (minside_tds.Count != insideTable.Headers.Length)
                                        continue;

                                    // Each row array has one extra slot past the columns, reserved
                                    // for a link. With 3 headers the array has 4 slots, and slot 3
                                    // holds the URL or stays null.
                                    object[] cells = new object[insideTable.Headers.Length + 1];

                                    for (int j = 0; j < minside_tds.Count; j++)
                                    {
                                        cells[j] = getValue(minside_tds[j].InnerText);

                                        HtmlNodeCollection mminside_a =
                                            HTMLReader.Filter(minside_tds[j], x => x.Name == "a");

                                        // если есть ссылка на набор прочих файлов
                                        if (mminside_a.Count > 0)
                                        {
                                            // The first anchor's href is appended to url_main and
                                            // passed through prepareUrl. When several cells have
                                            // links, the last one processed wins the URL slot.
                                            string url = mminside_a[0].Attributes["href"].Value;
                                            url = prepareUrl(url_main + url);
                                            // последяя колонка считается Url ссылкой
                                            cells[cells.Length - 1] = url;
                                        }
                                    }

                                    // The first column is normalised by collapsing " . " into ".";
                                    // for example, "1 . 2" becomes "1.2".
                                    if (!DBData.IsEmpty(cells[0]))
                                        cells[0] = cells[0].ToString().Replace(" . ", ".");

                                    insideTable.Rows.Add(cells);
                                }

                                // The finished grid becomes the row's value, and the row is added
                                // even when every data row was skipped.
                                result_row.Value = insideTable;
                                result.Add(result_row);
                            }
                        }
                    }
                    else
                    {
                        // тип данных не указан, возможна таблица
                        if (first_tds[0].Attributes.Contains("class") &&
                            first_tds[0].Attributes["class"].Value == "colspan")
                        {
                            // A first cell with class "colspan" in a stand-alone row holds either
                            // nested tables or a div with a heading and a file list.
                            HtmlNodeCollection divs =
                                HTMLReader.Filter(first_tds[0], x => x.Name == "div");
                            if (divs.Count == 0)
                            {
                                // With exactly one nested table, the first span supplies the
                                // header and the table becomes SubRows. With more tables, the
                                // first two tr of the first table give the header and value, and
                                // the second table gives SubRows.
                                HtmlNodeCollection tables =
                                    HTMLReader.Filter(first_tds[0], x => x.Name == "table");
                                if (tables.Count == 1)
                                {
                                    HtmlNode span =
                                        HTMLReader.Filter(first_tds[0], x => x.Name == "span")[0];
                                    Row row = new Row();
                                    row.Header = getText(span.InnerText);
                                    row.SubRows = new Table() { Rows = parseRows(tables[0], setting) };
                                    result.Add(row);
                                }
                                else
                                {
                                    HtmlNodeCollection trs =
                                        HTMLReader.Filter(tables[0], x => x.Name == "tr");
                                    Row row = new Row();
                                    row.Header = getText(trs[0].InnerText);
                                    row.Value = getValue(trs[1].InnerText);
                                    row.SubRows = new Table() { Rows = parseRows(tables[1], setting) };
                                    result.Add(row);
                                }
                            }
                            else
                            {
                                // In the div form, the header is the first span of the first div.
                                // The row is added only when an ol list of documents follows;
                                // otherwise it is dropped.
                                HtmlNode headerSpan =
                                    HTMLReader.Filter(divs[0], x => x.Name == "span")[0];
                                Row row = new Row();
                                row.Header = getText(headerSpan.InnerText);

                                HtmlNodeCollection lists =
                                    HTMLReader.Filter(divs[0], x => x.Name == "ol");

                                if (lists.Count > 0)
                                {
                                    // Файл
                                    row.DocFiles = getDocumentList(lists[0], setting);
                                    result.Add(row);
                                }
                            }
                        }
                        else if (first_tds[0].Attributes.Contains("colspan") &&
                                 first_tds[0].Attributes["colspan"].Value == "2")
                        {
                            // A first cell spanning two columns carries a heading, either as
                            // nested tr rows or as a div wrapping a grid.
                            HtmlNodeCollection divs =
                                HTMLReader.Filter(first_tds[0], x => x.Name == "div");

                            if (divs.Count == 0)
                            {
                                // The header and value come from the first two tr nested inside
                                // this row. The next row is then consumed, so the loop skips it,
                                // and its first table becomes SubRows.
                                HtmlNodeCollection headerTrs =
                                    HTMLReader.FindElements(notFiltered_tr, x => x.Name == "tr");

                                notFiltered_tr = notFiltered_trs[++index];
                                HtmlNode valueTable =
                                    HTMLReader.FindElements(notFiltered_tr, x => x.Name == "table")[0];
                                Row row = new Row();
                                row.Header = getText(headerTrs[0].InnerText);
                                row.Value = getValue(headerTrs[1].InnerText);
                                row.SubRows = new Table() { Rows = parseRows(valueTable, setting) };
                                result.Add(row);
                            }
                            else
                            {
                                // In the div form, the grid is parsed by parseInsideTable, and its
                                // first column header doubles as the row header.
                                HtmlNode insideTable_node =
                                    HTMLReader.Filter(divs[0], x => x.Name == "table")[0];
                                InsideTable insideTable = parseInsideTable(insideTable_node, setting);
                                Row row = new Row();
                                row.Header = insideTable.Headers[0];
                                row.Value = insideTable;
                                result.Add(row);
                            }
                        }
                        else
                        {
                            // если таблица находится в tr
                            HtmlNodeCollection tbodys1 =
                                HTMLReader.FindElements(notFiltered_tr, x => x.Name == "tbody");

                            // When the row holds no tbody of its own, the whole table is read as
                            // one grid from its first tbody. Setting index to the row count ends
                            // the outer loop after this pass, so the other rows are not read a
                            // second time.
                            if (tbodys1.Count == 0)
                            {
                                tbodys1 = HTMLReader.Filter(table_node, x => x.Name == "tbody");
                                index = notFiltered_trs.Count;
                            }

                            // Without any tbody, the tr rows are read directly from the table
                            // node.
                            HtmlNode tbody = table_node;
                            if (tbodys1.Count > 0)
                                tbody = tbodys1[0];

                            HtmlNodeCollection trs = HTMLReader.Filter(tbody, x => x.Name == "tr");

                            // Header
                            Row row = new Row();
                            // The whole text of the first tr is the row header, and each of its td
                            // cells becomes a column header.
                            row.Header = getText(trs[0].InnerText);

                            // определяем что данные это таблица
                            InsideTable innerTable = new InsideTable();
                            HtmlNodeCollection headerTrs =
                                HTMLReader.FindElements(trs[0], x => x.Name == "td");
                            innerTable.Headers = new string[headerTrs.Count];
                            for (int i = 0; i < headerTrs.Count; i++)
                                innerTable.Headers[i] = getText(headerTrs[i].InnerText);

                            // строки таблицы
                            for (int i = 1; i < trs.Count; i++)
                            {
                                // Data rows start at the second tr, and as in the modal grid, rows
                                // whose cell count differs from the header count are skipped.
                                HtmlNodeCollection tds = HTMLReader.Filter(trs[i], x => x.Name == "td");

                                if (tds.Count != innerTable.Headers.Length)
                                    continue;

                                // The extra trailing slot holds the document link. An empty last
                                // slot therefore means no file was downloaded for that line.
                                object[] cells = new object[innerTable.Headers.Length + 1];

                                for (int j = 0; j < tds.Count; j++)
                                {
                                    cells[j] = getValue(tds[j].InnerText);

                                    HtmlNodeCollection a_nodes =
                                        HTMLReader.Filter(tds[j], x => x.Name == "a");

                                    // если есть ссылка на набор прочих файлов
                                    if (a_nodes.Count > 0)
                                    {
                                        string url = a_nodes[0].Attributes["href"].Value;
                                        url = prepareUrl(url_main + url);
                                        // последяя колонка считается Url ссылкой
                                        // поэтому если значение последней колонки пустое
                                        // то файл не был загружен
                                        cells[cells.Length - 1] = url;

                                        // Each linked cell also triggers a download, with the
                                        // first column passed as the name argument. The resulting
                                        // DocFile is added to the row, whose list is set up by
                                        // InitializeDocFilesList first.
                                        DocFile docFile = downloadFile((string)cells[0], url, setting);
                                        row.InitializeDocFilesList();
                                        row.DocFiles.Add(docFile);
                                    }
                                }

                                // The same " . " to "." normalisation as in the modal grid is
                                // applied to the first column.
                                if (!DBData.IsEmpty(cells[0]))
                                    cells[0] = cells[0].ToString().Replace(" . ", ".");

                                // Despite its name, the flag turns false as soon as any slot, link
                                // included, is non-empty. Only lines where every slot is empty are
                                // dropped.
                                bool last_cell_is_null = true;
                                for (int j = 0; j < cells.Length; j++)
                                    if (!DBData.IsEmpty(cells[j]))
                                    {
                                        last_cell_is_null = false;
                                        break;
                                    }

                                if (!last_cell_is_null)
                                    innerTable.Rows.Add(cells);
                            }

                            // The grid is stored as the row value and may have no data rows when
                            // every line was skipped or empty.
                            row.Value = innerTable;
                            result.Add(row);
                        }
                    }
                }

                // Rows come back in document order, with each nested table already attached to its
                // parent row as SubRows.
                return result;
            }
        }
    }
}

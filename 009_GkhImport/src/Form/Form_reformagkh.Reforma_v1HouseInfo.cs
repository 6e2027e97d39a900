/*
 * Builds one house's record as a TableContainer from three pages: passport, management and
 * finance. Each page is obtained through Request.Text under a cache name derived from its URL,
 * parsed with HTMLReader, and selected tbody fragments are turned into named Table objects by
 * getTable. Tables are appended in a fixed order: passport sections first, then the management
 * cards, then the finance tables. Most lookups take a fixed position in a node collection, so the
 * method relies on each page having the expected element layout and counts.
 */
namespace GkhImport.Form
{
    #region Using

    using System;

    using ImportCore;
    using ImportCore.FormatHandler;

    using HtmlAgilityPack;
    #endregion

    public partial class Form_reformagkh : ImportBase
    {
        #region Reforma_v1
        internal partial class Reforma_v1
        {
            /// <summary>
            /// Returns a container whose ID and Name are the given id and address, filled in the
            /// order the three regions below run; each url argument is used both as the request
            /// target and inside its cache name.
            /// </summary>
            public TableContainer GetHouseInfo(string id, string address, string url_view, string url_management, string url_finance)
            {
                TableContainer tcont = new TableContainer();
                tcont.ID = id;
                tcont.Name = address;

                // Progress messages are written only in OneThreadMode.
                if (setting.OneThreadMode) Logs.WriteLogInfo("   Загрузка вкладки \"Паспорт\"...");
                #region Вкладка 1
                {
                    // A per-tab prefix keeps cache names distinct even if two tabs were given the
                    // same URL string.
                    string cfile1 = $"reformagkh_view_{url_view}";
                    string resp1 = Request.Text(url_view, cfile1, null, setting.UpdateCache);
                    HTMLReader hr1 = new HTMLReader(resp1);

                    // The "tab1-subtab1" element is the search scope for both the
                    // general-information and the general-characteristics blocks.
                    HtmlNode d1 = hr1.GetElementById("tab1-subtab1");
                    {//Информация о доме
                        Table table1 = new Table();
                        table1.Name = "Общие сведения";

                        // Each div under d1 is a candidate block; only its first nested div, that
                        // div's first table and that table's first tbody are read.
                        HtmlNodeCollection div1 = hr1._FindElements(d1, new HTMLReader.FilterPattern(x => x.Name == "div"));
                        foreach (HtmlNode tx1u1 in div1)
                        {
                            HtmlNodeCollection hnc1 = hr1._Filter(tx1u1, new HTMLReader.FilterPattern(x => x.Name == "div"));
                            // Divs without a nested div or table are skipped, so unrelated layout
                            // divs add nothing.
                            if (hnc1.Count > 0)
                            {
                                HtmlNodeCollection tbls = hr1._Filter(hnc1[0], new HTMLReader.FilterPattern(x => x.Name == "table"));
                                if (tbls.Count > 0)
                                {
                                    HtmlNodeCollection tb1l1 = hr1._Filter(tbls[0], new HTMLReader.FilterPattern(x => x.Name == "tbody"));
                                    Table table1_1 = getTable(tb1l1[0].InnerHtml);
                                    // Files are processed per fragment before merging, so every
                                    // piece of the combined table passes through downloadFiles.
                                    downloadFiles(table1_1);
                                    table1.Merge(table1_1);
                                }
                            }
                        }
                        // Added only when at least one row was merged; otherwise the section is
                        // left out of the container.
                        if (table1.Rows.Count > 0) tcont.Tables.Add(table1);
                    }
                    {//Общая характерстика
                        // The table is matched by the exact class attribute value, so a class
                        // string with extra or reordered classes is not matched; the first match's
                        // first tbody is used.
                        HtmlNodeCollection tbl1_1 = hr1._FindElements(d1, new HTMLReader.FilterPattern(x => x.Name == "table" && x.Attributes.Contains("class") && x.Attributes["class"].Value == "col_list w475"));
                        tbl1_1 = hr1._FindElements(tbl1_1[0], new HTMLReader.FilterPattern(x => x.Name == "tbody"));
                        Table table1_1 = getTable(tbl1_1[0].InnerHtml);
                        table1_1.Name = "Общая характеристика";
                        tcont.Tables.Add(table1_1);

                        // The rating block holds several tables: the one at index 0 is the wear
                        // table, and the one at index 2 is the emergency-status table, while index
                        // 1 is not read.
                        tbl1_1 = hr1._FindElements(d1, new HTMLReader.FilterPattern(x => x.Name == "div" && x.Attributes.Contains("class") && x.Attributes["class"].Value == "rating_block fr w475"));
                        tbl1_1 = hr1._FindElements(tbl1_1[0], new HTMLReader.FilterPattern(x => x.Name == "table"));
                        HtmlNode tb1_1l1 = hr1._Filter(tbl1_1[0], new HTMLReader.FilterPattern(x => x.Name == "tbody"))[0];
                        table1_1 = getTable(tb1_1l1.InnerHtml);
                        table1_1.Name = "Степень износа";
                        tcont.Tables.Add(table1_1);

                        // With only one or two tables in the rating block the emergency table is
                        // not added, so the container then has one table fewer.
                        if (tbl1_1.Count > 2)
                        {
                            tb1_1l1 = hr1._Filter(tbl1_1[2], new HTMLReader.FilterPattern(x => x.Name == "tbody"))[0];
                            table1_1 = getTable(tb1_1l1.InnerHtml);
                            table1_1.Name = "Аварийный дом";
                            tcont.Tables.Add(table1_1);
                        }
                    }
                    {//Конструктивные элементы
                        HtmlNode d2 = hr1.GetElementById("tab1-subtab2");
                        // The five tbodies are mapped by position, 0 to 4, to facade, roof,
                        // basement, common areas and garbage chutes; fewer than five tbodies stops
                        // the method with an exception.
                        HtmlNodeCollection div2 = hr1._FindElements(d2, new HTMLReader.FilterPattern(x => x.Name == "tbody"));
                        Table table2 = getTable(div2[0].InnerHtml);
                        table2.Name = "Фасад";
                        tcont.Tables.Add(table2);
                        table2 = getTable(div2[1].InnerHtml);
                        table2.Name = "Кровля";
                        tcont.Tables.Add(table2);
                        table2 = getTable(div2[2].InnerHtml);
                        table2.Name = "Подвал";
                        tcont.Tables.Add(table2);
                        table2 = getTable(div2[3].InnerHtml);
                        table2.Name = "Помещения общего пользования";
                        tcont.Tables.Add(table2);
                        table2 = getTable(div2[4].InnerHtml);
                        table2.Name = "Мусоропроводы";
                        tcont.Tables.Add(table2);
                    }
                    {//Инженерные системы и сети
                        HtmlNode d3 = hr1.GetElementById("tab1-subtab3");
                        // Six tbodies are expected here, mapped by position 0 to 5 to heating, hot
                        // water, cold water, sewerage, electricity and gas.
                        HtmlNodeCollection div3 = hr1._FindElements(d3, new HTMLReader.FilterPattern(x => x.Name == "tbody"));
                        Table table3 = getTable(div3[0].InnerHtml);
                        table3.Name = "Система отопления";
                        tcont.Tables.Add(table3);
                        table3 = getTable(div3[1].InnerHtml);
                        table3.Name = "Система горячего водоснабжения";
                        tcont.Tables.Add(table3);
                        table3 = getTable(div3[2].InnerHtml);
                        table3.Name = "Система холодного водоснабжения";
                        tcont.Tables.Add(table3);
                        table3 = getTable(div3[3].InnerHtml);
                        table3.Name = "Система водоотведения (канализации)";
                        tcont.Tables.Add(table3);
                        table3 = getTable(div3[4].InnerHtml);
                        table3.Name = "Система электроснабжения";
                        tcont.Tables.Add(table3);
                        table3 = getTable(div3[5].InnerHtml);
                        table3.Name = "Система газоснабжения";
                        tcont.Tables.Add(table3);
                    }
                    {//Лифты, крылец, пандусов
                        HtmlNode d4 = hr1.GetElementById("tab1-subtab4");
                        HtmlNodeCollection div4 = hr1._FindElements(d4, new HTMLReader.FilterPattern(x => x.Name == "tbody"));
                        // Of the passport sections only this one checks for presence, so a house
                        // with no tbody in "tab1-subtab4" simply gets no lifts table.
                        if (div4.Count > 0)
                        {
                            Table table3 = getTable(div4[0].InnerHtml);
                            table3.Name = "Лифты";
                            tcont.Tables.Add(table3);
                        }
                    }
                }
                #endregion

                if (setting.OneThreadMode) Logs.WriteLogInfo("   Загрузка вкладки \"Управление\"...");
                #region Вкладка 2
                {
                    string cfile1 = $"reformagkh_management_{url_management}";
                    string resp1 = Request.Text(url_management, cfile1, null, setting.UpdateCache);
                    HTMLReader hr1 = new HTMLReader(resp1);
                    // Every tbody on the management page is collected in document order, and the
                    // two cards below are picked by index from that list.
                    HtmlNodeCollection tables = hr1._FindElements(hr1.MainNode, new HTMLReader.FilterPattern(x => x.Name == "tbody"));

                    // Index 4 is read before index 3, so the management-organisation card comes
                    // before the resource-supply card in the container.
                    Table table1 = getTable(tables[4].InnerHtml);
                    table1.Name = "Карточка договор с управляющей организацией";
                    tcont.Tables.Add(table1);

                    // This call passes the extra argument true to getTable, unlike every other
                    // call in this method.
                    table1 = getTable(tables[3].InnerHtml, true);
                    table1.Name = "Карточка договоров с РСО";
                    tcont.Tables.Add(table1);
                }
                #endregion

                if (setting.OneThreadMode) Logs.WriteLogInfo("   Загрузка вкладки \"Финансы\"...");
                #region Вкладка 3
                {
                    string cfile1 = $"reformagkh_finance_{url_finance}";
                    string resp1 = Request.Text(url_finance, cfile1, null, setting.UpdateCache);
                    HTMLReader hr1 = new HTMLReader(resp1);
                    HtmlNodeCollection tables = hr1._FindElements(hr1.MainNode, new HTMLReader.FilterPattern(x => x.Name == "tbody"));

                    {
                        // Finance tables are selected by a phrase in their text, not by position,
                        // so reordering the tbodies on the page does not change which one is
                        // chosen; the first tbody containing the phrase is used.
                        HtmlNodeCollection tableCol = hr1._Filter(tables, new HTMLReader.FilterPattern(x => x.InnerText.Contains("Доход от управления за отчетный период")));
                        Table table1 = getTable(tableCol[0].InnerHtml);
                        table1.Name = "Управление общим имуществом";
                        tcont.Tables.Add(table1);

                        // Selected by its own phrase, in the same way as the management-income
                        // table above.
                        tableCol = hr1._Filter(tables, new HTMLReader.FilterPattern(x => x.InnerText.Contains("Доход от поставки КУ за отчетный период")));
                        table1 = getTable(tableCol[0].InnerHtml);
                        table1.Name = "Коммунальные услуги";
                        tcont.Tables.Add(table1);
                    }
                }
                #endregion

                // The container is returned only after all three pages were processed; an
                // exception on any page means no partial result is returned.
                return tcont;
            }
        }
        #endregion
    }
}

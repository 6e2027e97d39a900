/*
 * Scrapes apartment-house (МКД) data from *.gkh-khv.ru sites and either maps it into the database
 * dataset or lays it out as Excel sheets. ImportFormStructure.FillStructure downloads the house
 * list and parses each house on a ThreadQueue. For each enabled tab it sends a request through one
 * of the GetHTML_* helpers and turns the HTML into Page and Table objects with a TableParser
 * chosen by tab title and, for finance tabs, by subdomain. FillDataBase then reads the filled
 * structure house by house, so it expects FillStructure to have run. In ToExcel mode
 * ExcelStructure takes over instead and keeps raw cells with their spans for ExcelWriter.
 */
using DBSetExtension;
using GkhImport.FormSetting;
using GkhImport.ImportCore;
using GkhImport.ImportCore.ExcelWriter;
using GkhImport.ImportCore.FormatHandler;
using FenveVik;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

/**
 * Парсинг сайтов *.gkh-khv.ru с одинаковым форматом
 * 
 * ---- Вкладки, сохраняемые в базу данных
 * [+] Общая информация по дому
 * [+] Содержание общего имущества МКД
 * [+] Текущий и капитальный ремонт
 * [+] Начисления и оплаты
 * [+] Финансовый результат
 */
namespace GkhImport.Form
{
    /// <summary>
    /// Import form for the gkh-khv sites; set, importSetting, importFormStructure, Save,
    /// CheckCancel and CancellationPending are not declared here and come from ImportBase.
    /// </summary>
    internal class Form_gkhkhv : ImportBase
    {
        // Работы, суммы которых относятся к ведомости "Благоустройство"
        private HashSet<string> blagoustroistvoWorks = new HashSet<string>()
        {
            "ремонт дворовой территории",
            "благоустройство придомовой территории и жилых зданий"
        };

        #region Вспомогательные

        /// <summary>
        /// Normalises scraped text. NBSP and the &amp;nbsp; entity become spaces, &amp;quot;
        /// becomes a double quote and every single quote is removed. A CRLF pair becomes one space,
        /// while a lone LF is left as it is. Every tab title and cell text passes through here, so
        /// the switch statements keyed on titles compare against normalised text.
        /// </summary>
        private static string parseText(string text)
        {
            // The first Trim runs before the replacements, so a leading or trailing NBSP or
            // "&nbsp;" survives it. The final Trim catches those after they are converted to
            // spaces.
            text = text.Trim();
            text = text.Replace('\u00A0', ' ');    // NBSP
            text = text.Replace("&nbsp;", " ");    // HTML Пробел
            text = text.Replace("&quot;", "\"");   // HTML двойные кавычки
            text = text.Replace("'", "");          // убрать все одинарные кавычки
            text = text.Replace("\r\n", " ");      // новая строка на пробел
            // Each of the next three replacements makes one pass over the text. Example: five
            // spaces become two after the four-space pass, are untouched by the three-space pass,
            // and end as one after the two-space pass.
            text = text.Replace("    ", " ");      // х4
            text = text.Replace("   ", " ");       // х3
            text = text.Replace("  ", " ");        // х2
            text = text.Trim();
            return text;
        }

        /// <summary>
        /// Scores value2 against value1 as (length of value1 − Levenshtein distance) / length of
        /// value1, so identical strings give 1.0 and a much longer value2 can push the score below
        /// zero. Example: "кровля" against "кровли" has distance 1, giving 5/6 ≈ 0.83. The division
        /// is in floating point, so an empty value1 yields NaN or negative infinity, not an
        /// exception, and neither passes a "&gt;= sensitivity" test.
        /// </summary>
        private double amurstm_lingvoSimilar(string value1, string value2, double sensitivity)
        {
            int dist = DBData.LevenshteinDistance(value1, value2);
            double similar = (double)(value1.Length - dist) / value1.Length;

            // Если расстояние ~Левенштейна~ больше 0, похожесть выше заданной чувствительности
            // и длины строк равны, то проверить нет ли расхождения в цифрах (английских), со
            // словами это пропускать, потому что частое досадное расхождение (До-, от-, на- и тд)
            // характерное казахскому языку
            if (dist > 0 && similar >= sensitivity && value1.Length == value2.Length)
            {
                // This scan runs only for equal-length strings that already pass the sensitivity.
                // The score drops to 0.0 only where both strings hold a digit at the same place
                // and the digits differ. Example: "дом 12" against "дом 13" gives 0.0, while a
                // letter that differs from a digit keeps the ratio.
                for (int i = 0; i < value1.Length; ++i)
                {
                    if (value1[i] != value2[i])
                    {
                        if (char.IsDigit(value1[i]) && char.IsDigit(value2[i]))
                            return 0.0d; // в случае расхождения цифр, считаем, что в одной строке
                                         // есть важная ошибка, поэтому нет смысла сравнивать
                                         // дальше, и строки точно не связаны.
                    }
                }
            }

            // Returns the same ratio as similar. Callers compare it with LingvoSensitivity
            // themselves, so sensitivity here only decides whether the digit scan runs.
            return (double)(value1.Length - dist) / value1.Length;
        }
        #endregion

        #region Вариабельные

        // Запрашивает HTML страницы с таблицей МКД
        private static string GetHTML_mainTable(string url, Setting_gkhkhv setting)
        {
            // Asks for the house list view with limit=0. reqUrl joins a fixed prefix, the page
            // URL, "?" and the form data into one string. Request.Text gets that string together
            // with the real URL, the post body and the UpdateCache flag.
            string postData = "limit=0&" +
               "filter=&street=&home=&oldlimit=0&oldstreet=&" +
               "view=lhomes&task=view&" +
               "option=com_auto&viewcache=0";
            const string name = "gkhkhv_maintable_";
            string reqUrl = name + url + "?" + postData;

            return Request.Text(url, reqUrl, postData, setting.UpdateCache);
        }

        // Запрашивает HTML страницы без таблицей с параметрами за определённый период
        private static string GetHTML_withoutDatePeriod(string url, Setting_gkhkhv setting)
        {
            // The only helper that passes a null post body. Its key is the "gkhkhv_table_" prefix
            // plus the URL. GetHTML_withDatePeriod shares the prefix but adds "?" and the form
            // data, so the two keys differ.
            const string name = "gkhkhv_table_";
            string reqUrl = name + url;

            return Request.Text(url, reqUrl, null, setting.UpdateCache);
        }

        // Запрашивает HTML страницы с таблицей с параметрами за определённый период
        private static string GetHTML_withDatePeriod(string url, DateTime date_begin, DateTime date_end, Setting_gkhkhv setting)
        {
            // Months are written with two digits and years with four. Example: 1 March 2015 to 31
            // December 2015 gives month1=03&year1=2015&month2=12&year2=2015. Days are never sent,
            // so a period can only be asked for in whole months.
            string postData = string.Format("limit=0&month1={0}&year1={1}&month2={2}&year2={3}&oldlimit=0&option=com_auto&viewcache=0",
                date_begin.Month.ToString("00"), date_begin.Year.ToString("0000"),
                date_end.Month.ToString("00"), date_end.Year.ToString("0000"));
            const string name = "gkhkhv_table_";
            string reqUrl = name + url + "?" + postData;

            return Request.Text(url, reqUrl, postData, setting.UpdateCache);
        }

        // Запрашивает HTML страницы с таблицей для определённого id
        private static string GetHTML_fromId(string url, string id, Setting_gkhkhv setting)
        {
            // The id goes into the homerefhead field, which has the same name as the report select
            // list. PageParser_finresult, TableParser_method4 and the Excel finance wrapper pass
            // one of that list's option values here.
            string postData = string.Format("limit=0&homerefhead={0}&oldlimit=0&view=homefr3&option=com_auto&viewcache=0",
                id);
            const string name = "gkhkhv_finreport_";
            string reqUrl = name + url + "?" + postData;

            return Request.Text(url, reqUrl, postData, setting.UpdateCache);
        }

        #endregion

        #region Базовый набор данных
        /// <summary>
        /// Starts with the database-side structure. ImportFormStructure.FillStructure replaces it
        /// with an ExcelStructure when ToExcel is set.
        /// </summary>
        public Form_gkhkhv()
        {
            importFormStructure = new ImportFormStructure(this);
        }

        // Получить тип вкладки по имени страницы
        private static PageType GetPageType(string pageName)
        {
            // Titles must match exactly. Any other title, even one that differs only in case, is
            // Unknown, and ParseHouse skips such a tab without sending a request. WithDatePeriod
            // tabs are sent month and year fields, WithoutDatePeriod tabs get a plain request, and
            // FinanceResult tabs go through the report list.
            switch (pageName)
            {
                case "Содержание общего имущества МКД":
                case "Текущий и капитальный ремонт":
                case "Начисления и оплаты":
                case "Прочие статьи затрат":
                case "Планы выполнения работ":
                case "Тарифы по содержанию и ремонту МКД":
                case "Снижение оплаты по содержанию и ремонту МКД":
                case "Снижение оплаты за коммунальные услуги":
                case "Факты выявления услуг ненадлежащего качества":
                case "Объемы потребления коммунальных ресурсов":
                    return PageType.WithDatePeriod;
                case "Финансовый результат":
                    return PageType.FinanceResult;
                case "Коммунальные тарифы":
                case "Договор управления и протоколы очередных общих собраний":
                case "Фотографии МКД":
                case "Общая информация по дому":
                    return PageType.WithoutDatePeriod;
            }
            return PageType.Unknown;
        }

        /// <summary>
        /// Maps dv-soyz reports into CUROGFINREPINCOME and CUROGFINREPWORK, one report table at a
        /// time. Before inserting, it loads the house's rows of that report year from both tables
        /// and deletes them, so importing a year again replaces that year. The income and works
        /// sections are taken by position, Tables[0] and Tables[1], so the section order on the
        /// site decides which is which.
        /// </summary>
        private void dataset_finresult_dvsoyz(ImportFormStructure.Page page, object MKD_ID)
        {
            foreach (var table in page.Tables)
            {
                var finRep = table.FinanceReport;

                DBRowCollection curogfinrepincome_set = set.GetRows("CUROGFINREPINCOME"
                    , "MKD_ID", MKD_ID
                    , "CUROGFINREPINCOME_YEARREPORT", table.DateBegin.Year);
                // The fetched rows join the set before they are marked deleted, so the deletion
                // belongs to the set that Save writes later. The same pattern repeats for the
                // works rows and in the other mappers.
                set.AddRows(curogfinrepincome_set);
                foreach (/*входящий*/ DBRow row in curogfinrepincome_set)
                    row.Delete();
                DBRowCollection curogfinrepwork_set = set.GetRows("CUROGFINREPWORK"
                    , "MKD_ID", MKD_ID
                    , "CUROGFINREPWORK_YEARREPORT", table.DateBegin.Year);
                set.AddRows(curogfinrepwork_set);
                foreach (/*входящий*/ DBRow row in curogfinrepwork_set)
                    row.Delete();

                ImportFormStructure.FinanceReportTable table_incomes = finRep.Tables[0];

                string section = "", subSection = "";
                // Column 0 carries the numbering. Dots are trimmed first. A value that is then not
                // an integer starts a new section and clears the subsection, an integer becomes
                // the subsection, and an empty cell keeps both from earlier rows. Example: "I.",
                // then "1.", then "" gives partitions "I", "I1", "I1".
                for (int i = 0; i < table_incomes.Rows.Count; ++i)
                {
                    var row = table_incomes.Rows[i];

                    string value_section = row[0];
                    if (!DBData.IsEmpty(value_section))
                    {
                        value_section = value_section.Trim('.');
                        bool isnumber = Int32.TryParse(value_section, out int value_subSection);
                        if (!isnumber)
                        {
                            section = value_section;
                            subSection = "";
                        }
                        else
                            subSection = value_section;
                    }

                    string value_section_subSection = section + subSection;
                    string value_name = row[1];
                    // A row named only "Оплачено, руб." takes the previous row's name as a prefix.
                    // Example: after "Содержание" it becomes "Содержание. Оплачено, руб.", so the
                    // paid line gets its own name entry.
                    if (value_name == "Оплачено, руб.")
                        value_name = string.Format("{0}. Оплачено, руб.", table_incomes.Rows[i - 1][1]);
                    // Если это длинные строки и/или заголовки, то вернуться
                    if (DBData.IsEmpty(value_name)
                        || value_name == "В том числе:")
                        continue;

                    // Подсвязать существующее и вставить новое, с общим фин. отчетом
                    DBRow set_name = set.GetRowOrNew("CUROGFINREPNAME"
                        , "CUROGFINREPNAME_PARTITION", value_section_subSection
                        , "CUROGFINREPNAME_NAME", value_name);
                    // Partition and name are written back so a newly created CUROGFINREPNAME row
                    // carries its key. Name rows are keyed only on these two columns, so all
                    // houses and years share them, while a new income row is added for every
                    // source row.
                    set_name["CUROGFINREPNAME_PARTITION"] = value_section_subSection;
                    set_name["CUROGFINREPNAME_NAME"] = value_name;
                    DBRow set_income = set.NewRow("CUROGFINREPINCOME");
                    set_income["CUROGFINREPNAME_ID"] = set_name["CUROGFINREPNAME_ID"];
                    set_income["CUROGFINREPINCOME_PERSON"] = row[2];
                    set_income["CUROGFINREPINCOME_SUBSID"] = row[3];
                    set_income["CUROGFINREPINCOME_TOTAL"] = row[4];
                    // DateEnd.Year equals DateBegin.Year here, because PageParser_finresult dates
                    // each report from 1 January to 31 December of one year.
                    set_income["CUROGFINREPINCOME_YEARREPORT"] = table.DateEnd.Year;
                    set_income["MKD_ID"] = MKD_ID;
                }

                // Выполнение работ
                table_incomes = finRep.Tables[1];

                // Resets the numbering state so the works section does not continue the last
                // income partition.
                section = ""; subSection = "";
                for (int i = 0; i < table_incomes.Rows.Count; ++i)
                {
                    var row = table_incomes.Rows[i];

                    string value_section = row[0];
                    if (!DBData.IsEmpty(value_section))
                    {
                        value_section = value_section.Trim('.');
                        bool isnumber = Int32.TryParse(value_section, out int value_subSection);
                        if (!isnumber)
                        {
                            section = value_section;
                            subSection = "";
                        }
                        else
                            subSection = value_section;
                    }

                    string value_section_subSection = section + subSection;
                    string value_name = row[1];
                    // In the works section an empty name is also replaced by the previous row's
                    // name plus ". Оплачено, руб.", so no works row is skipped for an empty name.
                    // Only "В том числе:" rows are skipped.
                    if (DBData.IsEmpty(value_name) || value_name == "Оплачено, руб.")
                        value_name = string.Format("{0}. Оплачено, руб.", table_incomes.Rows[i - 1][1]);
                    if (value_name == "В том числе:")
                        continue;

                    DBRow set_name = set.GetRowOrNew("CUROGFINREPNAME"
                        , "CUROGFINREPNAME_PARTITION", value_section_subSection
                        , "CUROGFINREPNAME_NAME", value_name);
                    set_name["CUROGFINREPNAME_PARTITION"] = value_section_subSection;
                    set_name["CUROGFINREPNAME_NAME"] = value_name;
                    // Works rows store columns 2 and 3 as unit and volume. Any further columns are
                    // not read.
                    DBRow set_work = set.NewRow("CUROGFINREPWORK");
                    set_work["CUROGFINREPNAME_ID"] = set_name["CUROGFINREPNAME_ID"];
                    set_work["CUROGFINREPWORK_UNIT"] = row[2];
                    set_work["CUROGFINREPWORK_VOLUME"] = row[3];
                    set_work["CUROGFINREPWORK_YEARREPORT"] = table.DateEnd.Year;
                    set_work["MKD_ID"] = MKD_ID;
                }
            }
        }

        /// <summary>
        /// Maps amurstm reports into the *AMURSTM tables. The sections are found by the titles
        /// "Доходы" and "Выполненные работы", which TableParser_finresult_amurstm assigns. A name
        /// row is matched by row number plus a fuzzy name score, then possibly redirected through a
        /// fixed id map, and the scraped number and name are then written onto the chosen row.
        /// </summary>
        private void dataset_finresult_amurstm(ImportFormStructure.Page page, object MKD_ID, Setting_gkhkhv setting)
        {
            foreach (var table in page.Tables)
            {
                var finRep = table.FinanceReport;

                // Очистить старую информацию фин. отчета
                DBRowCollection curogfrincomeamurstm_set = set.GetRows("CUROGFRINCOMAMURSTM"
                    , "MKD_ID", MKD_ID
                    , "CUROGFRINCOMAMURSTM_YEARREPORT", table.DateBegin.Year);
                // Same load-then-delete step as in the dv-soyz mapper, keyed by house and report
                // year, so old rows of the year are removed even when neither section is found
                // below.
                set.AddRows(curogfrincomeamurstm_set);
                foreach (/*входящий*/ DBRow row in curogfrincomeamurstm_set)
                    row.Delete();
                DBRowCollection curogfrworkamurstm_set = set.GetRows("CUROGFRWORKAMURSTM"
                    , "MKD_ID", MKD_ID
                    , "CUROGFRWORKAMURSTM_YEARREPORT", table.DateBegin.Year);
                set.AddRows(curogfrworkamurstm_set);
                foreach (/*входящий*/ DBRow row in curogfrworkamurstm_set)
                    row.Delete();

                // npp holds the last non-empty row number and is used for rows whose number cell
                // is empty. It is cleared before the income loop but not before the works loop, so
                // works rows before the first numbered one get the last income number.
                string npp = "";

                // [start]: Разбор доходов
                ImportFormStructure.FinanceReportTable table_income = finRep.Tables.Find((x) => x.Title == "Доходы");
                if (table_income != null)
                {
                    // Keys and values are CUROGFRINCOMNAMEAMURSTM_ID values written as strings.
                    // When the matched name row's id is a key, the row with the mapped id is used
                    // instead.
                    Dictionary<string, string> income_allowChanges = new Dictionary<string, string>()
                    {
                        { "14","3" },{ "19","8" },{ "26","9" },{ "57","32" },{ "59","15" },{ "72","18" },
                        { "74","25" },{ "79","15" },{ "116","15" },{ "138","8" },
                    };

                    npp = "";
                    for (int i = 0; i < table_income.Rows.Count; ++i)
                    {
                        var row = table_income.Rows[i];

                        string value_npp = row[0];
                        if (!DBData.IsEmpty(value_npp))
                        {
                            npp = value_npp;
                            // Appends a missing trailing dot. Example: "3" becomes "3." and "3."
                            // stays as it is, so both spellings reach the same stored NPP.
                            if (npp[npp.Length - 1] != '.')
                                npp += ".";
                        }

                        string value_name = row[1];
                        // Если это длинные строки и/или заголовки, то вернуться
                        if (DBData.IsEmpty(value_name) || value_name == "-")
                            continue;

                        // Получить строку в зависимости от похожести, либо новую строку
                        DBRow set_name = set.GetRowOrNew("CUROGFRINCOMNAMEAMURSTM", (x) =>
                        {
                            // A stored name row matches only when its NPP equals the current
                            // number and its name scores at least LingvoSensitivity against the
                            // scraped name. Example with sensitivity 0.8: a 16-character stored
                            // name that is one edit away scores 15/16 ≈ 0.94 and matches; a name
                            // with a different number never matches.
                            if (DBData.IsEquals(x["CUROGFRINCOMNAMEAMURSTM_NPP"], npp))
                            {
                                double similarity = amurstm_lingvoSimilar(x["CUROGFRINCOMNAMEAMURSTM_NAME"].ToString(), value_name, setting.LingvoSensitivity);
                                if (similarity >= setting.LingvoSensitivity)
                                    return true;
                            }
                            return false;
                        });
                        // Изменить строку на разрешённую альтернативу, если есть
                        string id = DBData.Concat(set_name["CUROGFRINCOMNAMEAMURSTM_ID"]);
                        // DBData.Concat turns the id into a string for the map lookup. On a hit,
                        // set_name is replaced by the row with the mapped id, and the scraped
                        // number and name below are written onto that row instead.
                        if (income_allowChanges.ContainsKey(id))
                        {
                            string newid = income_allowChanges[id];
                            set_name = set.GetRowOrNew("CUROGFRINCOMNAMEAMURSTM", "CUROGFRINCOMNAMEAMURSTM_ID", newid);
                        }
                        // Проверка на допустимое лингвистическое сходство,при условии, что в базе уже есть строка, но отличная
                        if (!DBData.IsEmpty(set_name["CUROGFRINCOMNAMEAMURSTM_NAME"]))
                        {
                            // This step only logs. If the row about to be reused already has a
                            // different name, a warning shows both names and the score in percent,
                            // rounded to one decimal: 0.9 prints as 90. The income warning is
                            // suppressed in multi-thread mode.
                            string properName = set_name["CUROGFRINCOMNAMEAMURSTM_NAME"].ToString();
                            if (!DBData.IsEquals(value_name, properName))
                            {
                                double similarity = amurstm_lingvoSimilar(value_name, properName, setting.LingvoSensitivity);
                                double similarityPercent = similarity * 100;
                                if (!setting.multiThreadMode)
                                    Logs.WriteWarning($"Сходство {Math.Round(similarityPercent, 1)}%: \"{properName}\" и \"{value_name}\"");
                            }
                        }
                        // Number and name are overwritten even after a fuzzy match, so the stored
                        // spelling follows the latest import.
                        set_name["CUROGFRINCOMNAMEAMURSTM_NPP"] = npp;
                        set_name["CUROGFRINCOMNAMEAMURSTM_NAME"] = value_name;
                        DBRow set_income = set.NewRow("CUROGFRINCOMAMURSTM");
                        set_income["CUROGFRINCOMNAMEAMURSTM_ID"] = set_name["CUROGFRINCOMNAMEAMURSTM_ID"];
                        // Columns 2–6 follow the seven fixed income headers: debt at the start,
                        // accrued, paid, collection percentage, debt at the end.
                        set_income["CUROGFRINCOMAMURSTM_DOLGBEGIN"] = row[2];
                        set_income["CUROGFRINCOMAMURSTM_NACHISL"] = row[3];
                        set_income["CUROGFRINCOMAMURSTM_OPLACH"] = row[4];
                        set_income["CUROGFRINCOMAMURSTM_SBORPRC"] = row[5];
                        set_income["CUROGFRINCOMAMURSTM_DOLGEND"] = row[6];
                        set_income["CUROGFRINCOMAMURSTM_YEARREPORT"] = table.DateEnd.Year;
                        set_income["MKD_ID"] = MKD_ID;
                    }
                }
                // [end]: Разбор доходов

                // [start]: Разбор работ
                table_income = finRep.Tables.Find((x) => x.Title == "Выполненные работы");
                if (table_income != null)
                {
                    // Works rows are redirected the same way, using CUROGFRWORKNAMEAMURSTM_ID
                    // values.
                    Dictionary<string, string> work_allowChanges = new Dictionary<string, string>()
                    {
                        { "43","16" },{ "53","40" },{ "54","25" },{ "55","32" },{ "86","16" },
                        { "110","25" },{ "114","32" },{ "121","32" },{ "165","16" },
                    };

                    // Number carry-over, fuzzy matching, id redirection and overwriting work as in
                    // the income loop, against the works name table.
                    for (int i = 0; i < table_income.Rows.Count; ++i)
                    {
                        var row = table_income.Rows[i];

                        string value_npp = row[0];
                        if (!DBData.IsEmpty(value_npp))
                        {
                            npp = value_npp;
                            if (npp[npp.Length - 1] != '.')
                                npp += ".";
                        }

                        string value_name = row[1];
                        // Если это длинные строки и/или заголовки, то вернуться
                        if (DBData.IsEmpty(value_name) || value_name == "-")
                            continue;

                        // Получить строку в зависимости от похожести, либо новую строку
                        DBRow set_name = set.GetRowOrNew("CUROGFRWORKNAMEAMURSTM", (x) =>
                        {
                            if (DBData.IsEquals(x["CUROGFRWORKNAMEAMURSTM_NPP"], npp))
                            {
                                double similarity = amurstm_lingvoSimilar(x["CUROGFRWORKNAMEAMURSTM_NAME"].ToString(), value_name, setting.LingvoSensitivity);
                                if (similarity >= setting.LingvoSensitivity)
                                    return true;
                            }
                            return false;
                        });
                        // Изменить строку на разрешённую альтернативу, если есть
                        string id = DBData.Concat(set_name["CUROGFRWORKNAMEAMURSTM_ID"]);
                        if (work_allowChanges.ContainsKey(id))
                        {
                            string newid = work_allowChanges[id];
                            set_name = set.GetRowOrNew("CUROGFRWORKNAMEAMURSTM", "CUROGFRWORKNAMEAMURSTM_ID", newid);
                        }
                        // Проверка на допустимое лингвистическое сходство, при условии, что в базе уже есть строка, но отличная
                        if (!DBData.IsEmpty(set_name["CUROGFRWORKNAMEAMURSTM_NAME"]))
                        {
                            string properName = set_name["CUROGFRWORKNAMEAMURSTM_NAME"].ToString();
                            if (!DBData.IsEquals(value_name, properName))
                            {
                                double similarity = amurstm_lingvoSimilar(value_name, properName, setting.LingvoSensitivity);
                                double similarityPercent = similarity * 100;
                                Logs.WriteWarning($"Сходство {Math.Round(similarityPercent, 1)}%: \"{properName}\" и \"{value_name}\"");
                            }
                        }
                        // Columns follow the four fixed works headers that
                        // TableParser_finresult_amurstm builds: number, name, unit and volume.
                        set_name["CUROGFRWORKNAMEAMURSTM_NPP"] = npp;
                        set_name["CUROGFRWORKNAMEAMURSTM_NAME"] = value_name;
                        DBRow set_work = set.NewRow("CUROGFRWORKAMURSTM");
                        set_work["CUROGFRWORKNAMEAMURSTM_ID"] = set_name["CUROGFRWORKNAMEAMURSTM_ID"];
                        set_work["CUROGFRWORKAMURSTM_UNIT"] = row[2];
                        set_work["CUROGFRWORKAMURSTM_VOLUME"] = row[3];
                        set_work["CUROGFRWORKAMURSTM_YEARREPORT"] = table.DateEnd.Year;
                        set_work["MKD_ID"] = MKD_ID;
                    }
                }
                // [end]: Разбор работ
            }
        }

        /// <summary>
        /// Maps gilproekt reports into the same CUROGFINREPINCOME and CUROGFINREPWORK tables as
        /// dv-soyz. Sections are found by their titles "ДОХОДЫ:" and "ВЫПОЛНЕНИЕ РАБОТ:". The name
        /// sits in column 0 and no partition is set, so name rows are matched by name alone.
        /// </summary>
        private void dataset_finresult_gilproekt(ImportFormStructure.Page page, object MKD_ID)
        {
            foreach (var table in page.Tables)
            {
                var finRep = table.FinanceReport;

                DBRowCollection curogfinrepincome_set = set.GetRows("CUROGFINREPINCOME"
                    , "MKD_ID", MKD_ID
                    , "CUROGFINREPINCOME_YEARREPORT", table.DateBegin.Year);
                set.AddRows(curogfinrepincome_set);
                foreach (/*входящий*/ DBRow row in curogfinrepincome_set)
                    row.Delete();
                DBRowCollection curogfinrepwork_set = set.GetRows("CUROGFINREPWORK"
                    , "MKD_ID", MKD_ID
                    , "CUROGFINREPWORK_YEARREPORT", table.DateBegin.Year);
                set.AddRows(curogfinrepwork_set);
                foreach (/*входящий*/ DBRow row in curogfinrepwork_set)
                    row.Delete();

                // [start]: Разбор доходов
                ImportFormStructure.FinanceReportTable table_income = finRep.Tables.Find((x) => x.Title == "ДОХОДЫ:");
                if (table_income != null)
                {
                    for (int i = 0; i < table_income.Rows.Count; ++i)
                    {
                        var row = table_income.Rows[i];
                        string value_name = row[0];
                        // As for dv-soyz, a bare "Оплачено, руб." row is renamed after the row
                        // above it, here read from column 0.
                        if (value_name == "Оплачено, руб.")
                            value_name = string.Format("{0}. Оплачено, руб.", table_income.Rows[i - 1][0]);
                        // Если это длинные строки и/или заголовки, то вернуться
                        if (DBData.IsEmpty(value_name) || value_name == "В том числе:")
                            continue;

                        // Only the name is the key, so an income item and a works item with the
                        // same text share one CUROGFINREPNAME row.
                        DBRow set_name = set.GetRowOrNew("CUROGFINREPNAME", "CUROGFINREPNAME_NAME", value_name);
                        set_name["CUROGFINREPNAME_NAME"] = value_name;
                        DBRow set_income = set.NewRow("CUROGFINREPINCOME");
                        set_income["CUROGFINREPNAME_ID"] = set_name["CUROGFINREPNAME_ID"];
                        set_income["CUROGFINREPINCOME_PERSON"] = row[1];
                        set_income["CUROGFINREPINCOME_SUBSID"] = row[2];
                        set_income["CUROGFINREPINCOME_TOTAL"] = row[3];
                        // The year comes from DateBegin, which PageParser_finresult sets to 1
                        // January of the report's year.
                        set_income["CUROGFINREPINCOME_YEARREPORT"] = table.DateBegin.Year;
                        set_income["MKD_ID"] = MKD_ID;
                    }
                }
                // [end]: Разбор доходов

                // [start]: Разбор работ
                table_income = finRep.Tables.Find((x) => x.Title == "ВЫПОЛНЕНИЕ РАБОТ:");
                if (table_income != null)
                {
                    for (int i = 0; i < table_income.Rows.Count; ++i)
                    {
                        var row = table_income.Rows[i];
                        string value_name = row[0];
                        if (value_name == "Оплачено, руб.")
                            value_name = string.Format("{0}. Оплачено, руб.", table_income.Rows[i - 1][0]);
                        // Если это длинные строки и/или заголовки, то вернуться
                        if (DBData.IsEmpty(value_name) || value_name == "В том числе:")
                            continue;

                        DBRow set_name = set.GetRowOrNew("CUROGFINREPNAME", "CUROGFINREPNAME_NAME", value_name);
                        set_name["CUROGFINREPNAME_NAME"] = value_name;
                        DBRow set_income = set.NewRow("CUROGFINREPWORK");
                        set_income["CUROGFINREPNAME_ID"] = set_name["CUROGFINREPNAME_ID"];
                        set_income["CUROGFINREPWORK_UNIT"] = row[1];
                        set_income["CUROGFINREPWORK_VOLUME"] = row[2];
                        set_income["CUROGFINREPWORK_YEARREPORT"] = table.DateBegin.Year;
                        set_income["MKD_ID"] = MKD_ID;
                    }
                }
                // [end]: Разбор работ
            }
        }
        private void dataset_tarifs_ukso(ImportFormStructure.Page page, object MKD_ID)
        {
            return;
        }

        /// <summary>
        /// Stores one total for a house under a named ledger item. The item is found or created in
        /// CUROGOBVEDOMOSTWORK by name. The house's CUROGOBVEDOMOST row is keyed by item and house
        /// only, and gets the amount as both accrued and paid with the overall setting dates.
        /// Without dates in the key, a later call for the same item and house overwrites the
        /// earlier sum.
        /// </summary>
        private void addVedomostSum(Setting_gkhkhv setting, ImportFormStructure.Page page, object MKD_ID, string summa, string vedomostWorkName)
        {
            DBRow curowedomostwork_row = set.GetRowOrNew("CUROGOBVEDOMOSTWORK"
                , "CUROGOBVEDOMOSTWORK_NAME", vedomostWorkName);
            curowedomostwork_row["CUROGOBVEDOMOSTWORK_NAME"] = vedomostWorkName;
            object curovedomostworkId = curowedomostwork_row["CUROGOBVEDOMOSTWORK_ID"];

            DBRow curoresedomost_row = set.GetRowOrNew("CUROGOBVEDOMOST"
                , "CUROGOBVEDOMOSTWORK_ID", curovedomostworkId
                , "MKD_ID", MKD_ID);
            curoresedomost_row["CUROGOBVEDOMOSTWORK_ID"] = curovedomostworkId;
            curoresedomost_row["CUROGOBVEDOMOST_SUMALLACCR"] = summa;
            curoresedomost_row["CUROGOBVEDOMOST_SUMPAID"] = summa;
            curoresedomost_row["CUROGOBVEDOMOST_STARTDATE"] = setting.DateBegin;
            curoresedomost_row["CUROGOBVEDOMOST_ENDDATE"] = setting.DateEnd;
            curoresedomost_row["MKD_ID"] = MKD_ID;
        }
        #endregion

        /// <summary>
        /// Three modes. OnlyDownload, which is checked first and wins over ToExcel, maps and saves
        /// nothing. Otherwise, without ToExcel the structure is mapped into the dataset and saved
        /// once. With ToExcel each tab becomes a worksheet.
        /// </summary>
        public override void FillDataBase(string dbPath, string dbClientLibPath = null, string dbCachePath = null)
        {
            var setting = importSetting as Setting_gkhkhv;
            if (setting.OnlyDownload)
            {
                // In this mode ParseHouse returns null houses and FillStructure does not add them
                // to Houses, so there is nothing to map or save.
                SaveDataSet = false;
            }
            else
                if (!setting.ToExcel)
            {
                base.FillDataBase(dbPath, dbClientLibPath, dbCachePath);

                // This cast holds because ImportFormStructure.FillStructure swaps in an
                // ExcelStructure only when ToExcel is set.
                ImportFormStructure structure = importFormStructure as ImportFormStructure;

                // Создание набора данных
                foreach (var house in structure.Houses)
                {
                    // Cancellation is checked once per house, before any of its rows are written.
                    CheckCancel();

                    // Info has the single row ParseHouse builds from the list table: street,
                    // house, wear, three areas, three flat counts, contract number and contract
                    // start. The address key joins street and house, e.g. "Лесная, 12".
                    string[] info = house.Info.Rows[0];
                    string houseAddress = info[0] + ", " + info[1];

                    // Подсвязать существующее и вставить новое, по адресу
                    DBRow home_row = set.GetRowOrNew("HOME", "HOME_ADDRESS", houseAddress);
                    // HOME is keyed on the address and MKD on HOME_ID, so a house seen again in a
                    // later run updates the same rows.
                    home_row["HOME_ADDRESS"] = houseAddress;

                    DBRow mkd_row = set.GetRowOrNew("MKD", "HOME_ID", home_row["HOME_ID"]);
                    mkd_row["HOME_ID"] = home_row["HOME_ID"];
                    object mkd_id = mkd_row["MKD_ID"];
                    // Wear and flat count from the list can be overwritten below by the values
                    // from "Общая информация по дому", which is handled later.
                    mkd_row["MKD_IZNOS"] = info[2];
                    mkd_row["MKD_SLIFETOTAL"] = info[3];
                    mkd_row["MKD_SLIFEPRIV"] = info[4];
                    mkd_row["MKD_SLIFEMUN"] = info[5];
                    mkd_row["MKD_NUMFLAT"] = info[6];
                    mkd_row["MKD_NUMFLATPRI"] = info[7];
                    mkd_row["MKD_NUMFLATMUN"] = info[8];

                    DBRow mkdmanagefirm_row = set.GetRowOrNew("MKDMANAGEFIRM", "MKD_ID", mkd_id);
                    mkdmanagefirm_row["MKD_ID"] = mkd_id;
                    mkdmanagefirm_row["MKDMANAGEFIRM_NUMDOC"] = info[9];  // Договор управления
                    string mkdmanagefirm_notice = "Номер договора управления: ";
                    // An empty contract number gives the notice "Номер договора управления: Нет".
                    mkdmanagefirm_notice += DBData.IsEmpty(info[9]) ? "Нет" : info[9];
                    mkdmanagefirm_row["MKDMANAGEFIRM_NOTICE"] = mkdmanagefirm_notice;
                    mkdmanagefirm_row["MKDMANAGEFIRM_DATEMANAGESTART"] = info[10];

                    ImportFormStructure.Page page;
                    ImportFormStructure.Table table;
                    string[] row;
                    // The landscaping works of both works pages add up to one sum for the house.
                    double blagoustroistvoSum = 0;

                    // Общее информация по дому
                    page = house["Общая информация по дому"];
                    if (page != null)
                    {
                        // Only the first table is read. TableParser_method4 returns one table of
                        // key/value rows, and an empty one when the site lists no report.
                        table = page.Tables[0];
                        if (table.Rows.Count != 0)
                        {
                            // FindRow returns a 100-slot array of nulls when a key is absent, so a
                            // missing field writes null instead of throwing.
                            mkd_row["MKD_AREANUMKAD"] = table.FindRow("Кадастровый номер", 0)[1];
                            object hometypename = table.FindRow("Серия и тип постройки", 0)[1];
                            if (!DBData.IsEmpty(hometypename))
                            {
                                DBRow hometype_row = set.GetRowOrNew("HOMETYPE", "HOMETYPE_NAME", hometypename);
                                hometype_row["HOMETYPE_NAME"] = hometypename;
                                mkd_row["HOMETYPE_ID"] = hometype_row["HOMETYPE_ID"];
                            }
                            string mkdYear = table.FindRow("Год постройки", 0)[1];
                            if (!DBData.IsEmpty(mkdYear))
                            {
                                // The construction year is the third dot-separated part of the
                                // value. Example: "01.01.1975" gives "1975".
                                mkdYear = mkdYear.Split('.')[2];
                                mkd_row["MKD_YEARCOMMIS"] = mkdYear;
                            }
                            mkd_row["MKD_FLOORHOME"] = table.FindRow("Этажность", 0)[1];
                            mkd_row["MKD_IZNOS"] = table.FindRow("Процент износа", 0)[1];
                            mkd_row["MKD_NUMFLAT"] = table.FindRow("Количество квартир", 0)[1];
                            mkd_row["MKD_SHOSTELLIF"] = table.FindRow("Площадь жилых помещений", 0)[1];
                            mkd_row["MKD_SUNLIFETOTAL"] = table.FindRow("Площадь нежилых помещений", 0)[1];
                            // Common areas are keyed on the house, one row per MKD.
                            DBRow mkdcommonareas_row = set.GetRowOrNew("MKDCOMMONAREAS", "MKD_ID", mkd_row["MKD_ID"]);
                            mkdcommonareas_row["MKD_ID"] = mkd_id;
                            mkdcommonareas_row["MKDCOMMONAREAS_STOTAL"] = table.FindRow("Площадь помещений, входящих в состав общего имущества", 0)[1];
                            mkd_row["MKD_AREAFACT"] = table.FindRow("Площадь земельного участка", 0)[1];
                            mkd_row["MKD_DESINGFEATURES"] = table.FindRow("Уровень благоустройства", 0)[1];
                        }
                    }

                    //Работы, выполняемые по содержанию и ремонту общего имущества в многоквартирном доме
                    page = house["Содержание общего имущества МКД"];
                    if (page != null)
                    {
                        // The type id is looked up by name in CUROGTYPE and must already exist.
                        object curotypeId = set.GetValue("CUROGTYPE", "CUROGTYPE_ID",
                            "CUROGTYPE_NAME", "по содержанию общего имущества МКД");
                        // Tables marked IsIncremented come from the yearly or monthly requests and
                        // are imported work by work with their own dates. The unmarked whole-range
                        // table only gives its title total and the landscaping works.
                        for (int tablenum = 0; tablenum < page.Tables.Count; ++tablenum)
                        {
                            table = page.Tables[tablenum];
                            if (table.IsIncremented)
                            {
                                for (int i = 0; i < table.Rows.Count; ++i)
                                {
                                    row = table.Rows[i];
                                    // Rows with fewer than two cells are headings with no sum.
                                    if (row.Length < 2)
                                        continue;
                                    string name = row[0];
                                    string sum = row[1];

                                    // Пропустить, потому что нет смысла из итог делать отчётность
                                    if (name.Contains("Итого по статье "))
                                        continue;

                                    // CUROGWORK is keyed by name. MKDCUROGWORK is keyed by house,
                                    // type, null category and work, without dates, so every yearly
                                    // or monthly table writes to the same row for a given work,
                                    // and the last table read sets the sum and dates.
                                    DBRow curowork_row = set.GetRowOrNew("CUROGWORK", "CUROGWORK_NAME", name);
                                    curowork_row["CUROGWORK_NAME"] = name;
                                    object curoworkId = curowork_row["CUROGWORK_ID"];
                                    DBRow mkdcurowork_row = set.GetRowOrNew("MKDCUROGWORK"
                                        , "MKD_ID", mkd_row["MKD_ID"]
                                        , "CUROGTYPE_ID", curotypeId
                                        , "CUROGCATEGORY_ID", DBNull.Value  // Для работ типа ui по содержанию, а не ремонту, кат. всегда неизвестна
                                        , "CUROGWORK_ID", curoworkId);
                                    mkdcurowork_row["MKD_ID"] = mkd_row["MKD_ID"];
                                    mkdcurowork_row["CUROGTYPE_ID"] = curotypeId;
                                    mkdcurowork_row["CUROGCATEGORY_ID"] = DBNull.Value; // Для работ типа ui по содержанию, а не ремонту, кат. всегда неизвестна
                                    mkdcurowork_row["CUROGWORK_ID"] = curoworkId;
                                    mkdcurowork_row["MKDCUROGWORK_TOTALSUM"] = sum;
                                    mkdcurowork_row["MKDCUROGWORK_STARTDATE"] = table.DateBegin;
                                    mkdcurowork_row["MKDCUROGWORK_ENDDATE"] = table.DateEnd;
                                }
                            }
                            else
                            {
                                // The total is cut from the table title: the text after "на сумму
                                // " up to the last comma, since .+ is greedy. Example: "Работы на
                                // сумму 1500 руб., в том числе" gives "1500 руб.". With no match
                                // the result is "" and nothing is stored.
                                string summa = System.Text.RegularExpressions.Regex
                                    .Match(table.Title, @"на сумму (.+),").Groups[1].Value;
                                if (summa != "")
                                    addVedomostSum(setting, page, mkd_id, summa, page.Title);

                                for (int i = 0; i < table.Rows.Count; ++i)
                                {
                                    row = table.Rows[i];
                                    if (row.Length < 2)
                                        continue;
                                    string name = row[0];
                                    string sum = row[1];

                                    // Names are lower-cased before the lookup because
                                    // blagoustroistvoWorks holds lower-case entries. The CUROGWORK
                                    // row is then keyed by the lower-cased name.
                                    if (name != null) name = name.ToLower();
                                    if (blagoustroistvoWorks.Contains(name))
                                    {
                                        DBRow curowork_row = set.GetRowOrNew("CUROGWORK", "CUROGWORK_NAME", name);
                                        curowork_row["CUROGWORK_NAME"] = name;
                                        // The running total for the house grows across both works
                                        // tabs, and each hit rewrites the "Благоустройство" ledger
                                        // sum through addVedomostSum. Example: 1000 on this tab
                                        // and 500 on the repair tab leave 1500 stored.
                                        blagoustroistvoSum += DBData.Addition(sum);
                                        addVedomostSum(setting, page, mkd_id, blagoustroistvoSum.ToString(), "Благоустройство");
                                    }
                                }
                            }
                        }
                    }

                    //Перечень работ и/или услуг по содержанию и ремонту общего имущества в многоквартирном доме
                    //Текущий и капитальный ремонт
                    page = house["Текущий и капитальный ремонт"];
                    if (page != null)
                    {
                        object curotypeId = set.GetValue("CUROGTYPE", "CUROGTYPE_ID",
                            "CUROGTYPE_NAME", "по текущему и капитальному ремонту");
                        // curocategory_row carries across rows and tables: a one-cell row sets the
                        // category for the two-cell rows after it. A two-cell work row therefore
                        // needs a category row somewhere before it.
                        DBRow curocategory_row = null;
                        for (int tablenum = 0; tablenum < page.Tables.Count; ++tablenum)
                        {
                            table = page.Tables[tablenum];
                            if (table.IsIncremented)
                            {
                                if (table.IsIncremented)
                                {
                                    for (int i = 0; i < table.Rows.Count; ++i)
                                    {
                                        row = table.Rows[i];
                                        // Total rows "Итого по статье ..." are dropped before the
                                        // category and work checks.
                                        if (row.Length == 2 && row[0].Contains("Итого по статье "))
                                            continue;
                                        // Только категория без сумм
                                        if (row.Length == 1)
                                        {
                                            // Categories are keyed by name, so the same heading on
                                            // different houses shares one CUROGCATEGORY row.
                                            curocategory_row = set.GetRowOrNew("CUROGCATEGORY", "CUROGCATEGORY_NAME", row[0]);
                                            curocategory_row["CUROGCATEGORY_NAME"] = row[0];
                                        }
                                        // Сумма работы с вики-названием
                                        if (row.Length == 2)
                                        {
                                            string name = row[0];
                                            string sum = row[1];
                                            DBRow curowork_row = set.GetRowOrNew("CUROGWORK", "CUROGWORK_NAME", name);
                                            curowork_row["CUROGWORK_NAME"] = name;
                                            object curocategoryId = curocategory_row["CUROGCATEGORY_ID"];
                                            object curoworkId = curowork_row["CUROGWORK_ID"];
                                            // The key includes the category, so the same work
                                            // listed under two categories gets two rows. Dates are
                                            // still not part of the key.
                                            DBRow mkdcurowork_row = set.GetRowOrNew("MKDCUROGWORK", "MKD_ID", mkd_id,
                                                "CUROGTYPE_ID", curotypeId, "CUROGCATEGORY_ID", curocategoryId, "CUROGWORK_ID", curoworkId);
                                            mkdcurowork_row["MKD_ID"] = mkd_id;
                                            mkdcurowork_row["CUROGTYPE_ID"] = curotypeId;
                                            mkdcurowork_row["CUROGCATEGORY_ID"] = curocategoryId;
                                            mkdcurowork_row["CUROGWORK_ID"] = curoworkId;
                                            mkdcurowork_row["MKDCUROGWORK_TOTALSUM"] = sum;
                                            mkdcurowork_row["MKDCUROGWORK_STARTDATE"] = table.DateBegin;
                                            mkdcurowork_row["MKDCUROGWORK_ENDDATE"] = table.DateEnd;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Same title total and landscaping handling as on the maintenance
                                // tab, adding to the same per-house blagoustroistvoSum.
                                string summa = System.Text.RegularExpressions.Regex
                                    .Match(table.Title, @"на сумму (.+),").Groups[1].Value;
                                if (summa != "")
                                    addVedomostSum(setting, page, mkd_id, summa, page.Title);

                                for (int i = 0; i < table.Rows.Count; ++i)
                                {
                                    row = table.Rows[i];
                                    if (row.Length < 2)
                                        continue;
                                    string name = row[0];
                                    string sum = row[1];
                                    if (name != null) name = name.ToLower();
                                    if (blagoustroistvoWorks.Contains(name))
                                    {
                                        DBRow curowork_row = set.GetRowOrNew("CUROGWORK", "CUROGWORK_NAME", name);
                                        curowork_row["CUROGWORK_NAME"] = name;
                                        blagoustroistvoSum += DBData.Addition(sum);
                                        addVedomostSum(setting, page, mkd_id, blagoustroistvoSum.ToString(), "Благоустройство");
                                    }
                                }
                            }
                        }
                    }

                    // До этого места добавляется в CUROGOBVEDOMOSTWORK там где встречается на странице: "Благоустройство дворовой территории:"

                    //Начисления и оплаты
                    page = house["Начисления и оплаты"];
                    if (page != null)
                    {
                        // Every table of this tab, both the whole-range one and each yearly or
                        // monthly one, is written separately. Unlike addVedomostSum, this ledger
                        // key includes the start and end dates.
                        for (int tablenum = 0; tablenum < page.Tables.Count; ++tablenum)
                        {
                            table = page.Tables[tablenum];
                            for (int i = 0; i < table.Rows.Count; ++i)
                            {
                                row = table.Rows[i];
                                // Columns 6 and 7 hold the accrued and paid amounts. Shorter
                                // rows are headings, not ledger entries.
                                if (row.Length < 8)
                                    continue;
                                // Column 0 names the ledger item. Items are shared by name with
                                // the ones addVedomostSum creates, so a row named like a works tab
                                // title reuses that item.
                                string name = row[0];
                                string sumaccr = row[6];
                                string sumpaid = row[7];
                                DBRow curovedomostwork_row = set.GetRowOrNew("CUROGOBVEDOMOSTWORK", "CUROGOBVEDOMOSTWORK_NAME", name);
                                curovedomostwork_row["CUROGOBVEDOMOSTWORK_NAME"] = name;
                                object curovedomostworkId = curovedomostwork_row["CUROGOBVEDOMOSTWORK_ID"];
                                // Matching on item, both dates and house means a rerun over the
                                // same periods updates the same rows.
                                DBRow curoresedomost_row = set.GetRowOrNew("CUROGOBVEDOMOST"
                                    , "CUROGOBVEDOMOSTWORK_ID", curovedomostworkId
                                    , "CUROGOBVEDOMOST_STARTDATE", table.DateBegin
                                    , "CUROGOBVEDOMOST_ENDDATE", table.DateEnd
                                    , "MKD_ID", mkd_id);
                                curoresedomost_row["CUROGOBVEDOMOSTWORK_ID"] = curovedomostworkId;
                                curoresedomost_row["CUROGOBVEDOMOST_SUMALLACCR"] = sumaccr;
                                curoresedomost_row["CUROGOBVEDOMOST_SUMPAID"] = sumpaid;
                                curoresedomost_row["CUROGOBVEDOMOST_STARTDATE"] = table.DateBegin;
                                curoresedomost_row["CUROGOBVEDOMOST_ENDDATE"] = table.DateEnd;
                                curoresedomost_row["MKD_ID"] = mkd_id;
                            }
                        }
                    }

                    // Финансовый результат
                    page = house["Финансовый результат"];
                    if (page != null)
                    {
                        switch (structure.url_prefix)
                        {
                            case "dv-soyz":
                                dataset_finresult_dvsoyz(page, mkd_id);
                                break;
                            case "amurstm":
                                dataset_finresult_amurstm(page, mkd_id, setting);
                                break;
                            case "gilproekt":
                                dataset_finresult_gilproekt(page, mkd_id);
                                break;
                        }
                    }

                    // Тарифы по содержанию и ремонту МКД
                    page = house["Тарифы по содержанию и ремонту МКД"];
                    if (page != null)
                    {
                        // Tariff pages are dispatched only for the "uk-so" prefix, the only prefix
                        // given a tariff parser.
                        switch (structure.url_prefix)
                        {
                            case "uk-so":
                                dataset_tarifs_ukso(page, mkd_id);
                                break;
                        }
                    }
                }

                // Runs once, after every house has been mapped into the set.
                Save();
            }
            else
            {
                // Заполнитель Excel
                SaveDataSet = false;
                Logs.WriteLogInfo("!!! Выгрузка в Excel...");
                // In this mode FillStructure replaced importFormStructure with the filled
                // ExcelStructure.
                ExcelStructure structure = importFormStructure as ExcelStructure;
                if (structure.Houses.Count == 0)
                {
                    Logs.WriteError(null, "В структуре отсутствуют МКД");
                    return;
                }
                // Sheets follow the first house's pages. Each page index becomes a sheet named
                // after that page's title, and the same index is read from every other house, so
                // all houses are expected to list the same tabs in the same order.
                int tablesCount = structure.Houses[0].Pages.Count;

                var writer = new ExcelWriter(tablesCount);
                for (int i = 0; i < tablesCount; ++i)
                {
                    writer.ChangeSheet(i);
                    writer.ChangeSheetName(structure.Houses[0].Pages[i].Title);
                }

                try
                {
                    for (int i = 0; i < tablesCount; ++i)
                    {
                        Logs.WriteLogInfo($" Excel: ({i + 1}/{tablesCount}) обработка страницы \"{structure.Houses[0].Pages[i].Title}\"...");
                        // On cancel the partly written workbook is shown before CheckCancel is
                        // called.
                        if (CancellationPending)
                        {
                            writer.ShowApp();
                            CheckCancel();
                        }
                        writer.ChangeSheet(i);
                        writer.SetSheetTextFormat();
                        for (int j = 0; j < structure.Houses.Count; ++j)
                        {
                            var page = structure.Houses[j].Pages[i];
                            writer.AddCaption(structure.Houses[j].Address, 14);
                            writer.AddCaption(page.MainHeader, 12);
                            foreach (var table in page.Tables)
                            {
                                // Empty tables are skipped. Address and page header captions are
                                // still written for each house.
                                if (table.Rows.Count == 0)
                                    continue;
                                if (table.Caption != null)
                                    writer.AddCaption(table.Caption, 11);
                                writer.AddTable(table);
                            }
                            writer.AddLine();
                        }
                        // A sheet is written and its columns fitted only after every house's page
                        // at this index has been added.
                        writer.WriteToExcel();
                        writer.ColumnsAutoFit();
                    }
                }
                catch (Exception ex)
                {
                    Logs.WriteError(null, "Excel документ не доделан до конца: " + ex.Message);
                }
                // Reached both after success and after a logged failure, so a partial workbook is
                // still shown and disposed.
                writer.ShowApp();
                writer.Dispose();
            }
            // Also skipped in OnlyDownload mode, which returns nothing to cancel here.
            if (!setting.OnlyDownload)
                CheckCancel();
        }

        /// <summary>
        /// Downloads and holds the houses for the database path. FillStructure runs ParseHouse for
        /// each list row. ParseHouse picks a parser per tab, the PageParser_* wrappers request the
        /// needed periods, and the TableParser_* methods turn HTML into Table rows. FillDataBase
        /// reads Houses and url_prefix afterwards.
        /// </summary>
        private class ImportFormStructure : IImportStructure, IDisposable
        {
            // Структура:
            // Список МКД -> Вкладки -> Таблица (не всегда)

            #region Структура

            public List<House> Houses { get; set; }
            /// <summary>
            /// Progress counter shared by the parsing threads; ParseHouse increments it inside
            /// lock(this).
            /// </summary>
            private volatile int houseLogNumber;

            #endregion

            #region Внутренние переменные

            private string url_main;
            /// <summary>
            /// Subdomain read by ChooseTableParser and by FillDataBase to pick the finance and
            /// tariff handlers.
            /// </summary>
            public string url_prefix;
            #endregion

            #region Ключевые переменные

            /// <summary>
            /// Owning form, used for importSetting, CheckCancel and to replace importFormStructure
            /// in Excel mode.
            /// </summary>
            private Form_gkhkhv importForm;
            private Setting_gkhkhv setting;

            #endregion

            /// <summary>
            /// Reads the settings only when called, so importSetting must be assigned by then. In
            /// database mode it fills Houses; in Excel mode it delegates to a new ExcelStructure
            /// and installs it on the form.
            /// </summary>
            public void FillStructure(string url)
            {
                setting = importForm.importSetting as Setting_gkhkhv;
                // Increment dates left at DateTime's default fall back to the main range, so
                // yearly or monthly splitting covers DateBegin–DateEnd unless set otherwise.
                if (setting.IncrementDateBegin == default(DateTime))
                    setting.IncrementDateBegin = setting.DateBegin;
                if (setting.IncrementDateEnd == default(DateTime))
                    setting.IncrementDateEnd = setting.DateEnd;
                Request.WriteRequestLog = setting.WriteRequestLog;
                // Greedy up to the last ".ru/", so a path containing ".ru/" again would lengthen
                // the match.
                url_main = Regex.Match(url, @"^(.*[.]ru)[/]").Groups[1].Value;
                url_prefix = Regex.Match(url_main, @"http://(.*)[.]gkh-khv[.]ru").Groups[1].Value;

                if (!setting.ToExcel) // Создание структуры для базы данных
                {
                    Logs.WriteLogInfo("Получение списка МКД...");
                    // Таблица со списком МКД
                    string maintable = Form_gkhkhv.GetHTML_mainTable(url, setting);
                    HTMLReader reader = new HTMLReader(maintable);
                    // The house list is the adminlist table without a rules attribute. Only the
                    // first such table is used, and its tr rows are the houses.
                    HtmlAgilityPack.HtmlNodeCollection houseCollection = reader._FindElements(reader.MainNode, (x) =>
                        x.Name == "table"
                        && x.Attributes["class"] != null
                        && x.Attributes["class"].Value == "adminlist"
                        && x.Attributes["rules"] == null);
                    houseCollection = reader._Filter(houseCollection[0], (x) => x.Name == "tr");

                    #region Защита от неправильного ввода
                    // Clamps the inputs. Examples: ThreadsCount 0 becomes 1, and MaxMKDDownload −5
                    // becomes 0, which means all houses. With 40 rows and MaxMKDDownload 10,
                    // countNN is 10, so 16 threads are cut to 10.
                    if (!(setting.ThreadsCount > 0))
                        setting.ThreadsCount = 1;
                    if (setting.MaxMKDDownload < 0)
                        setting.MaxMKDDownload = 0;
                    int countNN = setting.MaxMKDDownload == 0 ? houseCollection.Count : Math.Min(houseCollection.Count, setting.MaxMKDDownload);
                    if (setting.ThreadsCount > countNN)
                        setting.ThreadsCount = countNN;
                    #endregion

                    // Парсинг таблицы в очереди
                    ThreadQueue threads = new ThreadQueue(setting.ThreadsCount, houseCollection.Count);
                    // The queue is built with the full row count. Each task sets TasksCount to the
                    // capped count, passes it to ParseHouse for the progress line, and adds its
                    // house under a lock on Houses. With several threads, Houses need not follow
                    // list order.
                    threads.Start((index) =>
                    {
                        threads.TasksCount = setting.MaxMKDDownload == 0
                            ? houseCollection.Count
                            : Math.Min(houseCollection.Count, setting.MaxMKDDownload);
                        ImportFormStructure.House house = ParseHouse(houseCollection[index].InnerHtml, threads.TasksCount);
                        if (!setting.OnlyDownload)
                            lock (Houses)
                                Houses.Add(house);
                    });
                    // The current RetryCount is kept so the Join callback can restore it unless
                    // ForciblyWebRequest asks for −1.
                    int request_retryCount = Request.RetryCount;
                    threads.Join(() =>
                    {
                        // Work done through Join: cancel check, request settings applied again,
                        // and a 500 ms pause.
                        importForm.CheckCancel();
                        Request.WriteRequestLog = setting.WriteRequestLog;
                        Request.RetryCount = setting.ForciblyWebRequest ? -1 : request_retryCount;
                        // Перерыв между парсингом ссылок, потому что этот сайт обычно обижался на спешку
                        System.Threading.Thread.Sleep(500);
                    });

                    reader.Dispose();
                }
                else // Создание структуры для Excel
                {
                    // The Excel structure does its own download, and this object's Houses stays
                    // empty.
                    ExcelStructure excelStructure = new ExcelStructure(importForm);
                    excelStructure.FillStructure(url);
                    importForm.importFormStructure = excelStructure;
                }
            }

            /// <summary>
            /// На случай, если потребуется сдвинуть порядок страниц, или из-за того,
            /// что надо только несколько страниц искать, эта функция определяет
            /// что искать, понадобную обработку для страницы
            /// </summary>
            /// <param name="title">Заголовок страницы</param>
            /// <returns>Соответствующий обработчик для страницы</returns>
            private TableParser ChooseTableParser(string title)
            {
                // Disabled tabs get null before the title is examined, and ParseHouse then skips
                // them without a request. Finance and tariff tabs get a parser only for the listed
                // subdomains.
                if (!IsPageEnabled(title)) return null;
                switch (title)
                {
                    // Стандартная таблица (Стандарт №1 - шапка строго colspan="2")
                    case "Содержание общего имущества МКД":
                    case "Текущий и капитальный ремонт":
                    case "Прочие статьи затрат":
                    case "Снижение оплаты по содержанию и ремонту МКД":
                    case "Снижение оплаты за коммунальные услуги":
                    case "Факты выявления услуг ненадлежащего качества":
                    case "Объемы потребления коммунальных ресурсов":
                        return TableParser_method1;
                    // Стандартная таблица (Стандарт №2 - шапка неограниченный colspan="n")
                    case "Начисления и оплаты":
                        return TableParser_method2;
                    // Финансовый результат
                    case "Финансовый результат":
                        switch (url_prefix)
                        {
                            case "dv-soyz":
                                return TableParser_finresult_dvsoyz;
                            case "amurstm":
                                return TableParser_finresult_amurstm;
                            case "gilproekt":
                                return TableParser_finresult_gilproekt;
                        }
                        return null;
                    case "Планы выполнения работ":
                        return TableParser_method3;
                    case "Общая информация по дому":
                        return TableParser_method4;
                    case "Тарифы по содержанию и ремонту МКД":
                        switch (url_prefix)
                        {
                            case "uk-so":
                                return TableParser_method1; // Работает как Стандарт №1
                        }
                        return null;
                    default:
                        return null;
                }
            }
            private ImportFormStructure.House ParseHouse(string html_tr, int housesCount)
            {
                // Входная информация о доме, исходник таблицы на главной странице
                // Андроголическая HTML разметка предполагает исключения для получения данных
                HTMLReader reader_house = new HTMLReader(html_tr);
                // List row cells are used by position: 0 street, 1 house, 2 wear, 3 a nested table
                // of numbers, 4 contract number, 5 contract start, 6 the tab links.
                HtmlAgilityPack.HtmlNodeCollection tds = reader_house._Filter(reader_house.MainNode, (x) => x.Name == "td");
                House house = null;
                // With OnlyDownload no House is built, but every enabled tab below is still
                // requested.
                if (!setting.OnlyDownload)
                {
                    house = new House();
                    // The td cells inside cell 3 are read in order as total, private and municipal
                    // area, then total, private and municipal flat counts.
                    HtmlAgilityPack.HtmlNodeCollection tds_number = reader_house._FindElements(tds[3], (x) => x.Name == "td");
                    string[] header = new string[] { "Улица", "Дом", "% износа", "Площадь, м2.всего", "Площадь, м2.приват", "Площадь, м2.муницип", "Кол-во квартир, шт.всего", "Кол-во квартир, шт.приват", "Кол-во квартир, шт.муницип", "№ дог. упр.", "Начало действия дог. упр.", "Дополнительно" };
                    string[] row = new string[] { parseText(tds[0].InnerText), parseText(tds[1].InnerText), parseText(tds[2].InnerText),
                        parseText(tds_number[0].InnerText), parseText(tds_number[1].InnerText), parseText(tds_number[2].InnerText), parseText(tds_number[3].InnerText), parseText(tds_number[4].InnerText), parseText(tds_number[5].InnerText),
                        parseText(tds[4].InnerText), parseText(tds[5].InnerText) };
                    house.Info = new Table();
                    house.Info.DateBegin = setting.DateBegin;
                    house.Info.DateEnd = setting.DateEnd;
                    house.Info.Headers = header;
                    house.Info.Rows.Add(row);
                }

                // The increment runs inside the lock, so every house gets a distinct number. With
                // OnlyDownload house is null and the address part of the line is empty.
                lock (this) Logs.WriteLogInfo("({0}/{1}) Обработка МКД... [{2}]", ++houseLogNumber, housesCount, house?.ToString());
                // Страницы с данными об МКД
                tds = reader_house._FindElements(tds[6], (x) => x.Name == "a");
                // Each link in cell 6 is one tab. The title attribute of the first img inside the
                // link names the tab and selects both the parser and the request type.
                for (int i = 0; i < tds.Count; ++i)
                {
                    // href is appended straight to url_main, which has no trailing slash, so it is
                    // expected to start with "/".
                    string url = url_main + tds[i].Attributes["href"].Value;
                    HtmlAgilityPack.HtmlNode img = reader_house._Filter(tds[i], (x) => x.Name == "img")[0];
                    string title = parseText(img.Attributes["title"].Value);
                    TableParser selectedTableParser = ChooseTableParser(title);
                    if (selectedTableParser == null)
                        continue;

                    if (!setting.multiThreadMode)
                        Logs.WriteLogInfo(" ({0}/{1}) Получение вкладки \"{2}\"...", i + 1, tds.Count, title);
                    PageType pageType = GetPageType(title);
                    if (pageType == PageType.Unknown)
                        continue; // Пропустить запрос вкладки, если её невозможно распарсить
                    ImportFormStructure.Page page;
                    // Finance tabs go through the report list; all others go through
                    // PageParser_default.
                    if (pageType == PageType.FinanceResult)
                        page = PageParser_finresult(title, url, selectedTableParser);
                    else
                        page = PageParser_default(title, url, selectedTableParser);
                    // Tabs are downloaded even when not kept, since house is null in OnlyDownload
                    // mode.
                    if (!setting.OnlyDownload)
                        house.Pages.Add(page);
                }

                return house;
            }

            /// <summary>
            /// В зависимости от заданного имени страницы, указывается
            /// включена ли страница для парсинга
            /// </summary>
            /// <param name="title">Заголовок страницы</param>
            /// <returns>True - в парсинг, false - страницы не существует или не
            /// поддерживается</returns>
            private bool IsPageEnabled(string title)
            {
                // Each tab has its own dataset_pageN flag. Unlisted titles such as "Фотографии
                // МКД" are never enabled.
                switch (title)
                {
                    case "Содержание общего имущества МКД":
                        return setting.dataset_page1;
                    case "Текущий и капитальный ремонт":
                        return setting.dataset_page2;
                    case "Начисления и оплаты":
                        return setting.dataset_page3;
                    case "Прочие статьи затрат":
                        return setting.dataset_page4;
                    case "Планы выполнения работ":
                        return setting.dataset_page5;
                    case "Снижение оплаты по содержанию и ремонту МКД":
                        return setting.dataset_page6;
                    case "Снижение оплаты за коммунальные услуги":
                        return setting.dataset_page7;
                    case "Факты выявления услуг ненадлежащего качества":
                        return setting.dataset_page8;
                    case "Объемы потребления коммунальных ресурсов":
                        return setting.dataset_page9;
                    case "Общая информация по дому":
                        return setting.dataset_page10;
                    case "Финансовый результат":
                        return setting.dataset_page11;
                    case "Тарифы по содержанию и ремонту МКД":
                        return setting.dataset_page12;
                    default:
                        return false;
                }
            }

            #region Оболочки обработчиков страниц

            private Page PageParser_default(string title, string url, TableParser tableParser)
            {
                // The first table covers DateBegin–DateEnd and stays unmarked. For dated tabs, one
                // IsIncremented table per year and/or per month of the increment range follows,
                // each from its own request. With both IncrementYear and IncrementMonth set, both
                // series are added.
                Page page = new Page(title);
                string html = null;
                PageType pageType = GetPageType(title);
                // A FinanceResult or Unknown type would leave html null; ParseHouse never sends
                // those titles here.
                switch (pageType)
                {
                    case PageType.WithDatePeriod:
                        html = Form_gkhkhv.GetHTML_withDatePeriod(url, setting.DateBegin, setting.DateEnd, setting);
                        break;
                    case PageType.WithoutDatePeriod:
                        html = Form_gkhkhv.GetHTML_withoutDatePeriod(url, setting);
                        break;
                }

                // The parser runs even with OnlyDownload; only its result is dropped.
                Table table = tableParser.Invoke(url, html);
                
                if (!setting.OnlyDownload)
                {
                    // The whole-range table carries the setting dates and IsIncremented stays
                    // false, which FillDataBase uses to tell it apart.
                    table.DateBegin = setting.DateBegin;
                    table.DateEnd = setting.DateEnd;
                    page.Tables.Add(table);
                }

                if (pageType == PageType.WithDatePeriod)
                {
                    if (setting.IncrementYear)
                    {
                        // Получение информации за каждый год в выбранный диапазон
                        int numbers = setting.IncrementDateEnd.Year - setting.IncrementDateBegin.Year + 1;
                        // Example: an increment range of 2014–2016 sends three requests, each 1
                        // January–31 December. numbers (3) only feeds the progress line.
                        for (int i = setting.IncrementDateBegin.Year; i <= setting.IncrementDateEnd.Year; ++i)
                        {
                            DateTime year_date_begin = new DateTime(i, 1, 1);
                            DateTime year_date_end = new DateTime(i, 12, 31);
                            if (!setting.multiThreadMode)
                                Logs.WriteLogInfo("  ({0}/{1}) Получение таблицы за {2} год...", 1 + i - setting.IncrementDateBegin.Year, numbers, i);
                            html = Form_gkhkhv.GetHTML_withDatePeriod(url, year_date_begin, year_date_end, setting);

                            if (!setting.OnlyDownload)
                            {
                                table = tableParser.Invoke(url, html);
                                table.DateBegin = year_date_begin;
                                table.DateEnd = year_date_end;
                                table.IsIncremented = true;
                                page.Tables.Add(table);
                            }
                        }
                    }

                    if (setting.IncrementMonth)
                    {
                        // Получение информации за каждый месяц в выбранный диапазон
                        DateTime startDate = setting.IncrementDateBegin.AddDays(-setting.IncrementDateBegin.Day + 1);
                        // Both ends move to the first of their month. Example:
                        // 15.11.2015–10.02.2016 gives 01.11.2015 and 01.02.2016, and numbers =
                        // 1·12 − 11 + 2 + 1 = 4 months.
                        DateTime endDate = setting.IncrementDateEnd.AddDays(-setting.IncrementDateEnd.Day + 1);
                        int numbers = (endDate.Year - startDate.Year) * 12;
                        numbers -= startDate.Month;
                        numbers += endDate.Month;
                        numbers += 1;
                        // Stops once the next first-of-month passes endDate. Each month is
                        // requested with begin and end on the same date, which
                        // GetHTML_withDatePeriod sends as one month.
                        for (int i = 0; ; ++i)
                        {
                            DateTime month_date_begin = startDate.AddMonths(i);
                            if (month_date_begin > endDate)
                                break;

                            if (!setting.multiThreadMode)
                                Logs.WriteLogInfo("  ({0}/{1}) Получение таблицы за {2} месяц...", i + 1, numbers, month_date_begin.ToString("MM.yyyy"));
                            html = Form_gkhkhv.GetHTML_withDatePeriod(url, month_date_begin, month_date_begin, setting);

                            if (!setting.OnlyDownload)
                            {
                                table = tableParser.Invoke(url, html);
                                table.DateBegin = month_date_begin;
                                // The table ends on the month's last day. Example: 01.02.2016
                                // gives 29.02.2016.
                                table.DateEnd = month_date_begin.AddMonths(1).AddDays(-1);
                                table.IsIncremented = true;
                                page.Tables.Add(table);
                            }
                        }
                    }
                }
                return page;
            }
            private Page PageParser_finresult(string title, string url, TableParser tableParser)
            {
                // Reads the report select list from the tab page and takes a year from each
                // option's date text. Only reports whose year lies within
                // DateBegin.Year–DateEnd.Year are requested, and each becomes a table dated 1
                // January–31 December. Several reports in one year give several tables with
                // identical dates.
                Page page = new Page(title);

                // Пример data select-listbox:
                //   <select name='homerefhead' class='bk_input' id='homerefhead' onchange='document.form1.submit();'>
                //       <option>выберите другой отчет</option> // Ignore[0]
                //       <option value='homerefdvhead8360.html'>08.07.2014</option>
                //       <option value='homerefdvhead69833.html'>05.02.2015</option>
                //       <option value='homerefdvhead84646.html'>09.06.2015</option>
                //       <option value='homerefdvhead90878.html'>12.08.2015</option>
                //       <option value='homerefdvhead95776.html'>19.10.2015</option>
                //       <option value='homerefdvhead98469.html'>30.12.2015</option>
                //       <option value='homerefdvhead102013.html'>21.04.2016</option>
                //       <option value='homerefdvhead103761.html'>14.06.2016</option>
                //       <option value='homerefdvhead104840.html'>16.06.2016</option>
                //       <option value='homerefdvhead106712.html'>17.06.2016</option>
                //       <option value='homerefdvhead107222.html'>17.07.2016</option>
                //   </select>

                List<string> listValues = new List<string>();
                List<int> listYears = new List<int>();

                string html = Form_gkhkhv.GetHTML_withoutDatePeriod(url, setting);
                HTMLReader reader = new HTMLReader(html);
                HtmlAgilityPack.HtmlNodeCollection options = reader.GetElementById("homerefhead").ChildNodes;
                // Пропуск[0][1], потому что [0] нет данных, а [1] #Text с '\r\n\t'
                for (int i = 2; i < options.Count; i += 2)
                {
                    // Stepping by two relies on every option being followed by exactly one
                    // whitespace text node.
                    var node_option = options[i]; //node
                    var node_year = options[i]; //node, its text is the date
                    string optValue = node_option.Attributes["value"].Value;
                    string optText = node_year.InnerText;
                    // The year is the digits after the second dot, e.g. "09.06.2015" gives 2015.
                    // Failing that, four digits after a space are tried. If neither matches,
                    // int.Parse throws.
                    string optYear = Regex.Match(optText, @"\d*[.]\d*[.](\d*)").Groups[1].Value;
                    if (optYear.Length == 0)
                        optYear = Regex.Match(optText, @"[ ](\d{4})").Groups[1].Value;
                    int numberYear = int.Parse(optYear);
                    listValues.Add(optValue);
                    listYears.Add(numberYear);
                }
                reader.Dispose();

                // Диапазон годов, если есть
                int year_begin = setting.DateBegin.Year;
                int year_end = setting.DateEnd.Year;

                // Example: DateBegin in 2015 and DateEnd in 2016 keep the ten 2015 and 2016
                // options of the list above and drop the 2014 one.
                for (int i = 0; i < listYears.Count; ++i)
                {
                    int year = listYears[i];
                    if (year_begin > year || year > year_end)
                        continue;

                    if (!setting.multiThreadMode)
                        Logs.WriteLogInfo("  Получение фин.отчёта за " + year + " год...");
                    // The option value, not the date, identifies the report for the follow-up
                    // request.
                    html = Form_gkhkhv.GetHTML_fromId(url, listValues[i], setting);

                    if (!setting.OnlyDownload)
                    {
                        var table = tableParser.Invoke(url, html);
                        table.DateBegin = new DateTime(year, 1, 1);
                        table.DateEnd = new DateTime(year, 12, 31);
                        page.Tables.Add(table);
                    }
                }

                return page;
            }
            #endregion

            #region Обработчики страниц
            /// <summary>
            /// Первый метод обработки страниц [Стандартная таблица (Стандарт №1)]
            /// </summary>
            /// <param name="url">Ссылка страницы таблицы</param>
            /// <param name="html">HTML разметка страницы</param>
            /// <returns>Таблица по обработке метода</returns>
            private Table TableParser_method1(string url, string html)
            {
                // Reads the first adminlist table. The first thead row becomes Title and the
                // second thead row's th cells become Headers. Then each tr from _Filter becomes a
                // row of normalised texts, with td and th both counted, so rows can differ in
                // length.
                HTMLReader reader = new HTMLReader(html);
                HtmlAgilityPack.HtmlNodeCollection tables = reader._FindElements(reader.MainNode, (x) =>
                    x.Name == "table"
                    && x.Attributes["class"] != null
                    && x.Attributes["class"].Value == "adminlist"
                    );

                Table table = new Table();
                // TableHeader для [1-1]
                HtmlAgilityPack.HtmlNodeCollection header = reader._Filter(tables[0], (x) => x.Name == "thead");
                header = reader._Filter(header[0], (x) => x.Name == "tr");
                // FillDataBase later cuts the "на сумму" total out of this title for the
                // whole-range table.
                table.Title = parseText(header[0].InnerText); // [0][0]

                header = reader._Filter(header[1], (x) => x.Name == "th");
                List<string> headers = new List<string>();
                for (int i = 0; i < header.Count; ++i)
                {
                    string text = parseText(header[i].InnerText); // [1][c]
                    headers.Add(text);
                }
                table.Headers = headers.ToArray();
                // [2-n][c] - tbody/tr
                HtmlAgilityPack.HtmlNodeCollection rows = reader._Filter(tables[0], (x) => x.Name == "tr");
                for (int i = 0; i < rows.Count; ++i)
                {
                    HtmlAgilityPack.HtmlNodeCollection cols = reader._Filter(rows[i], (x) => x.Name == "td" || x.Name == "th");
                    List<string> row = new List<string>();
                    for (int j = 0; j < cols.Count; ++j)
                    {
                        string text = parseText(cols[j].InnerText);
                        row.Add(text);
                    }
                    string[] row_later = row.ToArray();
                    table.Rows.Add(row_later);
                }
                return table;
            }

            /// <summary>
            /// Первый вариант обработки страниц [Стандартная таблица (Стандарт №2 [v1])]
            /// </summary>
            /// <param name="url">Ссылка страницы таблицы</param>
            /// <param name="html">HTML разметка страницы</param>
            /// <returns>Таблица по обработке метода</returns>
            private Table TableParser_method2(string url, string html)
            {
                // Parser for "Начисления и оплаты". FillDataBase uses only rows with at least
                // eight cells, reading columns 0, 6 and 7.
                HTMLReader reader = new HTMLReader(html);
                HtmlAgilityPack.HtmlNodeCollection tables = reader._FindElements(reader.MainNode, (x) =>
                    x.Name == "table"
                    && x.Attributes["class"] != null
                    && x.Attributes["class"].Value == "adminlist"
                    );

                Table table = new Table();
                // TableHeader для [1-1]
                HtmlAgilityPack.HtmlNodeCollection header = reader._Filter(tables[0], (x) => x.Name == "thead");
                header = reader._Filter(header[0], (x) => x.Name == "tr");
                table.Title = parseText(header[0].InnerText); // [0][0]
                header = reader._Filter(header[1], (x) => x.Name == "th");
                HtmlAgilityPack.HtmlNodeCollection sumNodes = reader._Filter(header, (x) => x.Name == "td" || x.Name == "th");
                List<string> newRow = new List<string>();
                for (int i = 0; i < sumNodes.Count; ++i)
                {
                    string text = parseText(sumNodes[i].InnerText);
                    newRow.Add(text);
                }
                string[] row_later = newRow.ToArray();
                table.Rows.Add(row_later);
                header = reader._Filter(header[2], (x) => x.Name == "th");
                List<string> headers = new List<string>();

                // TableHeader для [1-2]
                for (int i = 0; i < header.Count; ++i)
                {
                    string text = parseText(header[i].InnerText); // [1][c]
                    headers.Add(text);
                }
                table.Headers = headers.ToArray();
                // [2-n][c] - tbody/tr
                HtmlAgilityPack.HtmlNodeCollection rows = reader._Filter(tables[0], (x) => x.Name == "tr");
                for (int i = 0; i < rows.Count; ++i)
                {
                    HtmlAgilityPack.HtmlNodeCollection cols = reader._Filter(rows[i], (x) => x.Name == "td" || x.Name == "th");
                    List<string> row = new List<string>();
                    for (int j = 0; j < cols.Count; ++j)
                    {
                        string text = parseText(cols[j].InnerText);
                        row.Add(text);
                    }
                    string[] row_sliced = row.ToArray();
                    table.Rows.Add(row_sliced);
                }
                return table;
            }

            /// <summary>
            /// Метод обработки страниц, специальный для "Планы выполнения работ"
            /// </summary>
            /// <param name="url">Ссылка страницы таблицы</param>
            /// <param name="html">HTML разметка страницы</param>
            /// <returns>Таблица по обработке метода</returns>
            private Table TableParser_method3(string url, string html)
            {
                // Rows are read as in method1, but Headers is a fixed list of nine names and is
                // not taken from the page.
                HTMLReader reader = new HTMLReader(html);
                HtmlAgilityPack.HtmlNodeCollection tables = reader._FindElements(reader.MainNode, (x) =>
                    x.Name == "table"
                    && x.Attributes["class"] != null
                    && x.Attributes["class"].Value == "adminlist"
                    );

                Table table = new Table();
                // [0] : [0] : [0] : [0] : [0]
                //table>thead>tr>th[0]
                HtmlAgilityPack.HtmlNodeCollection header = reader._Filter(tables[0], (x) => x.Name == "thead");
                header = reader._Filter(header[0], (x) => x.Name == "tr");
                table.Title = parseText(header[0].InnerText);

                // [1][c] - второй тип колонок в HTML странице
                table.Headers = new string[] { "Вид работы", "План.с", "План.по", "План.объем", "Факт.с", "Факт.по", "Факт.объем", "Ед. изм.", "Примечание" };

                // [2-n][c] - tbody/tr
                HtmlAgilityPack.HtmlNodeCollection rows = reader._Filter(tables[0], (x) => x.Name == "tr");
                for (int i = 0; i < rows.Count; ++i)
                {
                    HtmlAgilityPack.HtmlNodeCollection cols = reader._Filter(rows[i], (x) => x.Name == "td" || x.Name == "th");
                    List<string> row = new List<string>();
                    for (int j = 0; j < cols.Count; ++j)
                    {
                        string text = parseText(cols[j].InnerText);
                        row.Add(text);
                    }
                    string[] row_later = row.ToArray();
                    table.Rows.Add(row_later);
                }

                return table;
            }

            /// <summary>
            /// Метод обработки страниц специальная для "Общая информация по дому"
            /// </summary>
            /// <param name="url">Ссылка страницы таблицы</param>
            /// <param name="html">HTML разметка страницы</param>
            /// <returns>Таблица по обработке метода</returns>
            private Table TableParser_method4(string url, string html)
            {
                HTMLReader reader;
                HtmlAgilityPack.HtmlNodeCollection options;
                HtmlAgilityPack.HtmlNode select;
                Table table = new Table();

                // Так как домов в списке может быть несколько, происходит поиск только первого дома
                reader = new HTMLReader(html);
                // The tab page only lists reports. Index 0 is the placeholder option, so the first
                // real report is option 1, chosen by list order without comparing dates. With
                // fewer than two options an empty table is returned, and FillDataBase skips it
                // because Rows.Count is 0.
                select = reader.GetElementById("homerefhead");
                options = reader._Filter(select, (x) => x.Name == "option");
                // > [0] . 'выберите другой отчет'
                // > [1] . <option value='homerefhead8874.html'>03.05.2014</option>
                if (options.Count < 2) // Блокировка случая, когда данные не предоставлены
                    return table;
                // The chosen report is fetched by id. With OnlyDownload it is only downloaded, not
                // parsed.
                string value = options[1].Attributes["value"].Value;
                html = Form_gkhkhv.GetHTML_fromId(url, value, setting);
                if (!setting.OnlyDownload)
                {
                    // Get table result
                    reader = new HTMLReader(html);
                    HtmlAgilityPack.HtmlNodeCollection rows = reader._FindElements(reader.MainNode, (x) =>
                        x.Name == "tr");
                    // jump starts at 2 and drops on every two-cell row, so the first two key/value
                    // rows are discarded.
                    int jump = 2;
                    foreach (var row in rows)
                    {
                        HtmlAgilityPack.HtmlNodeCollection cols;
                        cols = reader._Filter(row, (x) => x.Name == "td");
                        if (cols.Count == 2)
                        {
                            // Only two-cell rows count. Rows with any other cell count are ignored
                            // without touching jump.
                            if (jump-- > 0)
                                continue; // Если это значение должно быть пропущено из-за пустоты, то вернуться
                            string col_key = parseText(cols[0].InnerText);
                            string col_value = parseText(cols[1].InnerText);

                            // Если это заголовок 'Страница n из p', то пропустить
                            if (DBData.IsContains(col_key, "страница"))
                                continue; // 'Страница n из p'

                            table.Rows.Add(new string[] { col_key, col_value });
                        }
                    }
                }

                return table;
            }

            /// <summary>
            /// Первый метод обработки финансового отчёта
            /// </summary>
            /// <param name="url">Ссылка страницы таблицы</param>
            /// <param name="html">HTML разметка страницы</param>
            /// <returns>Таблица по обработке метода</returns>
            private Table TableParser_finresult_dvsoyz(string url, string html)
            {
                // Walks the tr rows of every table styled "table-layout: fixed;". A row whose text
                // is exactly a section heading opens a section. The first row after it sets that
                // section's Headers, and later rows are kept only when their td count equals the
                // header count.
                ImportFormStructure.FinanceReport result = new ImportFormStructure.FinanceReport();
                FinanceReportTable section = null;

                HTMLReader reader = new HTMLReader(html);
                HtmlAgilityPack.HtmlNodeCollection tables = reader._FindElements(reader.MainNode, (x) => x.Name == "table"
                    && x.Attributes["style"] != null && x.Attributes["style"].Value == "table-layout: fixed;");
                foreach (var node_table in tables)
                {
                    // ::::::::::::::::::::::::::::::::::::::ИЗВЛЕЧЬ СТРОКИ
                    HtmlAgilityPack.HtmlNodeCollection node_trs = reader._Filter(node_table, (x) => x.Name == "tr");
                    foreach (var node_tr in node_trs)
                    {
                        // :::::::::::::::::::::::::::::::::::::::ИЗВЛЕЧЬ ДАННЫЕ О РАЗДЕЛЕ
                        string textData = parseText(node_tr.InnerText);
                        // The whole row's normalised text decides. Empty rows and any row
                        // containing "Page" are skipped, and only an exact heading opens a
                        // section.
                        if (textData.Length == 0 || textData.Contains("Page"))
                            continue; // Пропустить заголовок страницы, даже если он вырезан
                        else if (textData == "ДОХОДЫ:" || textData == "ВЫПОЛНЕНИЕ РАБОТ:")
                        {
                            // >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>СОЗДАТЬ НОВЫЙ РАЗДЕЛ
                            section = new FinanceReportTable();
                            section.Title = textData;
                            result.Tables.Add(section);
                            continue;
                        }
                        if (section == null)
                            continue; // Пропустить неважные строки, те строки, которые
                                      // выше опознанного раздела, потому что отчёту потом
                                      // лучше с этим не работать + гарантия, что в этом
                                      // массиве никогда не ссылочный null

                        // :::::::::::::::::::::::::::::::::::::::::::ИЗВЛЕЧЬ ДАННЫЕ О СТОЛБЦАХ
                        HtmlAgilityPack.HtmlNodeCollection node_tds = reader._Filter(node_tr, (x) => x.Name == "td");
                        // ::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::[s] ЗАГОЛОВОК
                        if (section.Headers == null)
                        {
                            // Whatever row comes first under a heading becomes the header.
                            // Example: a five-cell header keeps only five-cell rows, so a
                            // three-cell subtotal row is dropped.
                            section.Headers = new string[node_tds.Count];
                            for (int j = 0; j < node_tds.Count; ++j)
                                section.Headers[j] = parseText(node_tds[j].InnerText);
                            continue;
                        }
                        // ::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::[v] СТРОКА
                        if (node_tds.Count == section.Headers.Length)
                        {
                            // Совпадение заголовка и строки - строка п/ф р/о; в настоящей таблице
                            // нет другого подхода кроме решения такого рода - нет обозначения тегов
                            // или особых классов
                            string[] node_trds = new string[node_tds.Count];
                            for (int j = 0; j < node_tds.Count; ++j)
                                node_trds[j] = parseText(node_tds[j].InnerText);
                            section.Rows.Add(node_trds);
                            continue;
                        }
                    }
                }

                reader.Dispose();

                // The returned Table has no rows of its own; PageParser_finresult adds the year
                // dates to it.
                return new Table()
                {
                    FinanceReport = result
                };
            }

            /// <summary>
            /// Второй метод обработки финансового отчёта, работающий только с одной таблицей,
            /// идущей вторым порядком. Была бы третья таблица, если бы вкладка состояла из нормальных данных
            /// </summary>
            /// <param name="url">Ссылка страницы таблицы</param>
            /// <param name="html">HTML разметка страницы</param>
            /// <returns>Таблица по обработке метода</returns>
            private Table TableParser_finresult_amurstm(string url, string html)
            {
                // When the page says no report data exists, a report with no sections is returned.
                // dataset_finresult_amurstm then finds neither section and only deletes that
                // year's old rows.
                ImportFormStructure.FinanceReport result = new ImportFormStructure.FinanceReport();

                // Проверить отчёт на существование данных и на возможность парсинга
                if (html.Contains("Данные по указанному виду отчета отсутствуют или выбор отчета не осуществлен"))
                    return new Table()
                    {
                        FinanceReport = result
                    };

                HTMLReader reader = new HTMLReader(html);
                HtmlAgilityPack.HtmlNodeCollection tables = reader._FindElements(reader.MainNode, (x) => x.Name == "table");
                // Only the last table on the page is parsed.
                HtmlAgilityPack.HtmlNode importantTable = tables[tables.Count - 1]; // Последняя
                HtmlAgilityPack.HtmlNodeCollection rows = reader._Filter(importantTable, (x) => x.Name == "tr");
                int index = 0;

                // ::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::ДОХОДЫ
                FinanceReportTable finReportTable = new FinanceReportTable() { Title = "Доходы" };
                for (int i = index; i < rows.Count; i++)
                {
                    HtmlAgilityPack.HtmlNodeCollection cols = reader._Filter(rows[i], (x) => x.Name == "td");
                    if (cols.Count <= 1)
                        continue;
                    if (parseText(cols[1].InnerText).Contains("Наименование статей"))
                    {
                        finReportTable.Headers = new string[]
                        {
                            "№ п/п",
                            "Наименование статей",
                            "Задолженность по дому (начало года)",
                            "Начислено",
                            "Оплачено",
                            "% сбора",
                            "Задолженность по дому (конец дома)"
                        };
                        // Resumes two rows below the row containing "Наименование статей". If no
                        // such row exists, a warning is logged and an empty report returned.
                        index = i + 2;
                        break;
                    }
                }
                if (finReportTable.Headers == null)
                {
                    if (!setting.multiThreadMode)
                        Logs.WriteWarning("Не удалось распарсить отчёт");
                    return new Table()
                    {
                        FinanceReport = new ImportFormStructure.FinanceReport()
                    };
                }
                else
                {
                    // Every income row before the works heading is copied by position into seven
                    // cells, so each is expected to have at least seven td cells.
                    for (int i = index; i < rows.Count; i++)
                    {
                        var cols = reader._Filter(rows[i], (x) => x.Name == "td");
                        if (parseText(cols[0].InnerText) == "Выполнение работ по МКД :")
                        {
                            index = i;
                            break;
                        }
                        string[] data = new string[finReportTable.Headers.Length];
                        for (int j = 0; j < finReportTable.Headers.Length; j++)
                            data[j] = parseText(cols[j].InnerText);
                        finReportTable.Rows.Add(data);
                    }
                    result.Tables.Add(finReportTable);

                    // :::::::::::::::::::::::::::::::::::::::::::::::::::::::::::ВЫПОЛНЕНИЕ РАБОТ
                    finReportTable = new FinanceReportTable() { Title = "Выполненные работы" };
                    finReportTable.Headers = new string[]
                    {
                        "№ п/п",
                        "Наименование выполненных работ",
                        "ед.изм.",
                        "Объем выполненных работ"
                    };
                    // Moves index from the works heading to the works header row; the
                    // post-increment below reads that row and then moves past it.
                    index = index + 1;

                    // Позиции в таблице, что нужны для парсинга
                    int[] cols_positions = new int[finReportTable.Headers.Length];
                    // Строка-заголовок (сама находится на (i++))
                    var headRows = reader._Filter(rows[index++], (x) => x.Name == "td");
                    // cols_positions maps each works column to a position counted in colspan
                    // units. Slot 0 stays 0 for the number column, and each later header cell
                    // whose text contains any fixed header name fills the next slot. Example:
                    // colspans 1, 3, 1, 2 give positions 0, 1, 4, 5.
                    int col_position = 0; // позиция в таблице
                    int findCount = 1; // кол. найденных pos в массиве
                    for (int j = 0; j < headRows.Count; ++j)
                    {
                        var @this = headRows[j];
                        if (j == 0)
                        {
                            // Пропустить первый подсчёт для col_position, так как первая колонка всегда == 0
                        }
                        else
                        {
                            string col_text = parseText(@this.InnerText);
                            bool exists = Array.Exists(finReportTable.Headers, (x) => col_text.Contains(x));
                            // Если колонка есть хоть как-то, то добавить его позицию в массив и поднять счётчик
                            if (exists)
                            {
                                cols_positions[findCount++] = col_position;
                            }
                        }
                        if (@this.Attributes.Contains("colspan"))
                            col_position += int.Parse(@this.Attributes["colspan"].Value);
                        else
                            ++col_position;
                    }

                    // И дальше всё просто
                    for (int i = index; i < rows.Count; ++i)
                    {
                        // Проверить: в заголовке обязательно должен быть как минимум headers.Count элементов, пропустить, если нету
                        var cols = reader._Filter(rows[i], (x) => x.Name == "td");
                        // Rows with fewer td cells than headers, or with an empty second cell, are
                        // skipped.
                        if (cols.Count < finReportTable.Headers.Length || DBData.IsEmpty(parseText(cols[1].InnerText)))
                            continue;

                        // Заполнение строки по найденным позициям колонок
                        var cols_later = new string[finReportTable.Headers.Length];
                        // selectIndex walks the row in the same colspan units, and a cell starting
                        // at a recorded position fills that slot. Example: with positions 0, 1, 4,
                        // 5, a row with colspans 1, 3, 1, 2 fills all four.
                        int selectIndex = 0;
                        foreach (var col in cols)
                        {
                            int indexOf = Array.IndexOf(cols_positions, selectIndex);
                            if (indexOf != -1) // -1 - позиция первой колонки не найдена
                                cols_later[indexOf] = parseText(col.InnerText);
                            if (col.Attributes.Contains("colspan"))
                                selectIndex += int.Parse(col.Attributes["colspan"].Value);
                            else
                                ++selectIndex;
                        }
                        // Rows that leave any slot null, i.e. rows laid out differently from the
                        // header, are not added.
                        bool everyOneCorrectWork = Array.TrueForAll(cols_later, (x) => x != null);
                        if (everyOneCorrectWork)
                            finReportTable.Rows.Add(cols_later);
                    }
                    result.Tables.Add(finReportTable);

                    return new Table()
                    {
                        FinanceReport = result
                    };
                }
            }

            /// <summary>
            /// Последний метод обработки финансового отчёта, работающий только с одной таблицей,
            /// и не нуждается в дополнительной проверке через &lt;td&gt;
            /// </summary>
            /// <param name="url">Ссылка страницы таблицы</param>
            /// <param name="html">HTML разметка страницы</param>
            /// <returns>Таблица по обработке метода</returns>
            private Table TableParser_finresult_gilproekt(string url, string html)
            {
                // Drops tables from the front up to and including the first adminlist table, then
                // applies the dv-soyz section logic to the rest. A row that is neither a heading,
                // a header nor a matching data row ends the current table.
                ImportFormStructure.FinanceReport result = new ImportFormStructure.FinanceReport();
                FinanceReportTable section = null;

                HTMLReader reader = new HTMLReader(html);
                var tables = reader._FindElements(reader.MainNode, (x) => x.Name == "table");
                // Игнорировать таблицы до тех пор пока не доберётся до класса "adminlist".
                // Всегда первая таблица существует. Игнорировать при первом отказе
                while (true)
                {
                    // Example: tables [layout, adminlist, report1, report2] lose the first two,
                    // and only the report tables are walked.
                    bool isOurClass = tables[0].Attributes["class"] != null
                                      && tables[0].Attributes["class"].Value == "adminlist";

                    tables.Remove(tables[0]);
                    if (isOurClass)
                        break;
                }
                foreach (var node_table in tables)
                {
                    // ::::::::::::::::::::::::::::::::::::::ИЗВЛЕЧЬ СТРОКИ
                    var node_trs = reader._Filter(node_table, (x) => x.Name == "tr");
                    foreach (var node_tr in node_trs)
                    {
                        // :::::::::::::::::::::::::::::::::::::::ИЗВЛЕЧЬ ДАННЫЕ О РАЗДЕЛЕ
                        string textData = parseText(node_tr.InnerText);
                        if (textData.Length == 0 || textData.Contains("Page"))
                            continue; // Пропустить заголовок страницы, даже если он вырезан
                        else if (textData == "ДОХОДЫ:" || textData == "ВЫПОЛНЕНИЕ РАБОТ:")
                        {
                            // >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>СОЗДАТЬ НОВЫЙ РАЗДЕЛ
                            section = new FinanceReportTable();
                            section.Title = textData;
                            result.Tables.Add(section);
                            continue;
                        }
                        if (section == null)
                            continue; // Пропустить неважные строки, те строки, которые
                                      // выше опознанного раздела, потому что отчёту потом
                                      // лучше с этим не работать + гарантия, что в этом
                                      // массиве никогда не ссылочный null

                        // :::::::::::::::::::::::::::::::::::::::::::ИЗВЛЕЧЬ ДАННЫЕ О СТОЛБЦАХ
                        HtmlAgilityPack.HtmlNodeCollection node_tds = reader._Filter(node_tr, (x) => x.Name == "td");
                        // ::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::[s] ЗАГОЛОВОК
                        if (section.Headers == null)
                        {
                            section.Headers = new string[node_tds.Count];
                            for (int j = 0; j < node_tds.Count; ++j)
                                section.Headers[j] = parseText(node_tds[j].InnerText);
                            continue;
                        }
                        // ::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::[v] СТРОКА
                        if (node_tds.Count == section.Headers.Length)
                        {
                            // Совпадение заголовка и строки - строка п/ф р/о; в настоящей таблице
                            // нет другого подхода кроме решения такого рода - нет обозначения тегов
                            // или особых классов
                            string[] node_trds = new string[node_tds.Count];
                            for (int j = 0; j < node_tds.Count; ++j)
                                node_trds[j] = parseText(node_tds[j].InnerText);
                            section.Rows.Add(node_trds);
                            continue;
                        }
                        // ::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::[x] ЧТО-ТО ДРУГОЕ
                        break;
                    }
                }

                reader.Dispose();

                return new Table()
                {
                    FinanceReport = result
                };
            }
            #endregion

            public ImportFormStructure(Form_gkhkhv importForm)
            {
                Houses = new List<House>();
                this.importForm = importForm;
            }
            public void Dispose()
            {
                Houses.Clear();
            }
            public class House
            {
                public Table Info { get; set; }
                public List<Page> Pages { get; set; }
                /// <summary>
                /// Returns the first page whose title matches exactly, or null. FillDataBase relies
                /// on the null to skip tabs that were disabled, absent or given no parser.
                /// </summary>
                public Page this[string pageName]
                {
                    get
                    {
                        for (int i = 0; i < Pages.Count; ++i)
                            if (Pages[i].Title == pageName)
                                return Pages[i];
                        return null;
                    }
                }

                public House()
                {
                    Info = new Table();
                    Pages = new List<Page>();
                }
                /// <summary>
                /// Reads the street and house cells of Info, which ParseHouse fills right after
                /// creating the house.
                /// </summary>
                public override string ToString()
                {
                    string houseAddress = Info.Rows[0][0] + ", " + Info.Rows[0][1];
                    return houseAddress;
                }
            }
            public class Page
            {
                public string Title { get; set; }
                public List<Table> Tables { get; set; }

                public Page(string title)
                {
                    Title = title;
                    Tables = new List<Table> { };
                }
                public override string ToString()
                {
                    string houseTableName = Title;
                    return houseTableName;
                }
            }
            public class Table
            {
                /// <summary>
                /// Set only on the per-year and per-month tables built by PageParser_default.
                /// </summary>
                public bool IsIncremented { get; set; }

                public DateTime DateBegin { get; set; }
                public DateTime DateEnd { get; set; }

                public string Title { get; set; }
                public string[] Headers { get; set; }
                public List<string[]> Rows { get; set; }

                public FinanceReport FinanceReport { get; set; }

                /// <summary>
                /// Returns the first row whose cell at value_index equals value exactly. If none
                /// does, it returns a new array of 100 nulls, so a caller indexing a cell gets null
                /// rather than an exception.
                /// </summary>
                public string[] FindRow(string value, int value_index)
                {
                    for (int i = 0; i < Rows.Count; ++i)
                        if (value == Rows[i][value_index])
                            return Rows[i];
                    return new string[100];
                }
                /// <summary>
                /// Example: FindRow("Этажность", 0, 1) gives the value beside that key, or null.
                /// </summary>
                public string FindRow(string value, int value_index, int return_index)
                {
                    return FindRow(value, value_index)[return_index];
                }

                public Table()
                {
                    Rows = new List<string[]>();
                    IsIncremented = false;
                }
                public override string ToString()
                {
                    // Example: "01.01.2015-31.12.2015 (фин.отчёт)" for a finance report table.
                    string text = string.Format("{0:dd.MM.yyyy}-{1:dd.MM.yyyy}", DateBegin, DateEnd);
                    if (FinanceReport != null)
                        text += " (фин.отчёт)";
                    return text;
                }
            }

            /// <summary>
            /// Holds a report's sections. The amurstm and gilproekt mappers find them by Title,
            /// while the dv-soyz mapper takes them by index.
            /// </summary>
            public class FinanceReport
            {
                public List<FinanceReportTable> Tables { get; set; }
                public FinanceReport()
                {
                    Tables = new List<FinanceReportTable>();
                }
            }
            /// <summary>
            /// Таблица, которая разбита на разделы. Данная таблица работает только с одним разделом за раз.
            /// </summary>
            public class FinanceReportTable : Table
            {
                public override string ToString()
                {
                    return Title + " [раздел фин.отчёта]";
                }
            }
            /// <summary>
            /// Every TableParser_* gets the tab URL too, so a parser can send follow-up requests,
            /// as TableParser_method4 does.
            /// </summary>
            private delegate Table TableParser(string url, string html);
        }

        /// <summary>
        /// Excel counterpart of ImportFormStructure. It downloads the same house list but keeps
        /// only each house's address and copies cells with colspan, rowspan and header flag into
        /// ExcelTable rows. FillDataBase turns each page index into one sheet.
        /// </summary>
        private class ExcelStructure : IImportStructure, IDisposable
        {
            private string url_main;
            /// <summary>
            /// Progress counter shared by the parsing threads and incremented inside lock(this).
            /// </summary>
            private volatile int houseLogNumber;

            public List<House> Houses { get; set; }

            private Setting_gkhkhv setting;
            private Form_gkhkhv importForm;

            public ExcelStructure(Form_gkhkhv importForm)
            {
                Houses = new List<House>();
                this.importForm = importForm;
            }
            public void Dispose()
            {
                Houses.Clear();
            }

            /// <summary>
            /// Repeats the list download, input clamping and threaded parsing of
            /// ImportFormStructure.FillStructure. That caller has already applied the
            /// increment-date defaults and Request.WriteRequestLog.
            /// </summary>
            public void FillStructure(string url)
            {
                setting = importForm.importSetting as Setting_gkhkhv;
                url_main = Regex.Match(url, @"^(.*[.]ru)[/]").Groups[1].Value;

                Logs.WriteLogInfo("Получение списка МКД...");
                // Таблица со списком МКД
                string maintable = Form_gkhkhv.GetHTML_mainTable(url, setting);
                HTMLReader reader = new HTMLReader(maintable);
                HtmlAgilityPack.HtmlNodeCollection houseCollection = reader._FindElements(reader.MainNode, (x) =>
                    x.Name == "table"
                    && x.Attributes["class"] != null
                    && x.Attributes["class"].Value == "adminlist"
                    && x.Attributes["rules"] == null);
                houseCollection = reader._Filter(houseCollection[0], (x) => x.Name == "tr");

                #region Защита от неправильного ввода
                if (!(setting.ThreadsCount > 0))
                    setting.ThreadsCount = 1;
                if (setting.MaxMKDDownload < 0)
                    setting.MaxMKDDownload = 0;
                int countNN = setting.MaxMKDDownload == 0 ? houseCollection.Count : Math.Min(houseCollection.Count, setting.MaxMKDDownload);
                if (setting.ThreadsCount > countNN)
                    setting.ThreadsCount = countNN;
                #endregion

                // Парсинг таблицы в очереди
                ThreadQueue threads = new ThreadQueue(setting.ThreadsCount, houseCollection.Count);
                threads.Start((index) =>
                {
                    threads.TasksCount = setting.MaxMKDDownload == 0
                        ? houseCollection.Count
                        : Math.Min(houseCollection.Count, setting.MaxMKDDownload);
                    ExcelStructure.House house = ParseHouse(houseCollection[index].InnerHtml, threads.TasksCount);
                    // ParseHouse here always builds a house, but it is not kept in OnlyDownload
                    // mode.
                    if (!setting.OnlyDownload)
                        lock (Houses)
                            Houses.Add(house);
                });
                int request_retryCount = Request.RetryCount;
                threads.Join(() =>
                {
                    importForm.CheckCancel();
                    Request.WriteRequestLog = setting.WriteRequestLog;
                    Request.RetryCount = setting.ForciblyWebRequest ? -1 : request_retryCount;
                    // Перерыв между парсингом ссылок, потому что этот сайт обычно обижался на спешку
                    System.Threading.Thread.Sleep(500);
                });

                reader.Dispose();
            }

            /// <summary>
            /// На случай, если потребуется сдвинуть порядок страниц, или из-за того,
            /// что надо только несколько страниц искать, эта функция определяет
            /// что искать, понадобную обработку для страницы
            /// </summary>
            /// <param name="pageTitle">Заголовок страницы</param>
            /// <returns>Соответствующий обработчик для страницы</returns>
            private PageParser ChoosePageParser(string pageTitle)
            {
                // One generic wrapper handles every standard tab, including "Начисления и оплаты"
                // and "Планы выполнения работ", because cells are copied as they are. "Общая
                // информация по дому" has no Excel parser.
                bool isEnabled = IsPageEnabled(pageTitle);
                if (!isEnabled) return null;
                switch (pageTitle)
                {
                    // Стандартная таблица (Стандарт)
                    case "Содержание общего имущества МКД":
                    case "Текущий и капитальный ремонт":
                    case "Начисления и оплаты":
                    case "Прочие статьи затрат":
                    case "Планы выполнения работ":
                    case "Снижение оплаты по содержанию и ремонту МКД":
                    case "Снижение оплаты за коммунальные услуги":
                    case "Факты выявления услуг ненадлежащего качества":
                    case "Объемы потребления коммунальных ресурсов":
                    case "Тарифы по содержанию и ремонту МКД":
                        return PageParser_default;
                    // Финансовый результат
                    case "Финансовый результат":
                        return PageParser_finresult;
                    default:
                        return null;
                }
            }
            private ExcelStructure.House ParseHouse(string html_tr, int housesCount)
            {
                // Входная информация о доме, исходник таблицы на главной странице
                // Андроголическая HTML разметка предполагает исключения для получения данных
                HTMLReader reader_house = new HTMLReader(html_tr);
                HtmlAgilityPack.HtmlNodeCollection tds = reader_house._Filter(reader_house.MainNode, (x) => x.Name == "td");
                // Uses the same "street, house" form as the database address key.
                House house = new House();
                house.Address = parseText(tds[0].InnerText) + ", " + parseText(tds[1].InnerText);

                lock (this) Logs.WriteLogInfo("({0}/{1}) Обработка МКД... [{2}]", ++houseLogNumber, housesCount, house.ToString());
                // Страницы с данными об МКД
                tds = reader_house._FindElements(tds[6], (x) => x.Name == "a");
                for (int i = 0; i < tds.Count; ++i)
                {
                    HtmlAgilityPack.HtmlNode img = reader_house._Filter(tds[i], (x) => x.Name == "img")[0];
                    string title = parseText(img.Attributes["title"].Value);
                    PageParser pageParser = ChoosePageParser(title);
                    if (pageParser == null)
                        continue;

                    // The link URL is built only for tabs that have a parser.
                    string url = url_main + tds[i].Attributes["href"].Value;

                    if (!setting.multiThreadMode)
                        Logs.WriteLogInfo(" ({0}/{1}) Получение вкладки \"{2}\"...", i + 1, tds.Count, title);
                    PageType pageType = GetPageType(title);
                    if (pageType == PageType.Unknown)
                        continue; // Пропустить запрос вкладки, если её невозможно распарсить
                    string urlPage;
                    // Only the whole range is requested; this path has no yearly or monthly
                    // tables. The finance tab gets its plain page here and fetches its reports
                    // itself.
                    if (pageType == PageType.WithDatePeriod)
                        urlPage = Form_gkhkhv.GetHTML_withDatePeriod(url, setting.DateBegin, setting.DateEnd, setting);
                    else
                        urlPage = Form_gkhkhv.GetHTML_withoutDatePeriod(url, setting);
                    // The page is added even when null, as in OnlyDownload mode, but such houses
                    // are not kept.
                    ExcelStructure.Page page = pageParser(title, url, urlPage);
                    house.Pages.Add(page);
                }
                reader_house.Dispose();

                return house;
            }

            /// <summary>
            /// В зависимости от заданного имени страницы, указывается
            /// включена ли страница для парсинга
            /// </summary>
            /// <param name="pageTitle">Заголовок страницы</param>
            /// <returns>True - в парсинг, false - страницы не существует или не
            /// поддерживается</returns>
            private bool IsPageEnabled(string pageTitle)
            {
                // Uses the excel_pageN flags, which are numbered differently from dataset_pageN:
                // tariffs are 10 here and the general-info tab has no flag.
                switch (pageTitle)
                {
                    case "Содержание общего имущества МКД":
                        return setting.excel_page1;
                    case "Текущий и капитальный ремонт":
                        return setting.excel_page2;
                    case "Начисления и оплаты":
                        return setting.excel_page3;
                    case "Прочие статьи затрат":
                        return setting.excel_page4;
                    case "Планы выполнения работ":
                        return setting.excel_page5;
                    case "Снижение оплаты по содержанию и ремонту МКД":
                        return setting.excel_page6;
                    case "Снижение оплаты за коммунальные услуги":
                        return setting.excel_page7;
                    case "Факты выявления услуг ненадлежащего качества":
                        return setting.excel_page8;
                    case "Объемы потребления коммунальных ресурсов":
                        return setting.excel_page9;
                    case "Тарифы по содержанию и ремонту МКД":
                        return setting.excel_page10;
                    case "Финансовый результат":
                        return setting.excel_page11;
                    default:
                        return false;
                }
            }
            #region Оболочки обработчиков страниц

            private ExcelStructure.Page PageParser_default(string title, string url, string html_page)
            {
                // With OnlyDownload the page HTML has already been fetched by ParseHouse, so
                // nothing is parsed and null is returned.
                if (setting.OnlyDownload)
                    return null;

                ExcelStructure.Page page = new ExcelStructure.Page();
                page.Title = title;
                
                HTMLReader reader = new HTMLReader(html_page);
                HtmlAgilityPack.HtmlNodeCollection tables = reader._FindElements(reader.MainNode, (x) =>
                    x.Name == "table"
                    && x.Attributes["class"] != null
                    && x.Attributes["class"].Value == "adminlist"
                    );
                HtmlAgilityPack.HtmlNodeCollection trs, tds;

                ExcelTable excelTable = new ExcelTable();
                // charTables are the thead elements of the first adminlist table; charRows are the
                // tr nodes _Filter returns for the table itself.
                HtmlAgilityPack.HtmlNodeCollection charTables = reader._Filter(tables[0], (x) => x.Name == "thead");
                HtmlAgilityPack.HtmlNodeCollection charRows = reader._Filter(tables[0], (x) => x.Name == "tr");
                // The first thead row becomes MainHeader, and the remaining thead rows become
                // header rows that keep their spans.
                if (charTables.Count > 0)
                {
                    trs = reader._Filter(charTables[0], (x) => x.Name == "tr");
                    // [0][th] - первое обязательное заголовок - только нулевой колонка является объединённым с другим (colspan="2")
                    page.MainHeader = parseText(trs[0].InnerText);
                    // [1 ... n][th]
                    for (int i = 1; i < trs.Count; i++)
                    {
                        tds = reader._Filter(trs[i], (x) => x.Name == "td" || x.Name == "th");
                        ExcelTable.TR excelRow = new ExcelTable.TR();
                        for (int j = 0; j < tds.Count; j++)
                        {
                            ExcelTable.TD td = new ExcelTable.TD();
                            td.isHeader = true;
                            var thisTd = tds[j];
                            // colspan and rowspan are kept on each cell for ExcelWriter.
                            if (thisTd.Attributes["colspan"] != null)
                                td.colspan = Convert.ToInt32(thisTd.Attributes["colspan"].Value);
                            if (thisTd.Attributes["rowspan"] != null)
                                td.rowspan = Convert.ToInt32(thisTd.Attributes["rowspan"].Value);
                            td.Value = parseText(thisTd.InnerText);
                            excelRow.Columns.Add(td);
                        }
                        excelTable.Rows.Add(excelRow);
                    }
                }
                
                // [n][tr] - tr
                for (int i = 0; i < charRows.Count; ++i)
                {
                    ExcelTable.TR excelRow = new ExcelTable.TR();
                    tds = reader._Filter(charRows[i], (x) => x.Name == "td" || x.Name == "th");
                    for (int j = 0; j < tds.Count; ++j)
                    {
                        ExcelTable.TD td = new ExcelTable.TD();
                        // In body rows only th cells are flagged as headers.
                        if (tds[j].Name == "th") td.isHeader = true;
                        var thisTd = tds[j];
                        if (thisTd.Attributes["colspan"] != null)
                            td.colspan = Convert.ToInt32(thisTd.Attributes["colspan"].Value);
                        if (thisTd.Attributes["rowspan"] != null)
                            td.rowspan = Convert.ToInt32(thisTd.Attributes["rowspan"].Value);
                        td.Value = parseText(thisTd.InnerText);
                        excelRow.Columns.Add(td);
                    }
                    excelTable.Rows.Add(excelRow);
                }
                page.Tables.Add(excelTable);

                return page;
            }
            /// <summary>
            /// Handles the option list and year filter like PageParser_finresult, but the year is
            /// taken only from the digits after the second dot. For each report in range it finds
            /// the first tr with valign="top", takes the tables inside it from the third one on,
            /// and copies every cell into one ExcelTable captioned with the year.
            /// </summary>
            private ExcelStructure.Page PageParser_finresult(string title, string url, string html_page)
            {
                ExcelStructure.Page page = new ExcelStructure.Page();
                page.Title = title;

                // Пример значений списка отчётов:
                // <select name='homerefhead' class='bk_input' id='homerefhead' onchange='document.form1.submit();'>
                // [0][1] : <option value='homerefdvhead8360.html'>08.07.2014</option>
                // [0][2] : <option value='homerefdvhead69833.html'>05.02.2015</option> [!]
                // [0][3] : <option value='homerefdvhead84646.html'>09.06.2015</option>
                // [0][4] : <option value='homerefdvhead90878.html'>12.08.2015</option>
                // [0][5] : <option value='homerefdvhead95776.html'>19.10.2015</option>
                // [0][6] : <option value='homerefdvhead98469.html'>30.12.2015</option>
                // [0][7] : <option value='homerefdvhead102013.html'>21.04.2016</option>
                // [0][8] : <option value='homerefdvhead103761.html'>14.06.2016</option>
                // [0][9] : <option value='homerefdvhead104840.html'>16.06.2016</option>
                // [0][10] : <option value='homerefdvhead106712.html'>17.06.2016</option>
                // [0][11] : <option value='homerefdvhead107222.html'>17.07.2016</option>
                // </select>

                List<string> listValues = new List<string>();
                List<int> listYears = new List<int>();
                HTMLReader reader = new HTMLReader(html_page);
                var options = reader.GetElementById("homerefhead").ChildNodes;
                // Пропуск 0, 1-го, потому что 0 нет данных, а 1 #Text с '\r\n\t'
                for (int i = 2; i < options.Count; i += 2)
                {
                    var node_option = options[i];
                    var node_year = options[i];
                    string optValue = node_option.Attributes["value"].Value;
                    string optText = node_year.InnerText;
                    string optYear = Regex.Match(optText, @"\d*[.]\d*[.](\d*)").Groups[1].Value;
                    int numberYear = int.Parse(optYear);
                    listValues.Add(optValue);
                    listYears.Add(numberYear);
                }
                reader.Dispose();

                // Заполнение excel
                int year_begin = setting.DateBegin.Year;
                int year_end = setting.DateEnd.Year;

                for (int i = 0; i < listYears.Count; ++i)
                {
                    int year = listYears[i];
                    if (year_begin > year || year > year_end)
                        continue;

                    if (!setting.multiThreadMode)
                        Logs.WriteLogInfo("  Получение фин.отчёта за " + year + " год...");
                    string html = Form_gkhkhv.GetHTML_fromId(url, listValues[i], setting);

                    ExcelTable excelTable = new ExcelTable();
                    excelTable.Caption = year.ToString();
                    reader = new HTMLReader(html);
                    // Only the first tr with valign="top" is searched for tables.
                    var tables = reader._FindElements(reader.MainNode, (x) => x.Name == "tr"
                        && x.Attributes.Contains("valign") && x.Attributes["valign"].Value == "top");
                    tables = reader._FindElements(tables[0], (x) => x.Name == "table");
                    // j starts at 2, so the first two tables inside that row are not copied.
                    for (int j = 2; j < tables.Count; ++j)
                    {
                        var trs = reader._Filter(tables[j], (x) => x.Name == "tr");
                        foreach (var tr in trs)
                        {
                            ExcelTable.TR excelRow = new ExcelTable.TR();
                            var tds = reader._Filter(tr, (x) => x.Name == "td" || x.Name == "th");
                            for (int k = 0; k < tds.Count; ++k)
                            {
                                ExcelTable.TD td = new ExcelTable.TD();
                                if (tds[k].Name == "th") td.isHeader = true;
                                var thisTd = tds[k];
                                if (thisTd.Attributes["colspan"] != null)
                                    td.colspan = Convert.ToInt32(thisTd.Attributes["colspan"].Value);
                                if (thisTd.Attributes["rowspan"] != null)
                                    td.rowspan = Convert.ToInt32(thisTd.Attributes["rowspan"].Value);
                                td.Value = parseText(thisTd.InnerText);
                                excelRow.Columns.Add(td);
                            }
                            excelTable.Rows.Add(excelRow);
                        }
                    }
                    page.Tables.Add(excelTable);
                }

                return page;
            }
            #endregion

            #region Структура

            /// <summary>
            /// Многоквартирный дом (МКД)
            /// </summary>
            public class House
            {
                public string Address { get; set; }
                public List<Page> Pages { get; set; }

                public House()
                {
                    Pages = new List<Page>();
                }
                public override string ToString()
                {
                    return Address;
                }
            }

            /// <summary>
            /// Web-страница с конкретным заголовком
            /// </summary>
            public class Page
            {
                public string Title { get; set; }
                public string MainHeader { get; set; }
                public List<ExcelTable> Tables { get; set; }

                public Page()
                {
                    Tables = new List<ExcelTable> { };
                }
                public override string ToString()
                {
                    return Title;
                }
            }
            #endregion

            /// <summary>
            /// html_page is the tab page ParseHouse already fetched. url is passed so the finance
            /// wrapper can request individual reports.
            /// </summary>
            private delegate ExcelStructure.Page PageParser(string title, string url, string html_page);
        }

        /// <summary>
        /// How a tab is requested, as chosen by GetPageType: with month and year form fields, as a
        /// plain request, through the finance report list, or not at all.
        /// </summary>
        private enum PageType
        {
            WithDatePeriod,
            WithoutDatePeriod,
            FinanceResult,
            Unknown
        }
    }
}

/*
 * Enumerates object kinds, each paired with a Russian name in its Description attribute; that text
 * can be read by reflection to show a kind or to match one.
 */
using System.ComponentModel;

namespace GkhImport.OneSImport.ClassModel
{
    /// <summary>
    /// Marked Obsolete, so every use of this enum is flagged as obsolete when the project is built.
    /// </summary>
    [System.Obsolete]
    public enum Aggregate
    {
        //Простые
        [Description("Константа")]
        Const,
        [Description("Справочник")]
        Reference,
        [Description("Перечисление")]
        Enum,
        [Description("Документ")]
        Document,
        [Description("Регистр")]
        Register,
        [Description("ПланСчетов")]
        ChartOfAccounts,
        [Description("Счет")]
        Account,
        [Description("ВидСубконто")]
        SubcontoKind,
        [Description("Операция")]
        Operation,
        [Description("БухгалтерскиеИтоги")]
        BookkeepingTotals,
        [Description("ЖурналРасчетов")]
        CalcJournal,
        [Description("ВидРасчета")]
        CalculationKind,
        [Description("ГруппаРасчетов")]
        CalculationGroup,

        /// <summary>
        /// The members after the blank line continue the same numbering: Const is 0 and Calendar is
        /// 13. Moving any member therefore changes the numbers of the members after it.
        /// </summary>
        [Description("Календарь")]
        Calendar,
        [Description("Запрос")]
        Query,
        [Description("Текст")]
        Text,
        [Description("Таблица")]
        Table,
        [Description("СписокЗначений")]
        ValueList,
        [Description("ТаблицаЗначений")]
        ValueTable,
        [Description("Картинка")]
        Picture,
        [Description("Периодический")]
        Pereodic,

        [Description("ФС")]
        FS,
        [Description("XBase")]
        Xbase,
    }
}

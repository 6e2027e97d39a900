/*
 * Keeps a fixed catalogue of expected workbook sheet names and reports which ones were seen; each
 * entry has a section name and a presence flag. A caller marks every sheet name it finds with
 * IsSheetPresent, can check membership with IsSheetContains, and then asks GetSheetPresentFalse
 * for the entries still unmarked. The presence flags live on the SheetDescription objects held in
 * SheetList, so all marks must be made before the query for its answer to be complete. Entries
 * created with the flag already true never show up as missing.
 */
using System.Collections.Generic;
using System.Linq;

namespace GkhImport.DataTranferScheme
{
    /// <summary>
    /// Each instance builds its own catalogue when it is created, so two schemes never see each
    /// other's marks.
    /// </summary>
    public class SheetDataScheme
    {
        /// <summary>
        /// Despite its name and void return, this sets Present to true on the first entry whose
        /// name matches. An unknown name, or null, changes nothing and raises no error, and marking
        /// a name twice is harmless.
        /// </summary>
        public void IsSheetPresent(string nameSheet)
        {
            // The string comparison is ordinal and case sensitive, so "ду", or a name with
            // trailing spaces, will not match "ДУ".
            var items = SheetList.FirstOrDefault(x => x.SheetName == nameSheet);
            if (items != null) items.Present = true;
        }

        /// <summary>
        /// Reports only whether the name is in the catalogue, whatever its Present flag, using the
        /// same exact match as IsSheetPresent.
        /// </summary>
        public bool IsSheetContains(string nameSheet)
        {
            var items = SheetList.FirstOrDefault(x => x.SheetName == nameSheet);
            if (items != null)
                return true;
            return false;
        }

        /// <summary>
        /// FindAll returns a new list, so adding to it or removing from it leaves SheetList
        /// untouched. The entries are the same objects, though, so changing a flag on one changes
        /// the catalogue. Example: after marking only "ДУ" and "ЛС", every other entry created with
        /// false is returned, while "info" is not, because it started as true.
        /// </summary>
        public List<SheetDescription> GetSheetPresentFalse()
        {
            return SheetList.FindAll(delegate (SheetDescription x) { return x.Present == false; });
        }

        /// <summary>
        /// Builds a new list on each call and takes each entry's starting flag from the third
        /// argument. The last fourteen entries, from "Платежки (жилищные услуги)" onward, start
        /// true; all earlier ones start false. Several names share a section, for example "ДУ",
        /// "УО" and "Устав".
        /// </summary>
        static List<SheetDescription> GetSheetDesc()
        {
            // Names need to stay distinct, because IsSheetPresent marks only the first match: a
            // repeated name would leave its second entry unmarked and always reported by
            // GetSheetPresentFalse.
            return new List<SheetDescription>()
            {
                new SheetDescription("ДУ",   "Договора управления", false),
                new SheetDescription("УО",   "Договора управления", false),
                new SheetDescription("КомУслОжф", "Услуги ОЖФ", false),
                new SheetDescription("ДопУслОжф", "Услуги ОЖФ", false),
                new SheetDescription("ДУОтч","Отчёт о выполнении ДУ", false),
                new SheetDescription("ДУИнфоРПЖП", "Информация о размере платы за жилое помещение ДУ", false),
                new SheetDescription("Устав",   "Договора управления", false),
                new SheetDescription("ЛС",  "Лицевые счета", false),
                new SheetDescription("ПрУч",  "Приборы учета", false),
                new SheetDescription("ПоказПрУч",  "Показания приборов учета", false),
                new SheetDescription("ОЖФ",  "ОЖФ", false),
                new SheetDescription("Под",  "Подъезды", false),
                new SheetDescription("Помещения", "Помещения", false),
                new SheetDescription("ОЖФДопИнф", "Описания ОЖФ", false),
                new SheetDescription("КонстЭлемОЖФ", "Конструктивные элементы", false),
                new SheetDescription("ВнутрСистемыОЖФ", "Внутридомовые сети", false),
                new SheetDescription("ЛифтыОЖФ", "Лифты", false),
                new SheetDescription("ОсмВнутр", "Внутриквартирный осмотр",  false),
                new SheetDescription("ОсмВент", "Осмотр вентканалов и дымоходов", false),
                new SheetDescription("ОсмИнж", "Осмотр инженерных сетей", false),
                new SheetDescription("ОсмКрышЖест", "Осмотр крыши с жесткой кровлей", false),
                new SheetDescription("ОсмКрышМяг", "Осмотр крыши с мягкой кровлей", false),
                new SheetDescription("ОсмМОП", "Осмотр мест общего пользования и подвальных помещений", false),
                new SheetDescription("ОсмМусор", "Осмотр мусоропровода", false),
                new SheetDescription("ОсмСтенКирп", "Осмотр наружных каменных конструкций кирпичного дома", false),
                new SheetDescription("ОсмСтенПан", "Осмотр наружных каменных конструкций крупнопанельного дома", false),
                new SheetDescription("ОсмСтенДер", "Осмотр наружных конструкций деревянного дома", false),
                new SheetDescription("ОсмПечи", "Осмотр печей", false),
                new SheetDescription("ОсмЭЭ", "Осмотр электрических сетей", false),
                new SheetDescription("Платёжные документы",   "Начисления", false),
                new SheetDescription("Платежки (услуги)", "Начисления", false),
                new SheetDescription("Неустойки и судебные расходы", "Начисления", false),
                new SheetDescription("Задолженности", "Начисления", false),
                new SheetDescription("ДОИ",   "ДОИ", false),
                new SheetDescription("ОплатыДОИ",   "ДОИ, ОплатыДОИ", false),
                new SheetDescription("Оплаты",   "Оплаты и Квитирования", false),
                new SheetDescription("Оплаты2",   "Оплаты и Квитирования", false),
                new SheetDescription("КомУсл",  "Справочники организации", false),
                new SheetDescription("ДопУсл",  "Справочники организации", false),
                new SheetDescription("ОргУсл",  "Справочники организации", false),
                new SheetDescription("ДРСО",  "Договор ресурсоснабжения", false),
                new SheetDescription("ДРСО Предмет договора",  "Договор ресурсоснабжения", false),
                new SheetDescription("ДРСО ОЖФ", "Договор ресурсоснабжения", false),
                new SheetDescription("ДРСО Показатель качества", "Договор ресурсоснабжения", false),
                new SheetDescription("ДРСО Темп", "Договор ресурсоснабжения", false),
                new SheetDescription("Перечни работ и услуг",   "Перечни работ и услуг", false),
                new SheetDescription("Планирование работ и услуг",  "Перечни работ и услуг", false),
                new SheetDescription("Фиксация работ и услуг", "Перечни работ и услуг", false),
                new SheetDescription("Оценка Качества",  "Оценка Качества", false),
                new SheetDescription("ДОУ",   "ДОУ", false),
                new SheetDescription("ДОУОЖФ", "ДОУ", false),
                new SheetDescription("ДОУАкты", "ДОУ", false),
                new SheetDescription("ДОУОпл", "ДОУ", false),
                new SheetDescription("Протоколы", "Протоколы", false),
                new SheetDescription("ПротоколыВопросы", "Протоколы", false),
                new SheetDescription("ПротоколыИнициаторы", "Протоколы", false),
                new SheetDescription("ПККУ", "Объем и качество коммунальных услуг", false),
                new SheetDescription("ОКУ", "Объем и качество коммунальных услуг", false),
                new SheetDescription("Перерывы", "Периоды перерыва коммунальных услуг", false),
                new SheetDescription("Обращения", "Обращения потребителей", false),
                new SheetDescription("Страховые продукты", "Страховые продукты", false),
                new SheetDescription("КоопТСЖ", "Собственники и члены ТСЖ, кооператива", false),
                new SheetDescription("ОценкаCост",   "Служебные листы", false),
                new SheetDescription("Платежки (жилищные услуги)",   "Служебные листы", true),
                new SheetDescription("Платежки (Доп услуги)",   "Служебные листы", true),
                new SheetDescription("Платежки (Коммунальные услуги)",   "Служебные листы", true),
                new SheetDescription("ЕдИзм", "Служебные листы" , true),
                new SheetDescription("info",   "Служебные листы", true),
                new SheetDescription("Справочники",   "Служебные листы", true),
                new SheetDescription("Помещения1", "Служебные листы", true ),
                new SheetDescription("ЛС1", "Служебные листы", true ),
                new SheetDescription("old_ОЖФДопИнф",  "Служебные листы" , true),
                new SheetDescription("customОЖФДопИнф",  "Служебные листы" , true),
                new SheetDescription("ВРПлан",  "Служебные листы" , true),
                new SheetDescription("ДОУОсн",  "Служебные листы" , true),
                new SheetDescription("Контрагенты",  "Служебные листы" , true),
                new SheetDescription("ОбъемКачество",  "Служебные листы" , true)
            };
        }

        /// <summary>
        /// Filled once per instance from GetSheetDesc. The property has no setter, but the list
        /// itself is mutable, so callers can still add, remove or reorder entries.
        /// </summary>
        public List<SheetDescription> SheetList { get; } = GetSheetDesc();
    }
}

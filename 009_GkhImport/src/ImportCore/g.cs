/*
 * Holds process-wide state for the import: a flag marking that a long task was interrupted, and
 * one shared Relation table filled once with the allowed text values for many code groups, from
 * existence flags and building equipment types to structural elements, resources, units, work
 * kinds and identity documents. The static constructor registers every group under an upper-case
 * key, with one AddRelation call per value; any strings after the first one in a call are grouped
 * with it. C# runs the static constructor before any static member is first used, so rel is fully
 * filled before any code can read it. Two factory methods return database connections. One casts
 * the result of Global.CreateDataBaseConnection to a Firebird connection, and the other builds an
 * SQLite connection string with fixed settings and returns an unopened connection.
 */
using FenveVik;
using System;
using System.Data.SQLite;


namespace GkhImport.ImportCore
{
    // 
    // класс для глобальных одиночных объектов и типов под конкретную задачу импорта
    // 
    static class g
    {
        // признак, что долгая задача была прервана пользователем
        internal static bool breaking;

        // объект для трансляции (преобразования) типов объектов
        public static Relation rel;

        /// <summary>
        /// Runs once per process, before the first access to breaking, rel or either factory
        /// method. If any call in it throws, the runtime wraps the error in a
        /// TypeInitializationException, and every later use of g fails the same way for the rest of
        /// the process.
        /// </summary>
        static g()
        {
            // A static bool already starts as false, so this assignment only makes the starting
            // state explicit. Nothing else in this class sets the flag back after a task is
            // interrupted.
            breaking = false;

            // The table must exist before the first AddRelation call. Every group below goes into
            // this one instance, and because rel is a public field, other code can reassign it
            // after this constructor has run.
            rel = new Relation();

            // константа обозначения Да в поле типа VARCHAR (String)
            String relType;
            // relType is reused as the group key for every block that follows. Each block sets it
            // once and then adds its values, so a call placed under the wrong block lands in the
            // group of the key set last.
            relType = "EXISTENCETYPE";
            // A call with a single string registers a value with no extra wordings. These three
            // calls make up the whole EXISTENCETYPE group, including the value for an unfilled
            // field.
            rel.AddRelation(relType, "Да");
            rel.AddRelation(relType, "Нет");
            rel.AddRelation(relType, "Не заполнено");

            // тип связи учетной системы для сбора показаний с учетом вновь устанавливаемых за год до замены
            relType = "MKDACCOUNTINSTALLTYPE";
            // The first string is the full wording, and the shorter string after it is grouped
            // with that entry. Every later call in this constructor keeps the same order: first
            // the entry, then its extras.
            rel.AddRelation(relType, "Отсутствует, установка не требуется", "установка не требуется");
            rel.AddRelation(relType, "Отсутствует, требуется установка", "требуется установка");
            rel.AddRelation(relType, "Установлен", "1");

            // тип датчика учетной системы для сбора показаний
            relType = "MKDACCOUNTTYPE";
            rel.AddRelation(relType, "Без интерфейса передачи данных");
            rel.AddRelation(relType, "С интерфейсом передачи данных");

            //тип мусоропровода здания
            relType = "MKDCHUTEPZKTYPE";
            rel.AddRelation(relType, "Квартирные", "квартирные");
            // One call can carry several extra strings; here three further wordings are grouped
            // with the first value.
            rel.AddRelation(relType, "На лестничной клетке", "лестничная клетка", "обособленные помещения на лестничной клетке");
            rel.AddRelation(relType, "Отсутствует");

            //тип связи МКД с коммунальной системой холодного водоснабжения
            relType = "MKDCOLDWSTYPE";
            rel.AddRelation(relType, "отсутствует");
            // Letter case differs between entries and groups, lower-case here and capitalised
            // elsewhere. The strings are passed exactly as written, so any case-insensitive
            // matching is up to Relation.
            rel.AddRelation(relType, "центральное", "централизованное", "центральная");
            rel.AddRelation(relType, "автономное");
            rel.AddRelation(relType, "нет данных", "Не заполнено");

            // тип системы водостоков МКД
            relType = "MKDDRAINTYPE";
            rel.AddRelation(relType, "отсутствует");
            rel.AddRelation(relType, "наружные водостоки");
            rel.AddRelation(relType, "внутренние водостоки");
            rel.AddRelation(relType, "смешанные");

            // тип связи МКД с коммунальной системой электроснабжения
            relType = "MKDELECTRICITYTYPE";
            rel.AddRelation(relType, "центральное", "централизованное");
            rel.AddRelation(relType, "отсутствует");
            rel.AddRelation(relType, "Комбинированное");

            // тип фасада МКД
            relType = "MKDFACADETYPE";
            rel.AddRelation(relType, "Соответствует материалу стен");
            rel.AddRelation(relType, "Оштукатуренный");
            rel.AddRelation(relType, "Окрашенный");
            rel.AddRelation(relType, "Облицованный плиткой");
            rel.AddRelation(relType, "Облицованный камнем");
            rel.AddRelation(relType, "Сайдинг");
            rel.AddRelation(relType, "Иной");

            // тип системы пожаротушения
            relType = "MKDFIRESYSTEMTYPE";
            rel.AddRelation(relType, "Автоматическая");
            rel.AddRelation(relType, "Пожарные гидранты");
            rel.AddRelation(relType, "Пожарный кран");
            rel.AddRelation(relType, "Отсутствует");

            // тип фундамента МКД
            relType = "MKDFOUNDATIONTYPE";
            rel.AddRelation(relType, "Ленточный");
            rel.AddRelation(relType, "Бетонные столбы");
            rel.AddRelation(relType, "Свайный");
            rel.AddRelation(relType, "Иной");
            rel.AddRelation(relType, "Столбчатый");
            rel.AddRelation(relType, "Сплошной");
            rel.AddRelation(relType, "Сборный");
            rel.AddRelation(relType, "Отсутствует");

            // тип связи домa с коммунальной системой газоснабжения
            relType = "MKDGASTYPE";
            rel.AddRelation(relType, "отсутствует");
            rel.AddRelation(relType, "центральное", "централизованное");
            rel.AddRelation(relType, "не центральное", "Автономное");

            // Тип связи МКД с системами теплоснабжения (выбор из перечня). (Основной, резервный, аварийный).
            relType = "MKDHEATINGTYPE";
            rel.AddRelation(relType, "центральное");
            // The argument list continues on the next source line, so all four trailing strings
            // belong to this one entry. Two of them differ from the first string only in
            // capitalisation and one doubled letter.
            rel.AddRelation(relType, "автономная котельная (крышная, встроено-пристроенная)",
                "Автономная котельная (крышная, встроенно-пристроенная)", "Автономная котельная", "автономное");
            rel.AddRelation(relType, "квартирное отопление (квартирный котел)", "поквартирное", "Квартирное отопление");
            rel.AddRelation(relType, "печное");
            rel.AddRelation(relType, "отсутствует");
            rel.AddRelation(relType, "Электроотопление");

            // Тип связи МКД с системами горячего водоснабжения (выбор из перечня). (Основной, резервный, аварийный).
            relType = "MKDHOTWSTYPE";
            rel.AddRelation(relType, "отсутствует");
            // Open and closed central supply are separate entries. The open-system wordings are
            // grouped with the generic central value here, while the closed-system wordings form
            // their own entry further down.
            rel.AddRelation(relType, "центральное", "централизованная открытая", "Центральное (открытая система)");
            rel.AddRelation(relType, "автономная котельная (крышная, встроено-пристроенная)", "автономная", "автономная котельная", "Автономная котельная (крышная, встроенно-пристроенная)");
            rel.AddRelation(relType, "квартирное (индивидуальный котел)", "Квартирное (квартирный котел)");
            rel.AddRelation(relType, "индивидуальный водонагреватель");
            rel.AddRelation(relType, "от дровяных колонок", "Печное");
            rel.AddRelation(relType, "Центральное (закрытая система)", "централизованная закрытая");

            // Способ управления МКД
            relType = "MANAGEBASETYPE";
            // Only the first of the three management entries carries extra strings. Short forms of
            // the other two are not grouped with anything in this table.
            rel.AddRelation(relType, "Предоставляется через договор управления", "договор", "договор управления");
            rel.AddRelation(relType, "Предоставляется через договор с ТСЖ или ЖСК");
            rel.AddRelation(relType, "Предоставляется через прямые договоры с собственниками");

            // Тип лифта в МКД
            relType = "MKDLIFTTYPE";
            rel.AddRelation(relType, "Пассажирский");
            rel.AddRelation(relType, "Грузовой");
            rel.AddRelation(relType, "Грузо-пассажирский", "Грузо - пассажирский");

            //тип крыши МКД (кровли)
            relType = "MKDROOFINGTYPE";
            rel.AddRelation(relType, "Из волнистых и полуволнистых асбестоцементных листов (шиферная)");
            rel.AddRelation(relType, "Из оцинкованной стали");
            rel.AddRelation(relType, "Из металлочерепицы");
            rel.AddRelation(relType, "Из профилированного настила", "Железобетонная");
            rel.AddRelation(relType, "Из рулонных материалов");
            rel.AddRelation(relType, "Мягкая (наплавляемая) крыша", "мягкая");
            rel.AddRelation(relType, "Из иного материала");

            //Тип крыши МКД
            relType = "MKDROOFTYPE";
            rel.AddRelation(relType, "Плоская");
            rel.AddRelation(relType, "Скатная");

            // Тип канализационной системы (выбор из перечня: центральное, автономное, отсутствует). Дополнительное имущество.
            relType = "MKDSEVERAGETYPE";
            rel.AddRelation(relType, "отсутствует");
            rel.AddRelation(relType, "центральная", "Централизованная", "Центральное");
            rel.AddRelation(relType, "автономная", "Автономное");
            rel.AddRelation(relType, "нет данных");

            //состояние МКД
            relType = "MKDSTATE";
            rel.AddRelation(relType, "исправный");
            rel.AddRelation(relType, "требующий кап. ремонта");
            rel.AddRelation(relType, "аварийный");
            rel.AddRelation(relType, "прочее", "Прочие");

            // тип МКД
            relType = "MKDTYPE";
            // Two of the three MKDTYPE entries pair a short form with a longer wording. The
            // blocked-housing entry has no extra string.
            rel.AddRelation(relType, "Многоквартирный", "Многоквартирный дом");
            rel.AddRelation(relType, "Жилой дом блокированной застройки");
            rel.AddRelation(relType, "Общежитие", "Специализированный жилищный фонд");

            // тип вентиляции
            relType = "MKDVENTILATIONTYPE";
            rel.AddRelation(relType, "отсутствует");
            rel.AddRelation(relType, "приточная вентиляция");
            rel.AddRelation(relType, "вытяжная вентиляция");
            rel.AddRelation(relType, "приточно-вытяжная вентиляция");

            // тип лица
            relType = "PERSONTYPE";
            rel.AddRelation(relType, "Юридическое лицо");
            rel.AddRelation(relType, "Должностное лицо");

            // элемент структуры домa
            relType = "PROPERTY";
            // PROPERTY mixes structural elements and building systems. The structural entries at
            // the top carry no extras, while several system entries further down carry short codes
            // and abbreviations as extra strings.
            rel.AddRelation(relType, "Фундаменты");
            rel.AddRelation(relType, "Подвалы");
            rel.AddRelation(relType, "Стены");
            rel.AddRelation(relType, "Перекрытия и покрытия");
            rel.AddRelation(relType, "Колонны и столбы");
            rel.AddRelation(relType, "Балки (ригели) перекрытий и покрытий");
            rel.AddRelation(relType, "Крыши");
            rel.AddRelation(relType, "Лестницы");
            rel.AddRelation(relType, "Фасады");
            rel.AddRelation(relType, "Перегородки");
            rel.AddRelation(relType, "Внутренняя отделка");
            rel.AddRelation(relType, "Полы помещений");
            rel.AddRelation(relType, "Оконные и дверные заполнения помещений");
            rel.AddRelation(relType, "Мусоропроводы");
            rel.AddRelation(relType, "Печи, камины и очаги");
            rel.AddRelation(relType, "Лифты");
            rel.AddRelation(relType, "Индивидуальные тепловые пункты и водоподкачки");
            // From here on, most entries are given colloquial names and short abbreviations as
            // extras. For example, the heating-system entry groups two further strings, including
            // a two-letter code, with its full name.
            rel.AddRelation(relType, "Системы вентиляции и дымоудаления", "вентиляция");
            rel.AddRelation(relType, "Система теплоснабжения", "отопление", "ЦО");
            rel.AddRelation(relType, "Система горячего водоснабжения", "горячее водоснабжение", "ГВС");
            rel.AddRelation(relType, "Система холодного водоснабжения", "холодное водоснабжение", "ХВС");
            rel.AddRelation(relType, "Система водоотведения", "канализация", "Канал", "Водоотведение");
            rel.AddRelation(relType, "Системы внутридомового газового оборудования", "газоснабжение", "Газ");
            rel.AddRelation(relType, "Система электроснабжения", "электроснабжение", "ЭЭ");
            rel.AddRelation(relType, "Электрооборудование, радио- и телеком.оборудование", "водостоки");
            rel.AddRelation(relType, "Компонент на тепловую энергию для ГВС", "ТепГВС");
            rel.AddRelation(relType, "Компонент на теплоноситель для ГВС", "КомпТепГВС");

            // ресурсы
            relType = "SERVICE";
            // Some extra SERVICE strings end in a colon and are stored exactly as written.
            // Trimming or handling of the colon, if any, is left to Relation or its callers.
            rel.AddRelation(relType, "Теплоснабжение", "Тепловая энергия:", "Отопление:", "отопление");
            rel.AddRelation(relType, "Электроснабжение", "Электрическая энергия:", "Электроснабжение:", "электроснабжение");
            rel.AddRelation(relType, "Газоснабжение", "Поставка газа:", "Газоснабжение:", "Газ:", "газоснабжение");
            rel.AddRelation(relType, "Горячее водоснабжение", "горячее водоснабжение", "Горячее водоснабжение:");
            rel.AddRelation(relType, "Холодное водоснабжение", "Холодная вода:", "Холодное водоснабжение:", "холодное водоснабжение");
            rel.AddRelation(relType, "Водоотведение", "Водоотведение:");
            rel.AddRelation(relType, "Тепловая энергия для нужд ГВС", "Тепловая энергия для подогрева холодной воды для нужд ГВС");
            rel.AddRelation(relType, "Холодная вода для нужд ГВС");
            rel.AddRelation(relType, "Газоснабжение для подогрева холодной воды для нужд ГВС");
            // The same text is also registered under PROPERTY; because values are added per group
            // key, it appears once in each of the two groups.
            rel.AddRelation(relType, "Компонент на тепловую энергию для ГВС");
            rel.AddRelation(relType, "Компонент на теплоноситель для ГВС");
            rel.AddRelation(relType, "Обращение с твердыми коммунальными отходами");

            // материал перекрытий
            relType = "TYPEOVERLAP";
            // Several wall-material words also appear here for floor slabs, but each group is
            // registered under its own key, so the two lists are filled independently.
            rel.AddRelation(relType, "Железобетонные");
            rel.AddRelation(relType, "Деревянные");
            rel.AddRelation(relType, "Смешанные");
            rel.AddRelation(relType, "Кирпичные");

            // материал стен
            relType = "TYPEWALLS";
            // The extras include abbreviated forms ending in a dot and a truncated stem. Each one
            // is registered exactly as typed, so an abbreviation not listed here is not grouped
            // with this entry by the table itself.
            rel.AddRelation(relType, "Деревянные", "деревянное", "дерев.", "деревянн");
            rel.AddRelation(relType, "Блочные", "блочное", "шл/блочн.");
            rel.AddRelation(relType, "Кирпичные", "кирпичное", "кирпич", "Каменные");
            rel.AddRelation(relType, "Панельные", "панельное", "Крупно панельные");
            rel.AddRelation(relType, "Монолитные");
            rel.AddRelation(relType, "Шлакоблочные");
            rel.AddRelation(relType, "Смешанные");
            rel.AddRelation(relType, "Иные", "Прочие");
            rel.AddRelation(relType, "Каменные, кирпичные");

            // единица измерения
            relType = "UNIT";
            // UNIT is the largest group: prices, rates per area or per person, and counting units.
            // Strings include trailing dots and spaces exactly as typed, and the table receives
            // them verbatim.
            rel.AddRelation(relType, "руб/куб.м");
            rel.AddRelation(relType, "руб./кВт.ч");
            rel.AddRelation(relType, "руб./Гкал");
            rel.AddRelation(relType, "куб.м/кв.м ");
            rel.AddRelation(relType, "кВт.ч/кв.м");
            // Short metric symbols with a digit are listed as extras of the Russian abbreviation,
            // next to the same abbreviation with a trailing dot.
            rel.AddRelation(relType, "кв.м", "м2", "кв.м.");
            rel.AddRelation(relType, "пог.м.", "пог.м");
            rel.AddRelation(relType, "шт.");
            rel.AddRelation(relType, "куб.м", "м3", "куб.м.");
            rel.AddRelation(relType, "Гкал");
            rel.AddRelation(relType, "Гкал/кв.м");
            rel.AddRelation(relType, "Гкал/час");
            rel.AddRelation(relType, "Гкал*час/кв.м");
            rel.AddRelation(relType, "Гкал/год");
            rel.AddRelation(relType, "чел.");
            rel.AddRelation(relType, "ед.");
            rel.AddRelation(relType, "руб.");
            rel.AddRelation(relType, "%");
            rel.AddRelation(relType, "°С*сут");
            rel.AddRelation(relType, "км");
            rel.AddRelation(relType, "куб.м/сут.");
            rel.AddRelation(relType, "куб.м/квартира");
            rel.AddRelation(relType, "куб.м/чел.в мес.");
            rel.AddRelation(relType, "Вт/куб.м");
            rel.AddRelation(relType, "кВт");
            rel.AddRelation(relType, "кВА");
            rel.AddRelation(relType, "Вт/(куб.м*°С)");
            rel.AddRelation(relType, "час");
            rel.AddRelation(relType, "дн.");
            rel.AddRelation(relType, "мВт");
            rel.AddRelation(relType, "тыс.руб.");
            rel.AddRelation(relType, "м");
            rel.AddRelation(relType, "кг");
            rel.AddRelation(relType, "кг/куб.м");
            rel.AddRelation(relType, "кВт/куб.м");
            rel.AddRelation(relType, "кВт/ч");
            rel.AddRelation(relType, "кВт*ч");
            rel.AddRelation(relType, "кВт/кв.м");
            rel.AddRelation(relType, "Гкал/кв.м в мес.");
            rel.AddRelation(relType, "Гкал/чел.");
            rel.AddRelation(relType, "Гкал/куб.м", "м3,Гкал");
            rel.AddRelation(relType, "кВт/чел.");
            rel.AddRelation(relType, "кВт*ч/чел.в мес.");
            rel.AddRelation(relType, "руб./1000куб.м.");
            rel.AddRelation(relType, "куб.м/кв.м общ. имущества в мес.", "куб.м/кв.м");
            rel.AddRelation(relType, "кВт*ч/кв.м общ. имущества в мес.");
            rel.AddRelation(relType, "кВт/кв.м");
            rel.AddRelation(relType, "Гкал/кв.м в мес.");
            rel.AddRelation(relType, "Гкал/кв.м. в год");
            rel.AddRelation(relType, "руб./чел. в мес.");
            rel.AddRelation(relType, "руб./кв.м");
            rel.AddRelation(relType, "руб./кг");
            // The units from here on combine a count with a measure, such as one hundred square
            // metres taken as one unit. They are plain strings and carry no numeric factor in this
            // table.
            rel.AddRelation(relType, "1 пролёт");
            rel.AddRelation(relType, "10 погонных метров");
            rel.AddRelation(relType, "10 шт.");
            rel.AddRelation(relType, "100 кв.м.");
            rel.AddRelation(relType, "100 куб.м.");
            rel.AddRelation(relType, "100 погонных метров");
            rel.AddRelation(relType, "100 шт.");
            rel.AddRelation(relType, "1000 кв.м.");
            rel.AddRelation(relType, "1 м фальца");
            rel.AddRelation(relType, "Квартира", "квартира");

            // вид работы
            relType = "MKDCOMPLETEWORKTYPE";
            // Work kinds are registered as whole sentences with no extra strings, so each entry
            // lists only its exact text.
            rel.AddRelation(relType, "Работы (услуги) по управлению многоквартирным домом");
            rel.AddRelation(relType, "Работы по содержанию помещений, входящих в состав общего имущества в многоквартирном доме");
            rel.AddRelation(relType, "Работы по обеспечению вывоза бытовых отходов");
            rel.AddRelation(relType, "Работы по содержанию и ремонту конструктивных элементов (несущих конструкций и ненесущих конструкций) многоквартирных домов");
            rel.AddRelation(relType, "Работы по содержанию и ремонту оборудования и систем инженерно-технического обеспечения, входящих в состав общего имущества в многоквартирном доме");
            rel.AddRelation(relType, "Работы по содержанию и ремонту мусоропроводов в многоквартирном доме");
            rel.AddRelation(relType, "Работы по содержанию и ремонту лифта (лифтов) в многоквартирном доме");
            rel.AddRelation(relType, "Работы по обеспечению требований пожарной безопасности");
            rel.AddRelation(relType, "Работы по содержанию и ремонту систем дымоудаления и вентиляции");
            rel.AddRelation(relType, "Работы по содержанию и ремонту систем внутридомового газового оборудования");
            rel.AddRelation(relType, "Обеспечение устранения аварий на внутридомовых инженерных системах в многоквартирном доме");
            rel.AddRelation(relType, "Проведение дератизации и дезинсекции помещений, входящих в состав общего имущества в многоквартирном доме");
            rel.AddRelation(relType, "Работы по содержанию земельного участка с элементами озеленения и благоустройства, иными объектами, предназначенными для обслуживания и эксплуатации многоквартирного дома");
            rel.AddRelation(relType, "Прочая работа (услуга)");

            // вид документа идентификации
            relType = "IDENTITYDOCTYPE";
            // Identity document kinds are also single-string entries. This group is the last one
            // filled before the constructor returns.
            rel.AddRelation(relType, "Паспорт гражданина Российской Федерации");
            rel.AddRelation(relType, "Паспорт гражданина СССР");
            rel.AddRelation(relType, "Паспорт гражданина иностранного государства");
            rel.AddRelation(relType, "Общегражданский заграничный паспорт");
            rel.AddRelation(relType, "Заграничный паспорт Министерства морского флота");
            rel.AddRelation(relType, "Дипломатический паспорт");
            rel.AddRelation(relType, "Паспорт моряка (удостоверение личности моряка)");
            rel.AddRelation(relType, "Военный билет военнослужащего");
            rel.AddRelation(relType, "Временное удостоверение, выданное взамен военного билета");
            rel.AddRelation(relType, "Удостоверение личности офицера Министерства обороны Российской Федерации, Министерства внутренних дел Российской Федерации и других воинских формирований с приложением справки о прописке (регистрации) Ф-33");
            rel.AddRelation(relType, "Свидетельство о рождении");
            rel.AddRelation(relType, "Свидетельство о рассмотрении ходатайства о признании беженцем на территории Российской Федерации по существу");
            rel.AddRelation(relType, "Вид на жительство иностранного гражданина или лица без гражданства");
            rel.AddRelation(relType, "Справка об освобождении из мест лишения свободы");
            rel.AddRelation(relType, "Временное удостоверение личности гражданина Российской Федерации");
            rel.AddRelation(relType, "Удостоверение вынужденного переселенца");
            rel.AddRelation(relType, "Разрешение на временное проживание в Российской Федерации");
            rel.AddRelation(relType, "Удостоверение беженца в Российской Федерации");
            rel.AddRelation(relType, "Свидетельство о рассмотрении ходатайства о признании лица вынужденным переселенцем");
            rel.AddRelation(relType, "Свидетельство о предоставлении временного убежища на территории Российской Федерации");
            rel.AddRelation(relType, "Иные документы, предусмотренные законодательством Российской Федерации или признаваемые в соответствии с международным договором Российской Федерации в качестве документов, удостоверяющих личность");
        } // ~g()

        //
        // методы для создания коннекторов к БД (FireBird, SQLite)
        //
        public static global::FirebirdSql.Data.FirebirdClient.FbConnection
        CreateFbConnection(String dbPath, String dbClientLibPath = null)
        {
            // The value returned by Global.CreateDataBaseConnection is cast to the Firebird type.
            // If any other connection type comes back, the cast throws an InvalidCastException,
            // while a null result passes through as null. dbClientLibPath is forwarded unchanged,
            // including its null default.
            return (global::FirebirdSql.Data.FirebirdClient.FbConnection) Global.CreateDataBaseConnection(dbPath, dbClientLibPath);
        }
        /// <summary>
        /// Only builds the connection object. The caller must open it and dispose of it, and
        /// nothing in this method checks dbPath.
        /// </summary>
        public static SQLiteConnection
        CreateSQLiteConnection(String dbPath)
        {
            // The version, data source and every option set below go into one connection string,
            // so they apply to each command run on the returned connection.
            SQLiteConnectionStringBuilder csb = new SQLiteConnectionStringBuilder();
            csb.Version = 3;
            csb.DataSource = dbPath;
            // SQLite enforces foreign keys only when they are switched on per connection. This
            // setting makes any foreign key constraints in the schema take effect on every
            // connection built here.
            csb.ForeignKeys = true;
            // Full synchronous mode makes SQLite wait for data to reach the disk at commit points.
            // This costs write speed but keeps committed data after a crash or power loss.
            csb.SyncMode = SynchronizationModes.Full;
            // Delete journal mode keeps a rollback journal file beside the database while a
            // transaction runs and deletes it at commit. No write-ahead log files are left next to
            // the database.
            csb.JournalMode = SQLiteJournalModeEnum.Delete;
            // DateTime values are written and read as Unix epoch seconds. For example, a moment
            // exactly one day after the epoch start is stored as 86400, so other tools reading the
            // file see integers rather than text dates.
            csb.DateTimeFormat = SQLiteDateFormats.UnixEpoch;
            // ToString gives the assembled connection string. The returned connection stays closed
            // until the caller opens it.
            return new SQLiteConnection(csb.ToString());
        }

    } // ~class g...
} // ~GkhImport.ImportCore ...

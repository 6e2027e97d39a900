using System;
using FenveVik.Helpers;

namespace GisGkhHttp.Model.Houses.TechState
{
    /// <summary>
    /// The Alias text is the Russian display name of each kind of object inspected.
    /// </summary>
    public enum ObjectKind
    {
        /// <summary>
        /// Мусоропровод
        /// </summary>
        [Alias("Мусоропровод", Description = "Мусоропровод")]
        MSRPRVD,

        /// <summary>
        /// Мусоросборник
        /// </summary>
        [Alias("Мусоросборник", Description = "Мусоросборник")]
        MSRSBRNK,

        /// <summary>
        /// Дымовой канал
        /// </summary>
        [Alias("Дымовой канал", Description = "Дымовой канал")]
        DMVCHNNL,

        /// <summary>
        /// Вентиляционный канал
        /// </summary>
        [Alias("Вентиляционный канал", Description = "Вентиляционный канал")]
        VNTLCNNL,

        /// <summary>
        /// ХВС
        /// </summary>
        [Alias("ХВС", Description = "ХВС")]
        HV,

        /// <summary>
        /// ГВС
        /// </summary>
        [Alias("ГВС", Description = "ГВС")]
        GV,

        /// <summary>
        /// Сточные воды
        /// </summary>
        [Alias("Сточные воды", Description = "Сточные воды")]
        SS,

        /// <summary>
        /// Отопление
        /// </summary>
        [Alias("Отопление", Description = "Отопление")]
        CO,

        /// <summary>
        /// Электроснабжение
        /// </summary>
        [Alias("Электроснабжение", Description = "Электроснабжение")]
        EPS,

        /// <summary>
        /// Системы противопожарной защиты
        /// </summary>
        [Alias("Системы противопожарной защиты", Description = "Системы противопожарной защиты")]
        SPZ,

        /// <summary>
        /// Светотехника
        /// </summary>
        [Alias("Светотехника", Description = "Светотехника")]
        LGHTTCHNK,

        /// <summary>
        /// Лифт
        /// </summary>
        [Alias("Лифт", Description = "Лифт")]
        LFT,

        /// <summary>
        /// Кровля
        /// </summary>
        [Alias("Кровля", Description = "Кровля")]
        ROOF,

        /// <summary>
        /// Фасад
        /// </summary>
        [Alias("Фасад", Description = "Фасад")]
        FA,

        /// <summary>
        /// Фундамент
        /// </summary>
        [Alias("Фундамент", Description = "Фундамент")]
        FNDMNT,

        /// <summary>
        /// Ненесущие конструктивные элементы
        /// </summary>
        [Alias("Ненесущие конструктивные элементы", Description = "Ненесущие конструктивные элементы")]
        NST,

        /// <summary>
        /// Перекрытия
        /// </summary>
        [Alias("Перекрытия", Description = "Перекрытия")]
        OVRLPP,

        /// <summary>
        /// Конструктивные элементы
        /// </summary>
        [Alias("Конструктивные элементы", Description = "Конструктивные элементы")]
        KONS,

        /// <summary>
        /// Железобетонные коллекторы (каналы, тоннели)
        /// </summary>
        [Alias("Железобетонные коллекторы (каналы, тоннели)", Description = "Железобетонные коллекторы (каналы, тоннели)")]
        KONSTRCT,

        /// <summary>
        /// Кирпичные и бетонные колодцы
        /// </summary>
        [Alias("Кирпичные и бетонные колодцы", Description = "Кирпичные и бетонные колодцы")]
        KRPICHKLDS,

        /// <summary>
        /// Бетонные резервуары, водобашни
        /// </summary>
        [Alias("Бетонные резервуары, водобашни", Description = "Бетонные резервуары, водобашни")]
        BTNRZR,

        /// <summary>
        /// Тепловые пункты
        /// </summary>
        [Alias("Тепловые пункты", Description = "Тепловые пункты")]
        TPP,

        /// <summary>
        /// напорный коллектор
        /// </summary>
        [Alias("напорный коллектор", Description = "напорный коллектор")]
        NPRNKLLCTR,
    }

    /// <summary>
    /// The constant names differ from their display text: ARCHIVE means annulled.
    /// </summary>
    public enum InspectionStatusCode
    {
        /// <summary>
        /// Размещенное
        /// </summary>
        [Alias("Размещенное", Description = "Размещенное")]
        PLACED,

        /// <summary>
        /// Черновик
        /// </summary>
        [Alias("Черновик", Description = "Черновик")]
        DRAFT,

        /// <summary>
        /// Аннулированное
        /// </summary>
        [Alias("Аннулированное", Description = "Аннулированное")]
        ARCHIVE,

        /// <summary>
        /// Удаленное
        /// </summary>
        [Alias("Удаленное", Description = "Удаленное")]
        DELETED
    }

    public class InspectionProduction
    {
        public string LivenessCategory { get; set; }
        public string ObjectKindLivenessCategory { get; set; }
    }
    public class InspectionHouse
    {
        public MemberDocument MemberDocument { get; set; }
        public string FiasHouseGuid { get; set; }
    }
    public class LogInfo
    {
        public string StatusName { get; set; }
        public string StatusAlias { get; set; }
    }
    /// <summary>
    /// Проверка 
    /// </summary>
    public class InspectionDto
    {
        //Уникальный номер обследования.
        public string Guid { get; set; }

        //Статус правильности данных, которые получены из вновь созданной версии обследования
        public bool? CheckedStatus { get; set; }

        //Общая дата обследования здания.
        public DateTime? CompleteDate { get; set; }

        //Дата обследования
        public DateTime? CompletionDate { get; set; }

        /// <summary>
        /// Not nullable; when the JSON lacks it, it defaults to PLACED, the first value. Its alias
        /// text is sent as logInfo.name on publish and annul.
        /// </summary>
        public InspectionStatusCode Code { get; set; }


        //Номер обследования дома.
        public string Conclusionnumber { get; set; }

        //Состояние проверки
        public string CurrentStatus { get; set; }


        //Состояние проверки
        public string CurrentStatusLabel { get; set; }

        //Закрыто доступ в сеть интернет
        public string DataIsClosedToPublic { get; set; }

        //Версия данных
        public string DataVersion { get; set; }

        //Дата последнего изменения данных по обследованию.
        public DateTime? LastEditDate { get; set; }

        public LogInfo LogInfo { get; set; }


        //Причина создания новой версии
        public string NewVersionReason { get; set; }

        /// <summary>
        /// Kept as text and not as a date, unlike the other date fields.
        /// </summary>
        public string NextInspectionDate { get; set; }

        //Новая версия 
        public bool? IsNew { get; set; }


        //Отчет осмотра 
        public string Report { get; set; }

        //Виды и показатели техсостояния обследуемых объектов
        public InspectionProduction[] Producties{ get; set; }

        public InspectionHouse House { get; set; }

        /// <summary>
        /// Уникальный номер дома
        /// </summary>
        public string[] GuidHouse { get; set; }
        
    }
}

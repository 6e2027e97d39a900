using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.ConsumerAppeals;
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks;
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods;
using GisGkhHttp.CustomJson;
using GisGkhHttp.Model.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation
{
    /// <summary>
    /// Информация о сводном соглашении о предоставлении информации о потребительских характеристиках товаров и оказываемых услуг
    /// </summary>
    public class AgreementInfo
    {
        /// <summary>
        /// Глобальный уникальный идентификатор
        /// </summary>
        [JsonProperty("guid")]
        public string Guid { get; set; }

        /// <summary>
        /// Дата и время последней актуализации информации в НСИ
        /// </summary>
        [JsonProperty("lastUpdate")]
        public long LastUpdate { get; set; }

        /// <summary>
        /// ГУИД стороны-организации, инициатора соглашения
        /// </summary>
        [JsonProperty("firstSideGuid")]
        public string FirstSideGuid { get; set; }

        /// <summary>
        /// ГУИД корневой организации стороны-организации, инициатора соглашения
        /// </summary>
        [JsonProperty("firstSideRootGuid")]
        public string FirstSideRootGuid { get; set; }

        /// <summary>
        /// Тип соглашения с организацией
        /// </summary>
        [JsonProperty("agreementType")]
        [JsonConverter(typeof(StringEnumConverter))]
        public AgreementType AgreementType { get; set; }

        /// <summary>
        /// Номер сводного соглашения
        /// </summary>
        [JsonProperty("number")]
        public string Number { get; set; }

        /// <summary>
        /// Дата заключения соглашения
        /// </summary>
        [JsonProperty("agreementSignDate")]
        [JsonConverter(typeof(DateConverter))]
        public DateTime? AgreementSignDate { get; set; }

        /// <summary>
        /// ГУИД стороны-органа информации, с которым осуществляется соглашение
        /// </summary>
        [JsonProperty("secondSideGuid")]
        public string SecondSideGuid { get; set; }

        /// <summary>
        /// ГУИД корневой организации стороны-органа информации, 
        /// с которым осуществляется соглашение
        /// </summary>
        [JsonProperty("secondSideRootGuid")]
        public string SecondSideRootGuid { get; set; }
    }

    /// <summary>
    /// Информация о связанных с соглашением объектах
    /// </summary>
    public class LinkedObjectInfo
    {
        /// <summary>
        /// Общее количество записей о периодах регистрации
        /// </summary>
        [JsonProperty("registrationPeriodsTotal")]
        public int RegistrationPeriodsTotal { get; set; }

        /// <summary>
        /// Количество черновиков записей о периодах регистрации
        /// </summary>
        [JsonProperty("registrationPeriodsDraft")]
        public int RegistrationPeriodsDraft { get; set; }

        /// <summary>
        /// Количество утвержденных записей о периодах регистрации
        /// </summary>
        [JsonProperty("registrationPeriodsApproved")]
        public int RegistrationPeriodsApproved { get; set; }

        /// <summary>
        /// Количество аннулированных записей о периодах регистрации
        /// </summary>
        [JsonProperty("registrationPeriodsAnnuled")]
        public int RegistrationPeriodsAnnuled { get; set; }

        /// <summary>
        /// Количество записей о периодах регистрации в процессе формирования
        /// </summary>
        [JsonProperty("registrationPeriodsForming")]
        public int RegistrationPeriodsForming { get; set; }

        /// <summary>
        /// Общее количество интервалов нарушения
        /// </summary>
        [JsonProperty("intervalsTotal")]
        public int IntervalsTotal { get; set; }

        /// <summary>
        /// Количество записей о интервалах нарушений требований
        /// к качеству и безопасности товаров (услуг) в статусе «Черновик»
        /// </summary>
        [JsonProperty("intervalsDraft")]
        public int IntervalsDraft { get; set; }

        /// <summary>
        /// Количество утвержденных записей о нарушениях
        /// </summary>
        [JsonProperty("intervalsApproved")]
        public int IntervalsApproved { get; set; }

        /// <summary>
        /// Количество аннулированных записей о нарушениях
        /// </summary>
        [JsonProperty("intervalsAnnuled")]
        public int IntervalsAnnuled { get; set; }

        /// <summary>
        /// Общее количество записей об обращениях потребителей
        /// </summary>
        [JsonProperty("appealInfoTotal")]
        public int AppealInfoTotal { get; set; }

        /// <summary>
        /// Количество черновиков записей об обращениях потребителей
        /// </summary>
        [JsonProperty("appealInfoDraft")]
        public int AppealInfoDraft { get; set; }

        /// <summary>
        /// Количество утвержденных записей об обращениях потребителей
        /// </summary>
        [JsonProperty("appealInfoApproved")]
        public int AppealInfoApproved { get; set; }

        /// <summary>
        /// Количество аннулированных записей об обращениях потребителей
        /// </summary>
        [JsonProperty("appealInfoAnnuled")]
        public int AppealInfoAnnuled { get; set; }
    }

    /// <summary>
    /// Организация для сводного соглашения
    /// </summary>
    public class Organization
    {
        /// <summary>
        /// Глобальный уникальный идентификатор
        /// </summary>
        [JsonProperty("guid")]
        public string Guid { get; set; }

        /// <summary>
        /// Дата и время последней актуализации информации в НСИ
        /// </summary>
        [JsonProperty("lastUpdate")]
        public long LastUpdate { get; set; }

        /// <summary>
        /// Организация-источник
        /// </summary>
        [JsonProperty("rootEntityGuid")]
        public string RootEntityGuid { get; set; }

        /// <summary>
        /// Сокращённое наименование организации
        /// </summary>
        [JsonProperty("shortName")]
        public string ShortName { get; set; }

        /// <summary>
        /// Полное наименование организации
        /// </summary>
        [JsonProperty("fullName")]
        public string FullName { get; set; }

        /// <summary>
        /// Индивидуальный номер налогоплательщика
        /// </summary>
        [JsonProperty("inn")]
        public string Inn { get; set; }

        /// <summary>
        /// Код причины постановки на учет (КПП)
        /// </summary>
        [JsonProperty("kpp")]
        public string Kpp { get; set; }

        /// <summary>
        /// Основной государственный регистрационный номер (ОГРН)
        /// </summary>
        [JsonProperty("ogrn")]
        public string Ogrn { get; set; }

        /// <summary>
        /// Тип организации в реестре
        /// </summary>
        [JsonProperty("registryOrganizationType")]
        public string RegistryOrganizationType { get; set; }
    }

    /// <summary>
    /// Добавляемые поля информации о сводном соглашении о предоставлении информации о потребительских характеристиках товаров и оказываемых услуг
    /// </summary>
    public class PublicServiceVolumeAndQualityInformationAdd
    {
        /// <summary>
        /// Информация о сводном соглашении
        /// </summary>
        [JsonProperty("agreementInfo")]
        public AgreementInfo AgreementInfo { get; set; }

    }

    /// <summary>
    /// Информация о сводном соглашении о предоставлении информации о потребительских характеристиках товаров и оказываемых услуг
    /// </summary>
    public class PublicServiceVolumeAndQualityInformationInfo
    {
        /// <summary>
        /// Глобальный уникальный идентификатор
        /// </summary>
        [JsonProperty("guid")]
        public string Guid { get; set; }

        /// <summary>
        /// Дата и время последней актуализации информации в ГИС
        /// </summary>
        [JsonProperty("lastUpdate")]
        public long LastUpdate { get; set; }

        /// <summary>
        /// Информация о сводном соглашении
        /// </summary>
        [JsonProperty("agreementInfo")]
        public AgreementInfo AgreementInfo { get; set; }

        /// <summary>
        /// Информация о самом новом редактируемом периоде регистрации объемов 
        /// оказания коммунальных услуг и превышения допустимой продолжительности и 
        /// (или) количества перерывов в режиме ограничения в данном сводном соглашении
        /// </summary>
        /// <summary>
        /// Month and year of the newest registration period (its periodMonth text, a date);
        /// null when the agreement has no period yet.
        /// </summary>
        [JsonIgnore]
        public int? InformationMonth => PeriodDate(LastRegistrationPeriod?.PeriodMonth)?.Month;

        [JsonIgnore]
        public int? InformationYear => PeriodDate(LastRegistrationPeriod?.PeriodMonth)?.Year;

        private static DateTime? PeriodDate(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            string[] formats = { "yyyy-MM-dd", "yyyy-MM", "dd.MM.yyyy", "MM.yyyy", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.fffzzz" };
            if (DateTime.TryParseExact(text.Trim(), formats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var date)) return date;
            return DateTime.TryParse(text, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date) ? date : (DateTime?)null;
        }

        [JsonProperty("lastRegistrationPeriod")]
        public RegistrationPeriodData LastRegistrationPeriod { get; set; }

        /// <summary>
        /// Информация о самом новом интервале нарушения требований 
        /// к качеству и безопасности товаров (услуг) в данном сводном соглашении
        /// </summary>
        [JsonProperty("lastInterval")]
        public RegistrationPeriodBreakData LastInterval { get; set; }

        /// <summary>
        /// Информация о самой новой записи об обращении потребителей 
        /// в данном сводном соглашении
        /// </summary>
        [JsonProperty("lastAppealInfo")]
        public ConsumerAppealData LastAppealInfo { get; set; }

        /// <summary>
        /// Дата и время создания сводного соглашения
        /// </summary>
        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        /// <summary>
        /// ГУИД пользователя-создателя сводного соглашения
        /// </summary>
        [JsonProperty("creatorUserGuid")]
        public string CreatorUserGuid { get; set; }

        /// <summary>
        /// ГУИД организации-источника создателя сводного соглашения
        /// </summary>
        [JsonProperty("creatorRootOrgGuid")]
        public string CreatorRootOrgGuid { get; set; }

        /// <summary>
        /// Актуальность сводного соглашения
        /// </summary>
        [JsonProperty("actual")]
        public bool Actual { get; set; }

        /// <summary>
        /// Информация о связанных с соглашением объектах
        /// </summary>
        [JsonProperty("linkedObjectInfo")]
        public LinkedObjectInfo LinkedObjectInfo { get; set; }

        /// <summary>
        /// Организация сводного соглашения
        /// </summary>
        [JsonProperty("firstSideOrganization")]
        public Organization FirstSideOrganization { get; set; }

        /// <summary>
        /// Организация, с которой осуществляется соглашение
        /// </summary>
        [JsonProperty("secondSideOrganization")]
        public Organization SecondSideOrganization { get; set; }
    }

    /// <summary>
    /// Информация о версии информации о сводном соглашении о предоставлении информации о потребительских характеристиках товаров и оказываемых услуг
    /// </summary>
    public class VersionInfo2
    {
        /// <summary>
        /// Дата и время последней актуализации информации в ГИС
        /// </summary>
        [JsonProperty("lastUpdate")]
        public long LastUpdate { get; set; }

        /// <summary>
        /// Номер версии информации о сводном соглашении 
        /// о потребительских характеристиках товаров и оказываемых услуг
        /// </summary>
        [JsonProperty("versionNumber")]
        public string VersionNumber { get; set; }
    }
}

using GisGkhHttp.CustomJson;
using Newtonsoft.Json;
using System;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods
{
    /// <summary>
    /// Информация о версии периода регистрации объемов оказания коммунальных услуг и превышения допустимой продолжительности и (или) количества перерывов в режиме ограничения
    /// </summary>
    public class VersionInfo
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
        /// Номер версии
        /// </summary>
        [JsonProperty("versionNumber")]
        public string VersionNumber { get; set;}
        /// <summary>
        /// Дата версии
        /// </summary>
        [JsonProperty("versionDateTime")]
        public string VersionDateTime { get; set; }
        /// <summary>
        /// Дата и время создания версии
        /// </summary>
        [JsonProperty("createDateAndTime")]
        public long CreateDateAndTime { get; set; }
    }

    /// <summary>
    /// Данные периода регистрации объемов оказания коммунальных услуг и превышения допустимой продолжительности и (или) количества перерывов в режиме ограничения
    /// </summary>
    public class RegistrationPeriodData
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
        /// ГУИД сводного соглашения, в рамках которого регистрируются объемы
        /// </summary>
        [JsonProperty("volumeQualityInfoGuid")]
        public string VolumeQualityInfoGuid { get; set; }

        /// <summary>
        /// Информация о версии
        /// </summary>
        [JsonProperty("versionInfo")]
        public VersionInfo VersionInfo { get; set; }

        /// <summary>
        /// Месяц и год, за который регистрируется 
        /// превышение длительности допустимой продолжительности и 
        /// (или) количества перерывов в режиме ограничения
        /// </summary>
        [JsonProperty("periodMonth")]
        public string PeriodMonth { get; set; }

        /// <summary>
        /// Статус записи
        /// </summary>
        [JsonProperty("status")]
        public string Status { get; set; }

        /// <summary>
        /// Общее количество домов в данном периоде регистрации нарушений
        /// </summary>
        [JsonProperty("totalHouseCount")]
        public int TotalHouseCount { get; set; }

        /// <summary>
        /// Количество заполненных домов данного периода регистрации нарушений
        /// </summary>
        [JsonProperty("fillInfoInHouseCount")]
        public int FillInfoInHouseCount { get; set; }

        /// <summary>
        /// Актуальность записи в соглашении
        /// </summary>
        [JsonProperty("annuledInAgreements")]
        public bool AnnuledInAgreements { get; set; }

        /// <summary>
        /// Данные о блокировке в соглашении
        /// </summary>
        [JsonProperty("blockedInAgreements")]
        public bool BlockedInAgreements { get; set; }

        /// <summary>
        /// Актуальность записи при управлении домом
        /// </summary>
        [JsonProperty("annuledInHomeManagement")]
        public bool AnnuledInHomeManagement { get; set; }
    }

    /// <summary>
    /// Информация о периоде регистрации объемов оказания коммунальных услуг и превышения допустимой продолжительности и (или) количества перерывов в режиме ограничения
    /// </summary>
    public class RegistrationPeriodInfo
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
        /// ГУИД сводного соглашения, в рамках которого регистрируются объемы
        /// </summary>
        [JsonProperty("volumeQualityInfoGuid")]
        public string VolumeQualityInfoGuid { get; set; }

        /// <summary>
        /// Информация о версии
        /// </summary>
        [JsonProperty("versionInfo")]
        public VersionInfo VersionInfo { get; set; }

        /// <summary>
        /// Месяц и год, за который регистрируется 
        /// превышение длительности допустимой продолжительности и 
        /// (или) количества перерывов в режиме ограничения
        /// </summary>
        [JsonProperty("periodMonth")]
        [JsonConverter(typeof(DateConverter))]
        public DateTime? PeriodMonth { get; set; }

        /// <summary>
        /// Статус записи
        /// </summary>
        [JsonProperty("status")]
        public string Status { get; set; }

        /// <summary>
        /// Общее количество домов в данном периоде регистрации нарушений
        /// </summary>
        [JsonProperty("totalHouseCount")]
        public int TotalHouseCount { get; set; }

        /// <summary>
        /// Количество заполненных домов данного периода регистрации нарушений
        /// </summary>
        [JsonProperty("fillInfoInHouseCount")]
        public int FillInfoInHouseCount { get; set; }

        /// <summary>
        /// Актуальность записи в соглашении
        /// </summary>
        [JsonProperty("annuledInAgreements")]
        public bool AnnuledInAgreements { get; set; }

        /// <summary>
        /// Данные о блокировке в соглашении
        /// </summary>
        [JsonProperty("blockedInAgreements")]
        public bool BlockedInAgreements { get; set; }

        /// <summary>
        /// Актуальность записи при управлении домом
        /// </summary>
        [JsonProperty("annuledInHomeManagement")]
        public bool AnnuledInHomeManagement { get; set; }
    }
}

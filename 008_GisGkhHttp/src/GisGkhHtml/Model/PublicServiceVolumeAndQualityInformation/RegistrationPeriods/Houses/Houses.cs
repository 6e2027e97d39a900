using Newtonsoft.Json;
using System;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods.Houses
{
    /// <summary>
    /// Информация о периоде регистрации объемов оказания коммунальных услуг и превышения допустимой продолжительности и (или) количества перерывов в режиме ограничения в одном доме
    /// </summary>
    public class HouseData
    {
        /// <summary>
        /// Глобальный уникальный идентификатор поля
        /// </summary>

        [JsonProperty("guid")]
        public string Guid { get; set; }
        /// <summary>
        /// Дата и время последней актуализации информации в НСИ
        /// </summary>
        [JsonProperty("lastUpdate")]
        public int LastUpdate { get; set; }

        /// <summary>
        /// Период регистрации объемов
        /// </summary>
        [JsonProperty("registrationPeriod")]
        public RegistrationPeriod RegistrationPeriod { get; set; }
    
        /// <summary>
        /// Информация об адресе
        /// </summary>
        [JsonProperty("address")]
        public Address Address { get; set; }
    
        /// <summary>
        /// Перечень требований к качеству и безопасности товаров и услуг. Используется при устаревшем форматировании
        /// </summary>
        [JsonProperty("qualityByAgreementInfo")]
        public object[] QualityByAgreementInfo { get; set; }

        /// <summary>
        /// Данные о качестве товаров и услуг заполнены?
        /// </summary>
        [JsonProperty("qualityByAgreementInfoFilled")]
        public bool QualityByAgreementInfoFilled { get; set; }

        /// <summary>
        /// Информация о качестве и безопасности товаров и услуг
        /// </summary>
        [JsonProperty("qualityInfo")]
        public QualityInfo[] QualityInfo { get; set; }

        /// <summary>
        /// Данные о качестве и безопасности товаров и услуг заполнены?
        /// </summary>
        [JsonProperty("qualityInfoFilled")]
        public bool QualityInfoFilled { get; set; }

        /// <summary>
        /// Информация об объеме коммунального ресурса/коммунальной услуги
        /// </summary>
        [JsonProperty("volumeInfo")]
        public VolumeInfo[] VolumeInfo { get; set; }

        /// <summary>
        /// Данные об объеме заполнены?
        /// </summary>
        [JsonProperty("volumeInfoFilled")]
        public bool VolumeInfoFilled { get; set; }

        /// <summary>
        /// Применить для всех домов?
        /// </summary>
        [JsonProperty("applyForAll")]
        public bool ApplyForAll { get; set; }

        /// <summary>
        /// Тип мкд
        /// </summary>
        [JsonProperty("houseType")]
        public HouseType HouseType { get; set; }
    }

    /// <summary>
    /// Обновление дома
    /// </summary>
    public class HouseEdit
    {
        /// <summary>
        /// Обновляемый дом
        /// </summary>
        [JsonProperty("houses")]
        public HouseData[] Houses { get; set; }
    }

    /// <summary>
    /// Информация об обновленном доме
    /// </summary>
    public class HouseEditInfo
    {
        /// <summary>
        /// Информация домов
        /// </summary>
        [JsonProperty("houses")]
        public HouseInfo[] Houses { get; set; }
    }

    /// <summary>
    /// Адрес
    /// </summary>
    public class Address
    {
        /// <summary>
        /// Дата и время последней актуализации данной записи справочника
        /// </summary>
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public int LastUpdate { get; set; }

        /// <summary>
        /// Регион
        /// </summary>
        [JsonProperty("regionRef", NullValueHandling = NullValueHandling.Ignore)]
        public RegionRef RegionRef { get; set; }

        /// <summary>
        /// Район
        /// </summary>
        [JsonProperty("areaRef", NullValueHandling = NullValueHandling.Ignore)]
        public AreaRef AreaRef { get; set; }

        /// <summary>
        /// Город
        /// </summary>
        [JsonProperty("cityRef", NullValueHandling = NullValueHandling.Ignore)]
        public CityRef CityRef { get; set; }

        /// <summary>
        /// Населенный пункт
        /// </summary>
        [JsonProperty("settlementRef", NullValueHandling = NullValueHandling.Ignore)]
        public SettlementRef SettlementRef { get; set; }

        /// <summary>
        /// Элемент планировочной структуры
        /// </summary>
        [JsonProperty("planningStructureElementRef", NullValueHandling = NullValueHandling.Ignore)]
        public PlanningStructureElementRef PlanningStructureElementRef { get; set; }

        /// <summary>
        /// Улица
        /// </summary>
        [JsonProperty("streetRef", NullValueHandling = NullValueHandling.Ignore)]
        public StreetRef StreetRef { get; set; }

        /// <summary>
        /// Здание
        /// </summary>
        [JsonProperty("houseRef", NullValueHandling = NullValueHandling.Ignore)]
        public HouseRef HouseRef { get; set; }

        /// <summary>
        /// Номер дома
        /// </summary>
        [JsonProperty("houseNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string HouseNumber { get; set; }

        /// <summary>
        /// Адрес объекта в текстовом формате (для зарубежных адресов)
        /// </summary>
        [JsonProperty("houseTextAddress", NullValueHandling = NullValueHandling.Ignore)]
        public string HouseTextAddress { get; set; }

        /// <summary>
        /// ОКТМО
        /// </summary>
        [JsonProperty("oktmo", NullValueHandling = NullValueHandling.Ignore)]
        public GisGkhHttp.Model.OktmoBase Oktmo { get; set; }

        /// <summary>
        /// Адрес в отформатированном виде
        /// </summary>
        [JsonProperty("formattedAddress", NullValueHandling = NullValueHandling.Ignore)]
        public string FormattedAddress { get; set; }
    }

    /// <summary>
    /// Area reference inside an address. LastUpdate and Actual are value types, so
    /// NullValueHandling.Ignore never drops them: they are always written, as 0 and false when
    /// unset. The whole reference is left out only when Address.AreaRef itself is null.
    /// </summary>
    public class AreaRef
    {
        /// <summary>
        /// Дата и время последней актуализации данной записи справочника
        /// </summary>
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public int LastUpdate { get; set; }

        /// <summary>
        /// Актуальность записи
        /// </summary>
        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool Actual { get; set; }
    }

    /// <summary>
    /// Unlike the sibling reference classes, LastUpdate and Actual are nullable here. An unset city
    /// reference therefore drops those fields from the output instead of sending 0 and false, and a
    /// JSON null for them reads back as null.
    /// </summary>
    public class CityRef
    {
        /// <summary>
        /// Глобальный уникальный идентификатор
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        /// <summary>
        /// Дата и время последней актуализации данной записи справочника
        /// </summary>
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public int? LastUpdate { get; set; }

        /// <summary>
        /// Код объекта
        /// </summary>
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        /// <summary>
        /// Актуальность записи
        /// </summary>
        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Actual { get; set; }
    }

    /// <summary>
    /// Building reference inside an address. Guid and Code are left out when null. LastUpdate and
    /// Actual are always written, since they are value types.
    /// </summary>
    public class HouseRef
    {
        /// <summary>
        /// Глобальный уникальный идентификатор
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        /// <summary>
        /// Дата и время последней актуализации данной записи справочника
        /// </summary>
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public int LastUpdate { get; set; }

        /// <summary>
        /// Код объекта
        /// </summary>
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        /// <summary>
        /// Актуальность записи
        /// </summary>
        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool Actual { get; set; }
    }

    /// <summary>
    /// Building type attached to HouseData. The string fields are left out when null. LastUpdate
    /// and Actual are always written, so an unset instance sends 0 and false.
    /// </summary>
    public class HouseType
    {
        /// <summary>
        /// Глобальный уникальный идентификатор
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        /// <summary>
        /// Дата и время последней актуализации данной записи справочника
        /// </summary>
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public int LastUpdate { get; set; }

        /// <summary>
        /// Код объекта
        /// </summary>
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        /// <summary>
        /// Актуальность записи
        /// </summary>
        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool Actual { get; set; }
    }

    /// <summary>
    /// Unit of measure for a VolumeInfo row. Guid, Code and Name are left out when null. LastUpdate
    /// and Actual are always written, with 0 and false when unset.
    /// </summary>
    public class Measure
    {
        /// <summary>
        /// Глобальный уникальный идентификатор
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        /// <summary>
        /// Дата и время последней актуализации данной записи справочника
        /// </summary>
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public int LastUpdate { get; set; }

        /// <summary>
        /// Код объекта
        /// </summary>
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        /// <summary>
        /// Наименование
        /// </summary>
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// Актуальность записи
        /// </summary>
        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool Actual { get; set; }
    }

    /// <summary>
    /// Planning-structure reference inside an address. As with AreaRef, its value-type fields are
    /// always written, so an empty instance still produces lastUpdate 0 and actual false. To send
    /// no reference at all, leave the Address property null.
    /// </summary>
    public class PlanningStructureElementRef
    {
        /// <summary>
        /// Дата и время последней актуализации данной записи справочника
        /// </summary>
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public int LastUpdate { get; set; }

        /// <summary>
        /// Актуальность записи
        /// </summary>
        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool Actual { get; set; }
    }

    /// <summary>
    /// One quality or safety indicator for a building. The JSON field "stringValue" is bound to a
    /// double?, so only a numeric token or a string holding a number can be read into it; other
    /// text fails during conversion. BooleanValue and StringValue are both nullable, so an
    /// indicator can carry either kind of value and leave the other out of the output.
    /// </summary>
    public class QualityInfo
    {
        /// <summary>
        /// Глобальный уникальный идентификатор
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        /// <summary>
        /// Дата и время последней актуализации данной записи справочника
        /// </summary>
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public int LastUpdate { get; set; }

        /// <summary>
        /// Тип требования к качеству и безопасности товаров и услуг
        /// </summary>
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }

        /// <summary>
        /// Значение логического поля показателя
        /// </summary>
        [JsonProperty("booleanValue", NullValueHandling = NullValueHandling.Ignore)]
        public bool? BooleanValue { get; set; }

        /// <summary>
        /// Числовое значение поля показателя
        /// </summary>
        [JsonProperty("stringValue", NullValueHandling = NullValueHandling.Ignore)]
        public double? StringValue { get; set; }
    }

    /// <summary>
    /// Region reference inside an address. The string fields are left out when null. LastUpdate and
    /// Actual are always written, since value types are never null.
    /// </summary>
    public class RegionRef
    {
        /// <summary>
        /// Глобальный уникальный идентификатор
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        /// <summary>
        /// Дата и время последней актуализации данной записи справочника
        /// </summary>
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public int LastUpdate { get; set; }

        /// <summary>
        /// Код объекта
        /// </summary>
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        /// <summary>
        /// Актуальность записи
        /// </summary>
        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool Actual { get; set; }
    }

    /// <summary>
    /// Период регистрации объемов
    /// </summary>
    public class RegistrationPeriod
    {
        /// <summary>
        /// Глобальный уникальный идентификатор
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        /// <summary>
        /// Дата и время последней актуализации данной записи справочника
        /// </summary>
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public long? LastUpdate { get; set; }

        /// <summary>
        /// Глобальный уникальный идентификатор сводного соглашения
        /// </summary>
        [JsonProperty("volumeQualityInfoGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string VolumeQualityInfoGuid { get; set; }

        /// <summary>
        /// Версия
        /// </summary>
        [JsonProperty("versionInfo", NullValueHandling = NullValueHandling.Ignore)]
        public VersionInfo VersionInfo { get; set; }

        /// <summary>
        /// Отчетный месяц
        /// </summary>
        [JsonProperty("periodMonth", NullValueHandling = NullValueHandling.Ignore)]
        public string PeriodMonth { get; set; }

        /// <summary>
        /// Статус периода
        /// </summary>
        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        /// <summary>
        /// Общее кол-во домов
        /// </summary>
        [JsonProperty("totalHouseCount", NullValueHandling = NullValueHandling.Ignore)]
        public int? TotalHouseCount { get; set; }

        /// <summary>
        /// Кол-во домов с данными по периоду регистрации объемов
        /// </summary>
        [JsonProperty("fillInfoInHouseCount", NullValueHandling = NullValueHandling.Ignore)]
        public int? FillInfoInHouseCount { get; set; }

        /// <summary>
        /// Признак аннулирования записи периода регистрации объемов в соглашениях
        /// </summary>
        [JsonProperty("annuledInAgreements", NullValueHandling = NullValueHandling.Ignore)]
        public bool? AnnuledInAgreements { get; set; }

        /// <summary>
        /// Признак блокировки записи периода регистрации объемов в соглашениях
        /// </summary>
        [JsonProperty("blockedInAgreements", NullValueHandling = NullValueHandling.Ignore)]
        public bool? BlockedInAgreements { get; set; }

        /// <summary>
        /// Признак того, что записи периода регистрации объемов аннулированы при управлениии домом
        /// </summary>
        [JsonProperty("annuledInHomeManagement", NullValueHandling = NullValueHandling.Ignore)]
        public bool? AnnuledInHomeManagement { get; set; }
    }

    /// <summary>
    /// Settlement reference inside an address. Both fields are value types and are always
    /// serialized, so to omit the settlement, leave Address.SettlementRef null rather than sending
    /// an empty instance.
    /// </summary>
    public class SettlementRef
    {
        /// <summary>
        /// Дата и время последней актуализации данной записи справочника
        /// </summary>
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public int LastUpdate { get; set; }

        /// <summary>
        /// Актуальность записи
        /// </summary>
        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool Actual { get; set; }
    }

    /// <summary>
    /// Street reference inside an address. The string fields are left out when null. LastUpdate and
    /// Actual are always written, with 0 and false when unset.
    /// </summary>
    public class StreetRef
    {
        /// <summary>
        /// Глобальный уникальный идентификатор
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        /// <summary>
        /// Дата и время последней актуализации данной записи справочника
        /// </summary>
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public int LastUpdate { get; set; }

        /// <summary>
        /// Код объекта
        /// </summary>
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        /// <summary>
        /// Актуальность записи
        /// </summary>
        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool Actual { get; set; }
    }

    /// <summary>
    /// Версия периода регистрации
    /// </summary>
    public class VersionInfo
    {
        /// <summary>
        /// Глобальный уникальный идентификатор
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        /// <summary>
        /// Дата и время последней актуализации данной записи справочника
        /// </summary>
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public int LastUpdate { get; set; }

        /// <summary>
        /// Номер версии
        /// </summary>
        [JsonProperty("versionNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string VersionNumber { get; set; }

        /// <summary>
        /// Дата и время создания версии
        /// </summary>
        [JsonProperty("versionDateTime", NullValueHandling = NullValueHandling.Ignore)]
        public string VersionDateTime { get; set; }
    }

    /// <summary>
    /// One volume row for a building within a registration period. Value, ValueSecond and
    /// ValueThird have internal setters, so code outside this assembly can only read them.
    /// Newtonsoft.Json still fills them from JSON because they carry JsonProperty. Each of the
    /// three is nullable, so a unit that was not reported stays null and is left out of the output
    /// rather than being written as 0.
    /// </summary>
    public class VolumeInfo
    {
        /// <summary>
        /// Глобальный уникальный идентификатор
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        /// <summary>
        /// Дата и время последней актуализации данной записи справочника
        /// </summary>
        [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
        public int? LastUpdate { get; set; }

        /// <summary>
        /// Коммунальная услуга. Вычисляющее поле для особых случаев
        /// </summary>
        [JsonProperty("municipalService", NullValueHandling = NullValueHandling.Ignore)]
        public RegistrationPeriodBreaks.MunicipalService MunicipalService { get; set; }

        /// <summary>
        /// Коммунальный ресурс
        /// </summary>
        [JsonProperty("municipalResource", NullValueHandling = NullValueHandling.Ignore)]
        public RegistrationPeriodBreaks.MunicipalResource MunicipalResource { get; set; }

        /// <summary>
        /// Единица измерения
        /// </summary>
        [JsonProperty("measure", NullValueHandling = NullValueHandling.Ignore)]
        public Measure Measure { get; set; }

        /// <summary>
        /// Код типа ОДПУ
        /// </summary>
        [JsonProperty("deviceTypeCode", NullValueHandling = NullValueHandling.Ignore)]
        public string DeviceTypeCode { get; set; }

        /// <summary>
        /// Фактическое значение объема
        /// </summary>
        [JsonProperty("value", NullValueHandling = NullValueHandling.Ignore)]
        public double? Value { get; internal set; }

        /// <summary>
        /// Фактическое значение объема (2-я единица измерения)
        /// </summary>
        [JsonProperty("valueSecond", NullValueHandling = NullValueHandling.Ignore)]
        public double? ValueSecond { get;  internal set; }

        /// <summary>
        /// Фактическое значение объема (3-я единица измерения)
        /// </summary>
        [JsonProperty("valueThird", NullValueHandling = NullValueHandling.Ignore)]
        public double? ValueThird { get; internal set; }
    }
}

using Newtonsoft.Json;
using System.Reflection;

namespace GisGkhHttp.Model
{
    /// <summary>
    /// Тип
    /// <para>Адрес объекта</para>
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "trigger")]
    public class Address
    {
        /// <summary>
        /// Код подчиненной территории
        /// </summary>
        [JsonProperty("additionalTerritory", NullValueHandling = NullValueHandling.Ignore)]
        public AddressBase AdditionalTerritory { get; set; }
        /// <summary>
        /// Доп. территория
        /// </summary>
        [JsonProperty("additionalTerStreet", NullValueHandling = NullValueHandling.Ignore)]
        public AddressBase AdditionalTerStreet { get; set; }
        /// <summary>
        /// Область
        /// </summary>
        [JsonProperty("area", NullValueHandling = NullValueHandling.Ignore)]
        public AddressBase Area { get; set; }
        /// <summary>
        /// Город
        /// </summary>
        [JsonProperty("city", NullValueHandling = NullValueHandling.Ignore)]
        public AddressBase City { get; set; }
        /// <summary>
        /// Наименование дополнительной территории, входящей в состав муниципального образования
        /// </summary>
        [JsonProperty("ctar", NullValueHandling = NullValueHandling.Ignore)]
        public AddressBase Ctar { get; set; }
        /// <summary>
        /// Не используется. Не возвращается!
        /// </summary>
        [JsonProperty("deprecated", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Deprecated { get; set; }
        /// <summary>
        /// Форматированный адрес объекта
        /// </summary>
        [JsonProperty("formattedAddress", NullValueHandling = NullValueHandling.Ignore)]
        public string FormattedAddress { get; set; }
        /// <summary>
        /// Сведения о здании
        /// </summary>
        [JsonProperty("house", NullValueHandling = NullValueHandling.Ignore)]
        public House2 House { get; set; }
        /// <summary>
        /// Номер дома
        /// </summary>
        [JsonProperty("houseNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string HouseNumber { get; set; }
        /// <summary>
        /// Номер улично-дорожной сети
        /// </summary>
        [JsonProperty("planningStructureElement", NullValueHandling = NullValueHandling.Ignore)]
        public AddressBase PlanningStructureElement { get; set; }
        /// <summary>
        /// Регион
        /// </summary>
        [JsonProperty("region", NullValueHandling = NullValueHandling.Ignore)]
        public AddressBase Region { get; set; }
        /// <summary>
        /// Населенный пункт
        /// </summary>
        [JsonProperty("settlement", NullValueHandling = NullValueHandling.Ignore)]
        public AddressBase Settlement { get; set; }
        /// <summary>
        /// Улица
        /// </summary>
        [JsonProperty("street", NullValueHandling = NullValueHandling.Ignore)]
        public AddressBase Street { get; set; }
        /// <summary>
        /// Тип адреса
        /// </summary>
        [JsonProperty("strStatus", NullValueHandling = NullValueHandling.Ignore)]
        public string StrStatus { get; set; }
        /// <summary>
        /// Строение, проставляемое дополнительно к дому, ОКА
        /// </summary>
        [JsonProperty("buildingNumber", NullValueHandling = NullValueHandling.Ignore)]
        public object BuildingNumber { get; set; }
        /// <summary>
        /// Строение, проставляемое дополнительно к дому, ФИАС
        /// </summary>
        [JsonProperty("structNumber", NullValueHandling = NullValueHandling.Ignore)]
        public object StructNumber { get; set; }
    }
}

using Newtonsoft.Json;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
    /// <summary>
    /// Помещение
    /// </summary>
	[Obfuscation(Feature = "trigger", Exclude = false)]
    public class ResidentialPremise
    {
        /// <summary>
        /// Тип помещения
        /// </summary>
        [JsonProperty("apartmentCategory")]
        public ApartmentCategory ApartmentCategory { get; set; }

        /// <summary>
        /// Глобальный уникальный идентификатор помещения
        /// </summary>
        [JsonProperty("apartmentUid")]
        public string ApartmentUid { get; set; }

        /// <summary>
        /// Кадастровый номер
        /// </summary>
        [JsonProperty("cadastreNumber")]
        public object CadastreNumber { get; set; }

        /// <summary>
        /// Кадастровый номер отсутствует
        /// </summary>
        [JsonProperty("cadastreNumberIsAbsent")]
        public bool? CadastreNumberIsAbsent { get; set; }

        /// <summary>
        /// Информация о помещении подтверждена поставщиком информации
        /// </summary>
        [JsonProperty("confirmedBySupplier")]
        public bool ConfirmedBySupplier { get; set; }

        /// <summary>
        /// Номер помещения (из кадастрового паспорта)
        /// </summary>
        [JsonProperty("flatNumber")]
        public string FlatNumber { get; set; }

        /// <summary>
        /// Номер помещения только для чтения
        /// </summary>
        [JsonProperty("flatNumberReadOnly", NullValueHandling = NullValueHandling.Ignore)]
        public bool? FlatNumberReadOnly { get; set; }

        /// <summary>
        /// Глобальный уникальный идентификатор помещения
        /// </summary>
        [JsonProperty("guid")]
        public string Guid { get; set; }

        /// <summary>
        /// Глобальный уникальный идентификатор дома
        /// </summary>
        [JsonProperty("houseGuid")]
        public string HouseGuid { get; set; }

        /// <summary>
        /// Параметры
        /// </summary>
        [JsonProperty("params")]
        public Param[] Params { get; set; }

        /// <summary>
        /// Кадастровый номер родительского объекта
        /// </summary>
        [JsonProperty("parentCadastreNumber")]
        public object ParentCadastreNumber { get; set; }

        /// <summary>
        /// Ссылка на подъезд дома
        /// </summary>
        [JsonProperty("porchRef")]
        public PorchRefAddEdit PorchRef { get; set; }

        /// <summary>
        /// Тип помещения
        /// </summary>
        [JsonProperty("residentialPremiseType")]
        public ResidentialPremiseType ResidentialPremiseType { get; set; }

        /// <summary>
        /// Площадь помещения
        /// </summary>
        [JsonProperty("residentialSquare")]
        public double? ResidentialSquare { get; set; }

        /// <summary>
        /// Площадь помещения отсутствует
        /// </summary>
        [JsonProperty("residentialSquareIsAbsent")]
        public bool? ResidentialSquareIsAbsent { get; set; }

        /// <summary>
        /// Глобальный идентификатор помещения в реестрах Росреестра
        /// </summary>
        [JsonProperty("rosreestrRootGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string RosreestrRootGuid { get; set; }

        /// <summary>
        /// Общая площадь
        /// </summary>
        [JsonProperty("totalSquare")]
        public double? TotalSquare { get; set; }

        /// <summary>
        /// Общая площадь доступна только для чтения
        /// </summary>
        [JsonProperty("totalSquareReadOnly")]
        public bool? TotalSquareReadOnly { get; set; }
    }

    /// <summary>
    /// Тип помещений
    /// </summary>
	[Obfuscation(Feature = "trigger", Exclude = false)]
    public class ResidentialPremiseType
    {
        /// <summary>
        /// Актуально
        /// </summary>
        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Actual { get; set; }

        /// <summary>
        /// Код справочника
        /// </summary>
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        /// <summary>
        /// Создан
        /// </summary>
        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public string CreateDate { get; set; }

        /// <summary>
        /// Глобальный уникальный идентификатор
        /// </summary>
        [JsonProperty("guid")]
        public string Guid { get; set; }

        /// <summary>
        /// Обновлен
        /// </summary>
        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }
        /// <summary>
        /// Тип помещения
        /// </summary>
        [JsonProperty("premiseType", NullValueHandling = NullValueHandling.Ignore)]
        public string PremiseType { get; set; }

        /// <summary>
        /// Глобальный идентификатор корневого элемента
        /// </summary>
        [JsonProperty("rootEntityGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string RootEntityGuid { get; set; }

    }
}

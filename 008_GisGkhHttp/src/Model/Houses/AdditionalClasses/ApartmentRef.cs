using Newtonsoft.Json;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
    /// <summary>
    /// Помещение дома
    /// </summary>
	[Obfuscation(Feature = "trigger", Exclude = false)]
    public class ApartmentRef
    {
        /// <summary>
        /// Признак активности
        /// </summary>
        [JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Active { get; set; }

        /// <summary>
        /// Адрес
        /// </summary>
        [JsonProperty("address", NullValueHandling = NullValueHandling.Ignore)]
        public object Address { get; set; }

        /// <summary>
        /// Тип помещений
        /// </summary>
        [JsonProperty("apartmentCategory", NullValueHandling = NullValueHandling.Ignore)]
        public ApartmentCategory ApartmentCategory { get; set; }

        /// <summary>
        /// Глобальный уникальный идентификатор помещения
        /// </summary>
        [JsonProperty("apartmentUid", NullValueHandling = NullValueHandling.Ignore)]
        public string ApartmentUid { get; set; }

        /// <summary>
        /// Данные о размещении помещения подтверждены
        /// </summary>
        [JsonProperty("approved", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Approved { get; set; }

        /// <summary>
        /// Идет асинхронная обработка
        /// </summary>
        [JsonProperty("asyncProcessing", NullValueHandling = NullValueHandling.Ignore)]
        public object AsyncProcessing { get; set; }

        /// <summary>
        /// Тип асинхронного процесса
        /// </summary>
        [JsonProperty("asyncProcessType", NullValueHandling = NullValueHandling.Ignore)]
        public object AsyncProcessType { get; set; }

        /// <summary>
        /// Кадастровый номер
        /// </summary>
        [JsonProperty("cadastreNumber", NullValueHandling = NullValueHandling.Ignore)]
        public object CadastreNumber { get; set; }

        /// <summary>
        /// Кадастровый номер отсутствует
        /// </summary>
        [JsonProperty("cadastreNumberIsAbsent", NullValueHandling = NullValueHandling.Ignore)]
        public bool? CadastreNumberIsAbsent { get; set; }

        /// <summary>
        /// Аннулированные или асинхронно обработанные
        /// </summary>
        [JsonProperty("canceledOrAsyncProcessed", NullValueHandling = NullValueHandling.Ignore)]
        public bool? CanceledOrAsyncProcessed { get; set; }

        /// <summary>
        /// Комментарий об аннулировании
        /// </summary>
        [JsonProperty("cancellationComment", NullValueHandling = NullValueHandling.Ignore)]
        public object CancellationComment { get; set; }

        /// <summary>
        /// Основание аннулирования
        /// </summary>
        [JsonProperty("cancellationReasonCode", NullValueHandling = NullValueHandling.Ignore)]
        public object CancellationReasonCode { get; set; }

        /// <summary>
        /// Информация о помещении подтверждена поставщиком информации
        /// </summary>
        [JsonProperty("confirmedBySupplier", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ConfirmedBySupplier { get; set; }

        /// <summary>
        /// Дата создания
        /// </summary>
        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public string CreateDate { get; set; }

        /// <summary>
        /// Fias код дома
        /// </summary>
        [JsonProperty("fiasHouseCode", NullValueHandling = NullValueHandling.Ignore)]
        public object FiasHouseCode { get; set; }

        /// <summary>
        /// Номер помещения (из кадастрового паспорта)
        /// </summary>
        [JsonProperty("flatNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string FlatNumber { get; set; }

        /// <summary>
        /// Глобальный уникальный идентификатор помещения
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        /// <summary>
        /// Дом аннулирован
        /// </summary>
        [JsonProperty("houseCancelled", NullValueHandling = NullValueHandling.Ignore)]
        public object HouseCancelled { get; set; }

        /// <summary>
        /// Код дома (ГУИД)
        /// </summary>
        [JsonProperty("houseCode", NullValueHandling = NullValueHandling.Ignore)]
        public object HouseCode { get; set; }

        /// <summary>
        /// Глобальный уникальный идентификатор дома
        /// </summary>
        [JsonProperty("houseGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string HouseGuid { get; set; }

        /// <summary>
        /// Срок последнего обновления записи
        /// </summary>
        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }

        /// <summary>
        /// Срок последнего обновления записи
        /// </summary>
        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public long? LastUpdateUnixTime { get; set; }

        /// <summary>
        /// Подъезд
        /// </summary>
        [JsonProperty("porchRef", NullValueHandling = NullValueHandling.Ignore)]
        public object PorchRef { get; set; }

        /// <summary>
        /// Только для чтения
        /// </summary>
        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
        public object ReadOnly { get; set; }

        /// <summary>
        /// Тип помещения
        /// </summary>
        [JsonProperty("residentialPremiseType", NullValueHandling = NullValueHandling.Ignore)]
        public ResidentialPremiseType ResidentialPremiseType { get; set; }

        /// <summary>
        /// Корневой объект
        /// </summary>
        [JsonProperty("rootGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object RootGuid { get; set; }

        /// <summary>
        /// Глобальный идентификатор помещения в реестрах Росреестра
        /// </summary>
        [JsonProperty("rosreestrRootGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object RosreestrRootGuid { get; set; }

        /// <summary>
        /// Статус активности
        /// </summary>
        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        /// <summary>
        /// Иденитификавтор версии записи 
        /// </summary>
        [JsonProperty("versionNumber", NullValueHandling = NullValueHandling.Ignore)]
        public object VersionNumber { get; set; }
    }
}

using Newtonsoft.Json;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
    /// <summary>
    /// Подъезд МКД
    /// </summary>
	[Obfuscation(Feature = "trigger", Exclude = false)]
    public class PorchSummary
    {
        /// <summary>
        /// Количество ЛС, созданных в данном подъезде
        /// </summary>
        [JsonProperty("accountsCount")]
        public int? AccountsCount { get; set; }

        /// <summary>
        /// Признак активности подъезда
        /// </summary>
        [JsonProperty("active")]
        public bool? Active { get; set; }

        /// <summary>
        /// Помещения были добавлены через перемещение
        /// </summary>
        [JsonProperty("addedNewApartments")]
        public object AddedNewApartments { get; set; }

        /// <summary>
        /// Адрес
        /// </summary>
        [JsonProperty("address")]
        public object Address { get; set; }

        /// <summary>
        /// Количество неполных ЛС, созданных в данном подъезде
        /// </summary>
        [JsonProperty("apartmentsWithoutAccountCount")]
        public int? ApartmentsWithoutAccountCount { get; set; }

        /// <summary>
        /// Данные подъезда подтверждены
        /// </summary>
        [JsonProperty("approved")]
        public bool Approved { get; set; }

        /// <summary>
        /// Идет асинхронная обработка
        /// </summary>
        [JsonProperty("asyncProcessing")]
        public bool AsyncProcessing { get; set; }

        /// <summary>
        /// Тип асинхронного процесса
        /// </summary>
        [JsonProperty("asyncProcessType")]
        public object AsyncProcessType { get; set; }

        /// <summary>
        /// Год постройки
        /// </summary>
        [JsonProperty("buildYear")]
        public int? BuildYear { get; set; }

        /// <summary>
        /// Разрешено добавлять подъезды
        /// </summary>
        [JsonProperty("canAdd")]
        public bool? CanAdd { get; set; }

        /// <summary>
        /// Аннулированные или асинхронно обработанные
        /// </summary>
        [JsonProperty("canceledOrAsyncProcessed")]
        public bool CanceledOrAsyncProcessed { get; set; }

        /// <summary>
        /// Комментарий об аннулировании
        /// </summary>
        [JsonProperty("cancellationComment")]
        public object CancellationComment { get; set; }

        /// <summary>
        /// Основание аннулирования
        /// </summary>
        [JsonProperty("cancellationReasonCode")]
        public object CancellationReasonCode { get; set; }

        /// <summary>
        /// Разрешено удаление
        /// </summary>
        [JsonProperty("canDelete")]
        public bool? CanDelete { get; set; }

        /// <summary>
        /// Данные подъезда подтверждены поставщиком информации
        /// </summary>
        [JsonProperty("confirmedBySupplier")]
        public bool ConfirmedBySupplier { get; set; }

        /// <summary>
        /// Дата создания
        /// </summary>
        [JsonProperty("createDate")]
        public object CreateDate { get; set; }

        /// <summary>
        /// Fias код дома
        /// </summary>
        [JsonProperty("fiasHouseCode")]
        public string FiasHouseCode { get; set; }

        /// <summary>
        /// Количество этажей
        /// </summary>
        [JsonProperty("floorCount")]
        public int? FloorCount { get; set; }

        /// <summary>
        /// Глобальный уникальный идентификатор подъезда дома
        /// </summary>
        [JsonProperty("guid")]
        public string Guid { get; set; }

        /// <summary>
        /// Есть помещения в подъезде
        /// </summary>
        [JsonProperty("hasApartments")]
        public bool? HasApartments { get; set; }

        /// <summary>
        /// Дом
        /// </summary>
        [JsonProperty("house")]
        public House House { get; set; }

        /// <summary>
        /// Дом аннулирован
        /// </summary>
        [JsonProperty("houseCancelled")]
        public bool HouseCancelled { get; set; }

        /// <summary>
        /// Срок последнего обновления записи
        /// </summary>
        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        /// <summary>
        /// Срок последнего обновления записи
        /// </summary>
        [JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }

        /// <summary>
        /// Номер подъезда
        /// </summary>
        [JsonProperty("porchNumber")]
        public string PorchNumber { get; set; }

        /// <summary>
        /// Доступен только для чтения
        /// </summary>
        [JsonProperty("readOnly")]
        public bool? ReadOnly { get; set; }

        /// <summary>
        /// Корневой объект
        /// </summary>
        [JsonProperty("rootGuid")]
        public object RootGuid { get; set; }

        /// <summary>
        /// Статус активности
        /// </summary>
        [JsonProperty("status")]
        public string Status { get; set; }

        /// <summary>
        /// Данные подъезда обновлены поставщиком информации
        /// </summary>
        [JsonProperty("updatedBySupplier")]
        public object UpdatedBySupplier { get; set; }

        /// <summary>
        /// Номер версии
        /// </summary>
        [JsonProperty("versionNumber")]
        public object VersionNumber { get; set; }
    }
}

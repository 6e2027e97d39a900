using Newtonsoft.Json;
using GisGkhHtml.Model.MeteringDevices.MeterReadings;

namespace GisGkhHttp.Model.Device
{
    /// <summary>
    /// Сведения о расчетах с объемом по этому ресурсу в данном помещении
    /// </summary>
    public class ControlDeviceMetering
    {
        /// <summary>
        /// Коммунальный ресурс
        /// </summary>
        [JsonProperty("municipalResource", NullValueHandling = NullValueHandling.Ignore)]
        public MunicipalResource MunicipalResource { get; set; }
        /// <summary>
        /// Зафиксированное показание индивидуального, обезличенного, коллективного (общедомового) или квартирного прибора учета с внутрипоквартирным инженерным оборудованием (для тарифа прибора учета, включающего один двузначный разряд после запятой – «Показания T1»).
        /// </summary>
        [JsonProperty("metering1", NullValueHandling = NullValueHandling.Ignore)]
        public double? Metering1 { get; set; }
        /// <summary>
        /// Зафиксированное показание индивидуального, обезличенного, коллективного (общедомового) или квартирного прибора учета с внутрипоквартирным инженерным оборудованием (для тарифа прибора учета, включающего два двузначных разряда после запятой – «Показания T1») (оставлено для обеспечения обратной совместимости).
        /// </summary>
        [JsonProperty("metering2", NullValueHandling = NullValueHandling.Ignore)]
        public double? Metering2 { get; set; }
        /// <summary>
        /// Зафиксированное показание индивидуального, обезличенного, коллективного (общедомового) или квартирного прибора учета с внутрипоквартирным инженерным оборудованием (для тарифа прибора учета, включающего два двузначных разряда после запятой – «Показания T2»).
        /// </summary>      
        [JsonProperty("metering3", NullValueHandling = NullValueHandling.Ignore)]
        public double? Metering3 { get; set; }
    }

    /// <summary>
    /// Контрольные показания приборов
    /// </summary>
    public class DeviceControlMetering
    {
        /// <summary>
        /// Реквизиты по идентификации прибора учета (входит в состав MeteringDevicesData)
        /// </summary>
        [JsonProperty("deviceRef", NullValueHandling = NullValueHandling.Ignore)]
        public DeviceRef DeviceRef { get; set; }
        /// <summary>
        /// Список расчетных periodmonth/periodyear и текущая дата (относительно даты таймзоны субъекта РФ) в формате UnixTimestamp
        /// </summary>     
        [JsonProperty("valueDate", NullValueHandling = NullValueHandling.Ignore)]
        public ValueDate ValueDate { get; set; }
        /// <summary>
        /// Сведения о расчетах с объемом по этому ресурсу в данном помещении
        /// </summary>        
        [JsonProperty("controlDeviceMeteringList", NullValueHandling = NullValueHandling.Ignore)]
        public ControlDeviceMetering[] ControlDeviceMeteringList { get; set; }
        /// <summary>
        /// Пропустить проверку корректности переданных контрольных показаний или нет (если не передано или false, то выполнять проверки)
        /// </summary>        
        [JsonProperty("skipCheckOfMetering", NullValueHandling = NullValueHandling.Ignore)]
        public bool? SkipCheckOfMetering { get; set; }
    }
}

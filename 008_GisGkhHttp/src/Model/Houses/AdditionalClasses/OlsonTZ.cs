using Newtonsoft.Json;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
    /// <summary>
    /// Часовой пояс по алгоритму Олсона
    /// </summary>
	[Obfuscation(Feature = "trigger", Exclude = false)]
    public class OlsonTZ
    {
        /// <summary>
        /// Актуален
        /// </summary>
        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Actual { get; set; }

        /// <summary>
        /// Код
        /// </summary>
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        /// <summary>
        /// Дата создания
        /// </summary>
        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public object CreateDate { get; set; }

        /// <summary>
        /// Глобальный идентификатор
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        /// <summary>
        /// Дата последнего события
        /// </summary>
        [JsonProperty("lastEventDate", NullValueHandling = NullValueHandling.Ignore)]
        public object LastEventDate { get; set; }

        /// <summary>
        /// Срок последнего обновления
        /// </summary>
        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }

        /// <summary>
        /// Код Олсона
        /// </summary>
        [JsonProperty("olsonCode", NullValueHandling = NullValueHandling.Ignore)]
        public string OlsonCode { get; set; }

        /// <summary>
        /// Глобальный идентификатор корневого элемента
        /// </summary>
        [JsonProperty("rootEntityGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string RootEntityGuid { get; set; }

        /// <summary>
        /// Название
        /// </summary>
        [JsonProperty("russianName", NullValueHandling = NullValueHandling.Ignore)]
        public string RussianName { get; set; }

        /// <summary>
        /// Код UTC
        /// </summary>
        [JsonProperty("utcCode", NullValueHandling = NullValueHandling.Ignore)]
        public string UtcCode { get; set; }
    }
}

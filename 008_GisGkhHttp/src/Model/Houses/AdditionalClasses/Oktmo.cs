using Newtonsoft.Json;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
    /// <summary>
    /// ОКТМО
    /// </summary>
	[Obfuscation(Feature = "trigger", Exclude = false)]
    public class Oktmo
    {
        /// <summary>
        /// ОКТМО актуален?
        /// </summary>
        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Actual { get; set; }

        /// <summary>
        /// Доп. информация
        /// </summary>
        [JsonProperty("additionalData", NullValueHandling = NullValueHandling.Ignore)]
        public object AdditionalData { get; set; }

        /// <summary>
        /// Код ОКТМО
        /// </summary>
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        /// <summary>
        /// КС (контрольное число) код ОКТМО
        /// </summary>
        [JsonProperty("controlNumber", NullValueHandling = NullValueHandling.Ignore)]
        public int? ControlNumber { get; set; }

        /// <summary>
        /// Создана
        /// </summary>
        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public string CreateDate { get; set; }

        /// <summary>
        /// Описание
        /// </summary>
        [JsonProperty("description", NullValueHandling = NullValueHandling.Ignore)]
        public object Description { get; set; }

        /// <summary>
        /// Глобальный идентификатор
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        /// <summary>
        /// Есть актуальные дочерние элементы
        /// </summary>
        [JsonProperty("hasActualChildren", NullValueHandling = NullValueHandling.Ignore)]
        public bool? HasActualChildren { get; set; }

        /// <summary>
        /// Есть дочерние элементы
        /// </summary>
        [JsonProperty("hasChildren", NullValueHandling = NullValueHandling.Ignore)]
        public bool? HasChildren { get; set; }

        /// <summary>
        /// Последнее обновление
        /// </summary>
        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }

        /// <summary>
        /// Уровень
        /// </summary>
        [JsonProperty("level", NullValueHandling = NullValueHandling.Ignore)]
        public int? Level { get; set; }

        /// <summary>
        /// Атрибут вывода
        /// </summary>
        [JsonProperty("loadAttribute", NullValueHandling = NullValueHandling.Ignore)]
        public object LoadAttribute { get; set; }

        /// <summary>
        /// Наименование
        /// </summary>
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// Старый московский округ
        /// </summary>
        [JsonProperty("oldMoscow", NullValueHandling = NullValueHandling.Ignore)]
        public object OldMoscow { get; set; }

        /// <summary>
        /// Родительский элемент
        /// </summary>
        [JsonProperty("parent", NullValueHandling = NullValueHandling.Ignore)]
        public ParentItem Parent { get; set; }

        /// <summary>
        /// Глобальный идентификатор корневого элемента
        /// </summary>
        [JsonProperty("rootEntityGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object RootEntityGuid { get; set; }

        /// <summary>
        /// Статус
        /// </summary>
        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        public object Status { get; set; }

        /// <summary>
        /// Дата утверждения
        /// </summary>
        [JsonProperty("utvDate", NullValueHandling = NullValueHandling.Ignore)]
        public string UtvDate { get; set; }

        /// <summary>
        /// Дата введения
        /// </summary>
        [JsonProperty("vvedDate", NullValueHandling = NullValueHandling.Ignore)]
        public string VvedDate { get; set; }
    }
}

using Newtonsoft.Json;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
    /// <summary>
    /// Родительский элемент
    /// </summary>
	[Obfuscation(Feature = "trigger", Exclude = false)]
    public class ParentItem
    {
        /// <summary>
        /// Актуален
        /// </summary>
        [JsonProperty("actual")]
        public bool Actual { get; set; }

        /// <summary>
        /// Доп. информация
        /// </summary>
        [JsonProperty("additionalData")]
        public object AdditionalData { get; set; }

        /// <summary>
        /// Код
        /// </summary>
        [JsonProperty("code")]
        public string Code { get; set; }

        /// <summary>
        /// КС (контрольное число)
        /// </summary>
        [JsonProperty("controlNumber")]
        public int ControlNumber { get; set; }

        /// <summary>
        /// Создана
        /// </summary>
        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        /// <summary>
        /// Описание
        /// </summary>
        [JsonProperty("description")]
        public object Description { get; set; }

        /// <summary>
        /// Глобальный идентификатор
        /// </summary>
        [JsonProperty("guid")]
        public string Guid { get; set; }

        /// <summary>
        /// Есть актуальные дочерние элементы
        /// </summary>
        [JsonProperty("hasActualChildren")]
        public bool HasActualChildren { get; set; }

        /// <summary>
        /// Есть дочерние элементы
        /// </summary>
        [JsonProperty("hasChildren")]
        public bool HasChildren { get; set; }

        /// <summary>
        /// Последнее обновление
        /// </summary>
        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        /// <summary>
        /// Уровень
        /// </summary>
        [JsonProperty("level")]
        public int Level { get; set; }

        /// <summary>
        /// Атрибут вывода
        /// </summary>
        [JsonProperty("loadAttribute")]
        public object LoadAttribute { get; set; }

        /// <summary>
        /// Наименование
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Старый московский округ
        /// </summary>
        [JsonProperty("oldMoscow")]
        public object OldMoscow { get; set; }

        /// <summary>
        /// Родительский элемент
        /// </summary>
        [JsonProperty("parent")]
        public ParentItem Parent { get; set; }

        /// <summary>
        /// Глобальный идентификатор корневого элемента
        /// </summary>
        [JsonProperty("rootEntityGuid")]
        public object RootEntityGuid { get; set; }

        /// <summary>
        /// Статус
        /// </summary>
        [JsonProperty("status")]
        public object Status { get; set; }

        /// <summary>
        /// Дата утверждения
        /// </summary>
        [JsonProperty("utvDate")]
        public string UtvDate { get; set; }

        /// <summary>
        /// Дата введения
        /// </summary>
        [JsonProperty("vvedDate")]
        public string VvedDate { get; set; }
    }
}

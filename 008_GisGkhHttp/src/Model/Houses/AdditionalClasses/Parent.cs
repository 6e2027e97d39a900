using Newtonsoft.Json;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
    /// <summary>
    /// Родительский элемент
    /// </summary>
	[Obfuscation(Feature = "trigger", Exclude = false)]
    public class Parent
    {
        /// <summary>
        /// Actual flag of the parent item. Unlike the nullable fields of Oktmo, this and the other
        /// value-type fields of Parent are plain bool or int with no NullValueHandling, so a
        /// missing key reads as false or 0 and an explicit JSON null fails deserialization with a
        /// Newtonsoft error. On writing, every property is always emitted, nulls included. The
        /// nested "parent" key maps to SubParent, so a chain of ancestors is read as nested Parent
        /// objects until one has no "parent" value.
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
        /// Дочерний родительский элемент
        /// </summary>
        [JsonProperty("parent")]
        public Parent SubParent { get; set; }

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

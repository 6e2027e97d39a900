using Newtonsoft.Json;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
    /// <summary>
    /// Ссылка на подъезд дома - часть сущности Объект жилищного фонда. [Размещение]
    /// </summary>
	[Obfuscation(Feature = "trigger", Exclude = false)]
    public class PorchRefAddEdit
    {
        /// <summary>
        /// Уникальный номер подъезда в ГИС ЖКХ
        /// </summary>
        [JsonProperty("guid")]
        public string Guid { get; set; }
    }
}

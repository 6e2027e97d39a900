/*
 * HouseMappingInfo reads two JSON keys: a bool flag under fiasAddress and an untyped mainRecord
 * value.
 */
using Newtonsoft.Json;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
	[Obfuscation(Feature = "trigger", Exclude = false)]
	public class HouseMappingInfo
	{
		[JsonProperty("fiasAddress")]
		public bool FiasAddress { get; set; }

		[JsonProperty("mainRecord")]
		public object MainRecord { get; set; }
	}
}

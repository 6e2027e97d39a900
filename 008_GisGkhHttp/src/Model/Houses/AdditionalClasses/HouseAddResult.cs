/*
 * HouseAddResult maps a JSON result object made of two bool flags, a House under houseRef, and
 * untyped guid, hmError and responseTimestamp values.
 */
using Newtonsoft.Json;
using System;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
	[Obfuscation(Feature = "trigger", Exclude = false)]
	public class HouseAddResult
	{
		[JsonProperty("egrpSharesCreated")]
		public bool EgrpSharesCreated { get; set; }

		[JsonProperty("guid")]
		public object Guid { get; set; }

		[JsonProperty("hasUnlinkedApartments")]
		public bool HasUnlinkedApartments { get; set; }

		/// <summary>
		/// HmError is kept as object, so its value arrives as whatever JSON token was sent, or as
		/// null.
		/// </summary>
		[JsonProperty("hmError")]
		public object HmError { get; set; }

		[JsonProperty("houseRef")]
		public House HouseRef { get; set; }

		[JsonProperty("responseTimestamp")]
		public object ResponseTimestamp { get; set; }
	}
}

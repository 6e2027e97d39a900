/*
 * Request and response shapes for realty lookups by cadastral number. One pair searches realty
 * records and returns a list of guid, root guid and number. The other sends apartment cadastral
 * numbers and returns only a flag saying whether a non-actual record exists.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Rosreestr
{
	public class RealtySearch
	{
		[JsonProperty("buildingCadastralNumber", NullValueHandling = NullValueHandling.Ignore)] public string BuildingCadastralNumber { get; set; }
		[JsonProperty("cadastralNumber", NullValueHandling = NullValueHandling.Ignore)] public string CadastralNumber { get; set; }
		/// <summary>
		/// This bool is not nullable, so it is always sent, defaulting to false.
		/// </summary>
		[JsonProperty("findOnlyActualRealty")] public bool FindOnlyActualRealty { get; set; }
		/// <summary>
		/// The flag is nullable so the filter can be omitted: null drops the key, while false is
		/// still sent.
		/// </summary>
		[JsonProperty("linkedWithHouseRegistry", NullValueHandling = NullValueHandling.Ignore)] public bool? LinkedWithHouseRegistry { get; set; }
		[JsonProperty("orderType", NullValueHandling = NullValueHandling.Ignore)] public string OrderType { get; set; }
		/// <summary>
		/// A null list drops the key; an empty list is still sent as [].
		/// </summary>
		[JsonProperty("realtyObjectTypeList", NullValueHandling = NullValueHandling.Ignore)] public List<string> RealtyObjectTypeList { get; set; }
	}

	public class RealtyData
	{
		[JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)] public string Guid { get; set; }
		/// <summary>
		/// Unlike guid and cadastral number, the root guid has no null handling, so it is written
		/// even when null.
		/// </summary>
		[JsonProperty("rootGuid")] public string RootGuid { get; set; }
		[JsonProperty("cadastralNumber", NullValueHandling = NullValueHandling.Ignore)] public string CadastralNumber { get; set; }
	}

	public class RealtySearchResult
	{
		[JsonProperty("realtyList")] public List<RealtyData> RealtyList { get; set; }
	}

	public class RealtySearchApartments
	{
		[JsonProperty("cadastreNumberList")] public List<string> CadastreNumberList { get; set; }
		[JsonProperty("realtyObjectType")] public string RealtyObjectType { get; set; }
		/// <summary>
		/// Always sent, defaulting to false.
		/// </summary>
		[JsonProperty("linkedWithRao")] public bool LinkedWithRao { get; set; }
	}

	public class RealtySearchApartmentsResult
	{
		[JsonProperty("notActualRealtyExists")] public bool NotActualRealtyExists { get; set; }
	}
}

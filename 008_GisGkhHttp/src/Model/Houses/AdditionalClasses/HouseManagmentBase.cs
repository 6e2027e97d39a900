/*
 * House management record as returned by the service, with explicit JSON names.
 * NullValueHandling.Ignore leaves nulls out when writing and skips null values when reading. A
 * property therefore keeps its prior value instead of being overwritten with null.
 */
using Newtonsoft.Json;
using System;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
	[Obfuscation(Feature = "trigger", Exclude = false)]
	public class HouseManagmentBase
	{
		[JsonProperty("attachments", NullValueHandling = NullValueHandling.Ignore)]
		public Attachment[] Attachments { get; set; }

		/// <summary>
		/// Members typed as object take any JSON value: Json.NET gives a primitive for a scalar and
		/// a token object for an array or object.
		/// </summary>
		[JsonProperty("buildingYear", NullValueHandling = NullValueHandling.Ignore)]
		public object BuildingYear { get; set; }

		[JsonProperty("documentGuid", NullValueHandling = NullValueHandling.Ignore)]
		public string DocumentGuid { get; set; }

		[JsonProperty("documentType", NullValueHandling = NullValueHandling.Ignore)]
		public string DocumentType { get; set; }

		[JsonProperty("endContractDate", NullValueHandling = NullValueHandling.Ignore)]
		public object EndContractDate { get; set; }

		[JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
		public string Guid { get; set; }

		[JsonProperty("hmError", NullValueHandling = NullValueHandling.Ignore)]
		public object HmError { get; set; }

		/// <summary>
		/// A value type, so it is always written and holds the enum's default when missing.
		/// </summary>
		[JsonProperty("houseManagementType", NullValueHandling = NullValueHandling.Ignore)]
		public HouseManagementType HouseManagementType { get; set; }

		[JsonProperty("managementContractDate", NullValueHandling = NullValueHandling.Ignore)]
		public string ManagementContractDate { get; set; }

		[JsonProperty("managementOrganization", NullValueHandling = NullValueHandling.Ignore)]
		public ManagementOrganization ManagementOrganization { get; set; }

		[JsonProperty("responseTimestamp", NullValueHandling = NullValueHandling.Ignore)]
		public string ResponseTimestamp { get; set; }

		[JsonProperty("totalSquare", NullValueHandling = NullValueHandling.Ignore)]
		public object TotalSquare { get; set; }
	}
}

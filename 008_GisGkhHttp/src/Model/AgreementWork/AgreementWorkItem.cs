/*
 * Describes one entry of a work-agreement list, wrapped in the items array of AgreementWorkItems.
 * Its fields overlap AgreementWorkData, but the dates stay strings exactly as received and the
 * customer card carries an enum organization type.
 */
using GisGkhHttp.Model.Enums;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.AgreementWork
{
	public class AgreementWorkItem
	{
		[JsonProperty("guid")]
		public string Guid { get; set; }

		/// <summary>
		/// A millisecond timestamp, long as in AgreementWorkData.
		/// </summary>
		[JsonProperty("lastUpdate")]
		public long LastUpdate { get; set; }

		/// <summary>
		/// Read-only and fixed to WORK, as in AgreementWorkData. Reading JSON never changes it.
		/// </summary>
		[JsonProperty("agreementType")]
		[JsonConverter(typeof(StringEnumConverter))]
		public AgreementType AgreementType => AgreementType.WORK;

		[JsonProperty("versionInfoDTO")]
		public VersionInfoDTO VersionInfoDTO { get; set; }

		[JsonProperty("number")]
		public string Number { get; set; }

		/// <summary>
		/// No converter is applied, so the date text is kept as sent and callers must parse it
		/// themselves.
		/// </summary>
		[JsonProperty("effectiveDate")]
		public string EffectiveDate { get; set; }

		[JsonProperty("endDate")]
		public string EndDate { get; set; }

		[JsonProperty("agreementStatus")]
		public string AgreementStatus { get; set; }

		[JsonProperty("actual")]
		public bool Actual { get; set; }

		[JsonProperty("published")]
		public bool Published { get; set; }

		[JsonProperty("actCount")]
		public int ActCount { get; set; }

		[JsonProperty("customerGuid")]
		public string CustomerGuid { get; set; }

		[JsonProperty("customerRootGuid")]
		public string CustomerRootGuid { get; set; }

		[JsonProperty("executorGuid")]
		public string ExecutorGuid { get; set; }

		[JsonProperty("executorRootGuid")]
		public string ExecutorRootGuid { get; set; }

		[JsonProperty("executorType")]
		[JsonConverter(typeof(StringEnumConverter))]
		public WorkLesseeType ExecutorType { get; set; }

		[JsonProperty("totalCount")]
		public int TotalCount { get; set; }

		/// <summary>
		/// CustomerShortCard turns registryOrganizationType into an enum, so an unknown value in
		/// any list entry stops the whole list from deserializing.
		/// </summary>
		[JsonProperty("customerShortCard")]
		public CustomerShortCard CustomerShortCard { get; set; }

		[JsonProperty("executorShortCard")]
		public ExecutorShortCard ExecutorShortCard { get; set; }
	}
}

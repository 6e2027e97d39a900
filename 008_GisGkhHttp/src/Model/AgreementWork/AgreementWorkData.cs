/*
 * Holds one work agreement as read from or written to JSON with Newtonsoft.Json, including its
 * version data, parties, attachments and termination reason. Dates go through DateConverter into
 * nullable DateTime values, while AgreementWorkItem keeps the same dates as raw strings. Nested
 * objects such as VersionInfoDTO, the short cards and the attachment array stay null when their
 * keys are absent from the JSON.
 */
using System;
using System.Reflection;

using GisGkhHttp.CustomJson;
using GisGkhHttp.Model.Enums;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.AgreementWork
{
	[Obfuscation(Feature = "trigger", Exclude = false)]
	public class AgreementWorkData
	{
		[JsonProperty("guid")]
		public string Guid { get; set; }

		[JsonProperty("lastUpdate")]
		public long LastUpdate { get; set; }

		/// <summary>
		/// Has no setter, so deserialization cannot change it and any incoming agreementType is
		/// dropped. Serialization always writes the name of WORK as a string through
		/// StringEnumConverter.
		/// </summary>
		[JsonProperty("agreementType")]
		[JsonConverter(typeof(StringEnumConverter))]
		public AgreementType AgreementType => AgreementType.WORK;

		[JsonProperty("versionInfoDTO")]
		public VersionInfoDTO VersionInfoDTO { get; set; }

		[JsonProperty("number")]
		public string Number { get; set; }

		/// <summary>
		/// A missing key leaves this null. Both dates depend on DateConverter accepting the format
		/// the server sends.
		/// </summary>
		[JsonProperty("effectiveDate")]
		[JsonConverter(typeof(DateConverter))]
		public DateTime? EffectiveDate { get; set; }

		[JsonProperty("endDate")]
		[JsonConverter(typeof(DateConverter))]
		public DateTime? EndDate { get; set; }

		[JsonProperty("agreementStatus")]
		public string AgreementStatus { get; set; }

		/// <summary>
		/// These flags are plain bool, so a missing key reads as false and a JSON null cannot be
		/// stored in them.
		/// </summary>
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

		[JsonProperty("subjectOfContract")]
		public string SubjectOfContract { get; set; }

		[JsonProperty("attachmentList")]
		public AttachmentList[] AttachmentList { get; set; }

		/// <summary>
		/// The JSON key is terminationReason, while the property is named TerminationReasonShort.
		/// </summary>
		[JsonProperty("terminationReason")]
		public TerminationReasonShort TerminationReasonShort { get; set; }

		[JsonProperty("userAcceptNonUnique")]
		public bool UserAcceptNonUnique { get; set; }

		[JsonProperty("userAcceptAgreementsNotFoundInPeriod")]
		public bool UserAcceptAgreementsNotFoundInPeriod { get; set; }

		/// <summary>
		/// The key here is clientShortCard, whereas AgreementWorkItem reads customerShortCard into
		/// a different card type.
		/// </summary>
		[JsonProperty("clientShortCard")]
		public ClientShortCard ClientShortCard { get; set; }

		[JsonProperty("executorShortCard")]
		public ExecutorShortCard ExecutorShortCard { get; set; }
	}
}

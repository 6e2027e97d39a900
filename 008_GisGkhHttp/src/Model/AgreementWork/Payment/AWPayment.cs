/*
 * Describes one payment record of a work agreement, including its version data, status, billing
 * period, paid amount and attachments.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.AgreementWork.Payment
{
	public class AWPayment
	{
		[JsonProperty("guid")]
		public string Guid { get; set; }

		[JsonProperty("lastUpdate")]
		public int? LastUpdate { get; set; }

		[JsonProperty("agreementGuid")]
		public string AgreementGuid { get; set; }

		[JsonProperty("versionInfo")]
		public VersionInfo VersionInfo { get; set; }

		[JsonProperty("status")]
		public string Status { get; set; }

		/// <summary>
		/// Only the two cancellation fields are left out when null. The other null members are
		/// written as JSON null.
		/// </summary>
		[JsonProperty("cancellationReasonComment", NullValueHandling = NullValueHandling.Ignore)]
		public string CancellationReasonComment { get; set; }

		[JsonProperty("cancellationDate", NullValueHandling = NullValueHandling.Ignore)]
		public string CancellationDate { get; set; }

		[JsonProperty("period")]
		public Period Period { get; set; }

		/// <summary>
		/// A nullable double, so a missing amount stays null instead of 0.
		/// </summary>
		[JsonProperty("paid")]
		public double? Paid { get; set; }

		/// <summary>
		/// Attachments use the AgreementWork AttachmentList type, not AttachmentPayments.
		/// </summary>
		[JsonProperty("attachments")]
		public AttachmentList[] Attachments { get; set; }

		[JsonProperty("actual")]
		public bool? Actual { get; set; }
	}
}

/*
 * Describes a file attached to an agreement, with its content and file metadata and optional check
 * flags. AWPayment uses the same type for its attachments.
 */
using Newtonsoft.Json;
namespace GisGkhHttp.Model.AgreementWork
{
    public class AttachmentList
    {
		[JsonProperty("guid")]
		public string Guid { get; set; }

		[JsonProperty("contentGuid")]
		public string ContentGuid { get; set; }

        [JsonProperty("contentType")]
        public string ContentType { get; set; }

		[JsonProperty("description")]
		public string Description { get; set; }

		[JsonProperty("fileName")]
		public string FileName { get; set; }

		/// <summary>
		/// The file size and the creation date are kept as text, not as numbers or dates.
		/// </summary>
		[JsonProperty("fileSize")]
		public string FileSize { get; set; }

		[JsonProperty("createDate")]
		public string CreateDate { get; set; }

		/// <summary>
		/// These three flags are nullable, so a missing key stays null instead of false, and a null
		/// flag is not written back.
		/// </summary>
		[JsonProperty("virusChecked", NullValueHandling = NullValueHandling.Ignore)]
		public bool? VirusChecked { get; set; }

		[JsonProperty("isSignatureCreated", NullValueHandling = NullValueHandling.Ignore)]
		public bool? IsSignatureCreated { get; set; }

		[JsonProperty("infected", NullValueHandling = NullValueHandling.Ignore)]
		public bool? Infected { get; set; }
    }
}

/*
 * Holds file metadata in the same shape as AttachmentList, without the three optional flags. Size
 * and date stay strings.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.AgreementWork.Payment
{
	public class AttachmentPayments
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

		[JsonProperty("fileSize")]
		public string FileSize { get; set; }

		[JsonProperty("createDate")]
		public string CreateDate { get; set; }
	}
}

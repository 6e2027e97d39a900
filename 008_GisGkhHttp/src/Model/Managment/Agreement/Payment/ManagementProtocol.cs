/*
 * Describes one stored file attached as a protocol: name, size, content guid and type, creation
 * date and description. FileSize and the three bool flags are non-nullable, so a missing key reads
 * as 0 or false.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Managment.Agreement.Payment
{
    public class ManagementProtocol
    {
        [JsonProperty("fileName")]
        public string FileName { get; set; }
    
        [JsonProperty("fileSize")]
        public int FileSize { get; set; }
    
        [JsonProperty("contentGuid")]
        public string ContentGuid { get; set; }
    
        [JsonProperty("contentType")]
        public string ContentType { get; set; }
    
        /// <summary>
        /// Kept as text; this type does no date parsing or format check.
        /// </summary>
        [JsonProperty("createDate")]
        public string CreateDate { get; set; }
    
        [JsonProperty("description")]
        public string Description { get; set; }
    
        [JsonProperty("virusChecked")]
        public bool VirusChecked { get; set; }
    
        [JsonProperty("infected")]
        public bool Infected { get; set; }
    
        [JsonProperty("isSignatureCreated")]
        public bool IsSignatureCreated { get; set; }
    }
}

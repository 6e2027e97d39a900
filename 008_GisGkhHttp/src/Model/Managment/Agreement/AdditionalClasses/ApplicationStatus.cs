/*
 * Reads three application counters (awaiting approval, declined and approved) from a JSON reply;
 * any missing key leaves its count at zero.
 */
using Newtonsoft.Json;
using System.Reflection;

namespace GisGkhHttp.Model.Managment.Agreement.AdditionalClasses
{
    [System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
    public class ApplicationStatus
    {
        [JsonProperty("forApprovalNumber")]

        public int ForApprovalNumber { get; set; }

        [JsonProperty("declinedNumber")]

        public int DeclinedNumber { get; set; }

        [JsonProperty("approvedNumber")]

        public int ApprovedNumber { get; set; }
    }
}

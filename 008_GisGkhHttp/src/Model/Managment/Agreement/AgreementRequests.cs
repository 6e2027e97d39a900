/*
 * Three request bodies that name a management agreement by documentGuid: cancellation, which also
 * sends a reason, removal, and restoration.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Managment.Agreement
{
    public class AgreementCancellation
    {
        [JsonProperty("documentGuid")] public string DocumentGuid { get; set; }
        [JsonProperty("deleteReason")] public string DeleteReason { get; set; }
    }

    public class AgreementRemoval
    {
        [JsonProperty("documentGuid")] public string DocumentGuid { get; set; }
    }

    public class RestorationData
    {
        [JsonProperty("documentGuid")] public string DocumentGuid { get; set; }
    }
}

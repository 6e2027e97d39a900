/*
 * Request and result contracts for listing the houses of an agreement. The request nests the
 * agreement's guid and type under "agreement". The result is an "items" array whose entries each
 * hold one House under "address".
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks
{
    public class Agreement
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("agreementType")] public string AgreementType { get; set; }
    }

    public class AgreementHouseRequest
    {
        [JsonProperty("agreement")] public Agreement Agreement { get; set; }
    }

    public class Item
    {
        [JsonProperty("address")] public House Address { get; set; }
    }

    public class AgreementHousesResult
    {
        [JsonProperty("items")] public Item[] Items { get; set; }
    }
}

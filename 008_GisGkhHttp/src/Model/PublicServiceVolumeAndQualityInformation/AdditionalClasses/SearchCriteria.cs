/*
 * Search filter shapes: a registration period whose from and to bounds travel as plain strings,
 * and an address criterion wrapping a house reference.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.PublicServiceVolumeAndQualityInformation.AdditionalClasses
{
    public class RegistrationPeriod
    {
        [JsonProperty("from")] public string From { get; set; }
        [JsonProperty("to")] public string To { get; set; }
    }

    public class AddressSearchCriteria
    {
        [JsonProperty("houseRef")] public Ref HouseRef { get; set; }
    }
}

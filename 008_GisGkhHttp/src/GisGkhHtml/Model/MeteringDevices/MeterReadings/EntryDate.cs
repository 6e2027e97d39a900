/*
 * Newtonsoft JSON shape for a reading's entry date, with the date nested inside a "rawDateTime"
 * object.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHtml.Model.MeteringDevices.MeterReadings
{
    public class EntryDate
    {
        [JsonProperty("rawDateTime")] public RawDateTime RawDateTime { get; set; }
    }
}

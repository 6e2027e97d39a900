/*
 * Result of an apartment search: the apartments found arrive as an array under "items".
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Houses.Apartment
{
    public class ApartmentSearchResult
    {
        [JsonProperty("items")] public ApartmentInfo[] Items { get; set; }
    }
}

/*
 * References a municipal service by GUID alone; a null Guid serializes as JSON null.
 */
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.HouseManagment
{
    public class MunicipalService
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }
    }
}

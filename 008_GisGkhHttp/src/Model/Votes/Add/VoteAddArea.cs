/*
 * Code and guid pair naming one address level inside VoteAddAddress.
 */
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.Votes.Add
{
    public class VoteAddArea
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("guid")]
        public string Guid { get; set; }
    }
}

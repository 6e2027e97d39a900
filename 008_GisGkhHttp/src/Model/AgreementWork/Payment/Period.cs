/*
 * Gives the from and to bounds of a payment period. Both go through DateConverter and are
 * non-nullable DateTime values.
 */
using System;

using GisGkhHttp.CustomJson;

using Newtonsoft.Json;
namespace GisGkhHttp.Model.AgreementWork.Payment
{
    public class Period
    {
		[JsonProperty("from")]
        [JsonConverter(typeof(DateConverter))]
        public DateTime From { get; set; }

		[JsonProperty("to")]
		[JsonConverter(typeof(DateConverter))]
		public DateTime To { get; set; }
    }
}

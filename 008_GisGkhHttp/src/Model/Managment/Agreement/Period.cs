/*
 * Models a date span read through DateConverter, with helpers to format it, test an exact match
 * and test overlap with another span.
 */
using System;
using System.Reflection;
using GisGkhHttp.CustomJson;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Managment.Agreement
{
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class Period
    {
        [JsonProperty("from")]
        [JsonConverter(typeof(DateConverter))]
        public DateTime From { get; set; }
        [JsonProperty("to")]
        [JsonConverter(typeof(DateConverter))]
        public DateTime To { get; set; }

        public string GetPeriod()
        {
            // ToShortDateString follows the current culture, so the text differs between machines
            // with different regional settings.
            return From.ToShortDateString() + " - " + To.ToShortDateString();
        }

        /// <summary>
        /// True only when both bounds are equal, time of day included.
        /// </summary>
        public bool IsInStock(DateTime FromDate, DateTime ToDate)
        {
            return (From == FromDate &&
                    To == ToDate);
        }

        /// <summary>
        /// Inclusive overlap test. With this span from day 10 to day 20: a query from 15 to 25
        /// passes the first check, 5 to 25 passes the third, and 20 to 30 also passes because the
        /// ends touch. A query from 21 to 30 fails all four checks.
        /// </summary>
        public bool IsInRange(DateTime FromDate, DateTime ToDate)
        {
            if (From <= FromDate && FromDate <= To)
                return true;
            if (From <= ToDate && ToDate <= To)
                return true;

            if (FromDate <= From && From <= ToDate)
                return true;
            if (FromDate <= To && To <= ToDate)
                return true;

            return false;
        }
    }
}

/*
 * Describes a month-granular span, where From and To each hold a nullable month and year, plus a
 * years count, and tests whether a given month falls inside it. The test compares first-of-month
 * DateTime values, so the day of the month never matters.
 */
using Newtonsoft.Json;
using System;
using System.Linq;

namespace GisGkhHttp.Model.HouseManagment
{
    public class From
    {
        [JsonProperty("month", NullValueHandling = NullValueHandling.Ignore)]
        public int? Month { get; set; }
        [JsonProperty("year", NullValueHandling = NullValueHandling.Ignore)]
        public int? Year { get; set; }
    }

    public class To
    {
        [JsonProperty("month", NullValueHandling = NullValueHandling.Ignore)]
        public int? Month { get; set; }
        [JsonProperty("year", NullValueHandling = NullValueHandling.Ignore)]
        public int? Year { get; set; }
    }

    public class Period
    {
        [JsonProperty("from", NullValueHandling = NullValueHandling.Ignore)]
        public From From { get; set; }
        [JsonProperty("to", NullValueHandling = NullValueHandling.Ignore)]
        public To To { get; set; }
        [JsonProperty("yearsCount", NullValueHandling = NullValueHandling.Ignore)]
        public int? YearsCount { get; set; }

        /// <summary>
        /// The range is inclusive at both ends: with From at month 3 and To at month 5 of year Y,
        /// month 5 returns true and month 6 returns false. A null argument or bound part throws
        /// InvalidOperationException, a null From or To throws NullReferenceException, and a month
        /// outside 1–12 throws ArgumentOutOfRangeException. YearsCount is not consulted.
        /// </summary>
        public bool IsInRange(int? Year, int? Month)
        {
            DateTime test = new DateTime(Year.Value, Month.Value, 1);
            DateTime start = new DateTime(From.Year.Value, From.Month.Value, 1);
            DateTime end = new DateTime(To.Year.Value, To.Month.Value, 1);

            if (start <= test && test <= end )
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}

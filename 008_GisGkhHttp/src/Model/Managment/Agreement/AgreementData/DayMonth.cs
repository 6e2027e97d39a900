/*
 * Holds a day number and a nextMonth flag; Day may be null, while a missing nextMonth reads as
 * false.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Managment.Agreement.AgreementData
{
    public class DayMonth
    {
        [JsonProperty("day")]
        public int? Day { get; set; }
    
        [JsonProperty("nextMonth")]
        public bool NextMonth { get; set; }
    }
}

/*
 * Builds the paging request for a tariff search, which Newtonsoft.Json serializes. The constructor
 * sets every property, and whether an oktmo code was given decides both OktmoCode and
 * ShowAllLevel.
 */
using Newtonsoft.Json;
using System.Reflection;

namespace GisGkhHttp.Model.Tariff
{
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class FoundObjectsSearch
    {
        [JsonProperty("tariffEntityType")]
        public string TariffEntityType { get; set; }
        [JsonProperty("pageIndex")]
        public int PageIndex { get; set; }
        [JsonProperty("elementsPerPage")]
        public int ElementsPerPage { get; set; }
        [JsonProperty("showAllLevel")]
        public bool ShowAllLevel { get; set; }
        [JsonProperty("showAnnuled")]
        public bool ShowAnnuled { get; set; }
        /// <summary>
        /// NullValueHandling.Ignore leaves the oktmoCode key out of the JSON entirely whenever
        /// OktmoCode is null.
        /// </summary>
        [JsonProperty("oktmoCode", NullValueHandling = NullValueHandling.Ignore)]
        public string OktmoCode { get; set; }
        public FoundObjectsSearch(string oktmoCode, string type, int page, int itemsPerPage)
        {
            // If the code is "" or null, OktmoCode stays null and ShowAllLevel is false, so the
            // body has no oktmoCode key. Any non-empty code is sent with showAllLevel true.
            if (!string.IsNullOrEmpty(oktmoCode))
            {
                OktmoCode = oktmoCode;
                ShowAllLevel = true;
            }
            else
            {
                ShowAllLevel = false;
            }
            // Annulled tariffs are always excluded. page and itemsPerPage pass through without
            // range checks, so 0 or negative values reach the request unchanged.
            ShowAnnuled = false;
            TariffEntityType = type;
            PageIndex = page;
            ElementsPerPage = itemsPerPage;
        }
    }
}

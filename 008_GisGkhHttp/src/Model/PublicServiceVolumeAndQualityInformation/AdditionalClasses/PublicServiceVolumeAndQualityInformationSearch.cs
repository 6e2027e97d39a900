/*
 * Builds the request body for searching public-service volume and quality records. The constructor
 * fills every field: three fixed record types, a registration period and an optional house filter.
 */
using System;
using FenveVik.Controls.Elements;

namespace GisGkhHttp.Model.PublicServiceVolumeAndQualityInformation.AdditionalClasses
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "trigger")]
    public class PublicServiceVolumeAndQualityInformationSearch
    {
        [Newtonsoft.Json.JsonProperty("types")]
        public string[] Types { get; set; }

        [Newtonsoft.Json.JsonProperty("registrationPeriod")]
        public RegistrationPeriod RegistrationPeriod { get; set; }

        [Newtonsoft.Json.JsonProperty("addressSearchCriteria", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public AddressSearchCriteria AddressSearchCriteria { get; set; }

        /// <summary>
        /// A null period falls back to a fixed start date and today's local date. Dates are written
        /// as day.month.year with two-digit day and month.
        /// </summary>
        public PublicServiceVolumeAndQualityInformationSearch(InformationPeriod period, string fias)
        {
            Types = new string[] { "MANAGEMENT", "REGULATION", "RSO_AGREEMENT" };
            if (period != null)
            {
                RegistrationPeriod = new RegistrationPeriod() { From = period.From.ToString("dd.MM.yyyy"), To = period.To.ToString("dd.MM.yyyy") };
            }
            else
            {
                // DateTime.Now uses the machine's local clock, so the upper bound depends on the
                // host's time zone.
                RegistrationPeriod = new RegistrationPeriod() { From = "01.01.2016", To = DateTime.Now.ToString("dd.MM.yyyy") };
            }
            // When fias is null or empty, AddressSearchCriteria stays null, and
            // NullValueHandling.Ignore leaves the key out of the JSON, so the search is not
            // limited to a house.
            if (!string.IsNullOrEmpty(fias))
            {
                AddressSearchCriteria = new AddressSearchCriteria() { HouseRef = new Ref() { Code = fias, Guid = null } };
            }
        }
    }
}

/*
 * Maps one address object of the service's JSON to and from .NET through Newtonsoft.Json
 * attributes, with no logic of its own. Region, City, Street and House are typed members. Several
 * other parts are declared as plain object, so Json.NET fills each with whatever it builds for
 * that token, such as a JObject for a nested object or a boxed primitive for a scalar, and readers
 * must check the runtime type. Every property ignores nulls: a null member is left out when
 * writing, and a JSON null leaves the property at its default when reading.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Common.Address
{
    public class Address
    {
        [JsonProperty("formattedAddress", NullValueHandling = NullValueHandling.Ignore)]
        public string FormattedAddress { get; set; }

        [JsonProperty("region", NullValueHandling = NullValueHandling.Ignore)]
        public Region Region { get; set; }

        [JsonProperty("area", NullValueHandling = NullValueHandling.Ignore)]
        public object Area { get; set; }

        [JsonProperty("city", NullValueHandling = NullValueHandling.Ignore)]
        public City City { get; set; }

        [JsonProperty("ctar", NullValueHandling = NullValueHandling.Ignore)]
        public object Ctar { get; set; }

        [JsonProperty("settlement", NullValueHandling = NullValueHandling.Ignore)]
        public object Settlement { get; set; }

        [JsonProperty("additionalTerritory", NullValueHandling = NullValueHandling.Ignore)]
        public object AdditionalTerritory { get; set; }

        [JsonProperty("additionalTerStreet", NullValueHandling = NullValueHandling.Ignore)]
        public object AdditionalTerStreet { get; set; }

        [JsonProperty("street", NullValueHandling = NullValueHandling.Ignore)]
        public Street Street { get; set; }

        /// <summary>
        /// House itself holds an Address, so house and address objects can nest inside each other
        /// as deep as the JSON goes.
        /// </summary>
        [JsonProperty("house", NullValueHandling = NullValueHandling.Ignore)]
        public House House { get; set; }

        /// <summary>
        /// Nullable, so a missing key reads as null and stays distinct from an explicit false.
        /// </summary>
        [JsonProperty("deprecated", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Deprecated { get; set; }

        [JsonProperty("planningStructureElement", NullValueHandling = NullValueHandling.Ignore)]
        public object PlanningStructureElement { get; set; }

        /// <summary>
        /// Read from its own key, separate from the house object above; nothing here keeps the two
        /// consistent.
        /// </summary>
        [JsonProperty("houseNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string HouseNumber { get; set; }

        [JsonProperty("buildingNumber", NullValueHandling = NullValueHandling.Ignore)]
        public object BuildingNumber { get; set; }

        [JsonProperty("structNumber", NullValueHandling = NullValueHandling.Ignore)]
        public object StructNumber { get; set; }
    }
}

/*
 * JSON model of a FIAS-based house address, used both when reading houses and when sending them
 * for creation. Address levels are held as Ref objects, with the house number and postal code as
 * text. Most members carry NullValueHandling.Ignore, so unset values drop out of the written JSON
 * and a JSON null leaves them at their default. The two status enums, the building and structure
 * numbers, the inner-city, territory, inner-street and planning-element refs and Oktmo have no
 * such setting, so they are always written.
 */
using GisGkhHttp.Model.Rso.Enums;
using GisGkhHttp.Model.Rso.PVAFM;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Rso.House
{
    [System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
    public class FiasHouseAddress
    {


        /// <summary>
        /// Nullable and ignored when null, so an address built in code without this value sends no
        /// "lastUpdate" key at all.
        /// </summary>
        [ JsonProperty( "lastUpdate",
                     NullValueHandling = NullValueHandling.Ignore )]
        public int?        LastUpdate       { get; set; }


        [ JsonProperty( "regionRef",
                     NullValueHandling = NullValueHandling.Ignore )]
        public Ref RegionRef { get; set; }


        [ JsonProperty( "settlementRef",
                     NullValueHandling = NullValueHandling.Ignore )]
        public Ref SettlementRef { get; set; }


        [ JsonProperty( "areaRef",
                     NullValueHandling = NullValueHandling.Ignore )]
        public Ref AreaRef { get; set; }


        [ JsonProperty( "cityRef", 
                     NullValueHandling = NullValueHandling.Ignore )]
        public Ref CityRef { get; set; }


        [ JsonProperty( "streetRef",
                     NullValueHandling = NullValueHandling.Ignore )]
        public Ref StreetRef { get; set; }


        [ JsonProperty( "houseRef",
                     NullValueHandling = NullValueHandling.Ignore )]
        public Ref HouseRef { get; set; }


        [ JsonProperty( "houseNumber",
                     NullValueHandling = NullValueHandling.Ignore )]
        public string HouseNumber { get; set; }


        [ JsonProperty( "postalCode",
                     NullValueHandling = NullValueHandling.Ignore )]
        public string PostalCode { get; set; }


        /// <summary>
        /// Written as the enum member name, not its number. Not nullable, so an unset status is
        /// still sent as the enum's default member.
        /// </summary>
        [ JsonProperty( "estStatus" )]
        [JsonConverter(typeof(StringEnumConverter))]
        public EstStatus EstStatus { get; set; }


        [ JsonProperty( "strStatus" )]
        [JsonConverter(typeof(StringEnumConverter))]
        public StrStatus StrStatus { get; set; }


        [ JsonProperty( "formattedAddress",
                     NullValueHandling = NullValueHandling.Ignore )]
        public string FormattedAddress { get; set; }


        [ JsonProperty( "aggregated",
                     NullValueHandling = NullValueHandling.Ignore )]
        public bool? Aggregated { get; set; }


        [ JsonProperty( "houseTextAddress",
                     NullValueHandling = NullValueHandling.Ignore )]
        public string HouseTextAddress { get; set; }


        /// <summary>
        /// No null handling here, so an unset value is written as an explicit null. It is typed
        /// object and accepts a string or a number on read.
        /// </summary>
        [JsonProperty( "buildingNumber" )]
        public object BuildingNumber { get; set; }


        [JsonProperty( "structNumber" )]
        public object StructNumber { get; set; }


        [JsonProperty( "innerCityRef" )]
        public Ref InnerCityRef { get; set; }


        [JsonProperty( "territoryRef" )]
        public Ref TerritoryRef { get; set; }


        [JsonProperty( "innerStreetRef" )]
        public Ref InnerStreetRef { get; set; }


        [JsonProperty( "planningStructureElementRef" )]
        public Ref PlanningStructureElementRef { get; set; }


        /// <summary>
        /// Always written, as null when unset.
        /// </summary>
        [JsonProperty( "oktmo" )]
        public OktmoBase Oktmo { get; set; }
        }
}

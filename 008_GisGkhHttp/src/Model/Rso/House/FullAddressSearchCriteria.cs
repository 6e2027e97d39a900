/*
 * Search filter made of Ref address levels from region down to house. Each level is left out of
 * the JSON when null, so a caller sets only the levels it wants to filter by. For example, only
 * RegionRef and CityRef set sends just those two keys.
 */
using GisGkhHttp.Model.Rso.Enums;
using GisGkhHttp.Model.Rso.PVAFM;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Rso.House
{
    [System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
    public class FullAddressSearchCriteria
    {


        /// <summary>
        /// Null levels are omitted rather than sent as null, so an unset level narrows nothing.
        /// </summary>
        [ JsonProperty( "regionRef", 
                     NullValueHandling = NullValueHandling.Ignore )]
        public Ref RegionRef { get; set; }


        [ JsonProperty( "areaRef", 
                     NullValueHandling = NullValueHandling.Ignore )]
        public Ref AreaRef { get; set; }


        [ JsonProperty( "cityRef",
                     NullValueHandling = NullValueHandling.Ignore )]
        public Ref CityRef { get; set; }


        [ JsonProperty( "innerStreetRef",
                     NullValueHandling = NullValueHandling.Ignore )]
        public Ref InnerStreetRef { get; set; }


        [ JsonProperty( "territoryRef",
                     NullValueHandling = NullValueHandling.Ignore )]
        public Ref TerritoryRef { get; set; }


        [ JsonProperty( "settlementRef",
                     NullValueHandling = NullValueHandling.Ignore )]
        public Ref SettlementRef { get; set; }


        [ JsonProperty( "streetRef",
                     NullValueHandling = NullValueHandling.Ignore )]
        public Ref StreetRef { get; set; }


        [ JsonProperty( "houseRef",
                     NullValueHandling = NullValueHandling.Ignore )]
        public Ref HouseRef { get; set; }
    }
}

/*
 * One service line of a house, pairing a communal service with its resource, a supply period,
 * heat-supply kinds and a feed mode.
 */
using System.Collections.Generic;
using GisGkhHttp.Model.Rso.Enums;
using GisGkhHttp.Model.Rso.PVAFM;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Rso.House
{
    //  Услуга и ресурс
    [System.Reflection.Obfuscation( Feature="trigger", Exclude=false )] 
    public class RsoHouseServiceList
    {

        // Коммунальная услуга
        [JsonProperty( "communalServiceType" )]
        public CommunalService CommunalServiceType { get; set; }


        // Коммунальный ресурс
        [JsonProperty( "resource" )]
        public CommunalResource Resource { get; set; }


        // Срок поставки коммунальных ресурсов
        [JsonProperty( "supplyPeriod" )]
        public Period SupplyPeriod { get; set; }


        // Вид коммунальной услуги - договор РСО с ПУ
        [JsonProperty( "houseServiceSupplyTypes" )]
        public List<HouseServiceSupplyType> HouseServiceSupplyTypes { get; set; }


        /// <summary>
        /// No null handling, so an unset feed mode is written as null.
        /// </summary>
        [JsonProperty("feedMode")]
        public FeedModeHouse FeedMode { get; set; }
    }
}

/*
 * Describes one ownership entry of a member: the premise and house, the registration and
 * termination dates, the share as numerator and denominator, and the linked agreement. Dates go
 * through DateConverter, and HouseType and AgreementType are written by name through
 * StringEnumConverter. The last five properties are left out of output when null.
 */
using System;
using System.Reflection;
using GisGkhHttp.CustomJson;
using GisGkhHttp.Model.Enums;
using GisGkhHttp.Model.HoaMembers.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.HoaMembers
{
    [Obfuscation(Exclude = false, Feature = "trigger")]
    public class OwnershipInfoList
    {
        [JsonProperty("guid")] public string Guid { get; set; }

        [JsonProperty("number")] public string Number { get; set; }

        [JsonProperty("houseGuid")]
        public string HouseGuid { get; set; }

        [JsonProperty("premiseNumber")]
        public string PremiseNumber { get; set; }

        [JsonProperty("registerDate")]
        [JsonConverter(typeof(DateConverter))]
        public DateTime? RegisterDate { get; set; }

        [JsonProperty("terminationDate")]
        [JsonConverter(typeof(DateConverter))]
        public DateTime? TerminationDate { get; set; }

        /// <summary>
        /// The numerator and denominator are both strings, so the share is never reduced or
        /// computed here. For example, "1" and "2" stay two separate text values.
        /// </summary>
        [JsonProperty("shareValueNumerator")]
        public string ShareValueNumerator { get; set; }

        [JsonProperty("shareValueDenominator")]
        public string ShareValueDenominator { get; set; }

        /// <summary>
        /// RoomDefinition, Attachments and ManagementEndDate are untyped, so any JSON shape is
        /// accepted, and no DateConverter applies to ManagementEndDate.
        /// </summary>
        [JsonProperty("roomDefinition")]
        public object RoomDefinition { get; set; }

        [JsonProperty("houseAddress")]
        public string HouseAddress { get; set; }

        [JsonProperty("regionCode")]
        public string RegionCode { get; set; }

        /// <summary>
        /// The full name pins this property to the HoaMembers.Enums type, whatever else the
        /// imported GisGkhHttp.Model.Enums namespace holds.
        /// </summary>
        [JsonProperty("houseType")]
        [JsonConverter(typeof(StringEnumConverter))]
        public GisGkhHttp.Model.HoaMembers.Enums.HouseType HouseType { get; set; }

        [JsonProperty("agreementGuid")]
        public string AgreementGuid { get; set; }

        /// <summary>
        /// Both enums here are non-nullable, so a JSON null or an undefined name makes reading
        /// fail, and an unset value is written as the enum's zero value.
        /// </summary>
        [JsonProperty("agreementType")]
        [JsonConverter(typeof(StringEnumConverter))]
        public AgreementType AgreementType { get; set; }

        [JsonProperty("attachments", NullValueHandling = NullValueHandling.Ignore)]
        public object[] Attachments { get; set; }

        [JsonProperty("actualHouseInfos"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public string[] ActualHouseInfos { get; set; }

        [JsonProperty("isMKD"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public bool? IsMKD { get; set; }

        [JsonProperty("managementEndDate"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public object ManagementEndDate { get; set; }

        [JsonProperty("fiasHouseGuid"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public string FiasHouseGuid { get; set; }
    }
}

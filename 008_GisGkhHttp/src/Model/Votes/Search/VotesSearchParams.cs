/*
 * Filter object for a votes search, serialized to JSON, with two factory methods that pre-fill it.
 * Keys marked NullValueHandling.Ignore drop out only when null, so empty arrays and an empty
 * Period are still written. The factories therefore choose, filter by filter, between omitting a
 * key and sending it empty. Each call returns a fresh instance that the caller may change before
 * sending.
 */
using GisGkhHttp.Model.Voting.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Votes.Search
{
    public class VotesSearchParams
    {
        [JsonProperty("houseGuids", NullValueHandling = NullValueHandling.Ignore)]
        public string[] HouseGuids { get; set; }

        [JsonProperty("fiasHouseCodes", NullValueHandling = NullValueHandling.Ignore)]
        public string[] FiasHouseCodes { get; set; }

        [JsonProperty("votingForm", NullValueHandling = NullValueHandling.Ignore)]
        public string VotingForm { get; set; }

        [JsonProperty("period", NullValueHandling = NullValueHandling.Ignore)]
        public Period Period { get; set; }

        /// <summary>
        /// ItemConverterType writes each status by its enum name, for example "SIGNED", rather than
        /// by its number.
        /// </summary>
        [JsonProperty("votingProtocolStatusList", NullValueHandling = NullValueHandling.Ignore, ItemConverterType = typeof(StringEnumConverter))]
        public VotingProtocolStatusEnum[] VotingProtocolStatusList { get; set; }

        [JsonProperty("generalMeetingDecisionsTypeCodeList", NullValueHandling = NullValueHandling.Ignore)]
        public string[] GeneralMeetingDecisionsTypeCodeList { get; set; }

        /// <summary>
        /// Leaves VotingForm and the decision-type list null, so those keys are omitted. The house
        /// lists go out as [], the period as an object with null dates, and five statuses in the
        /// listed order.
        /// </summary>
        public static VotesSearchParams GetDefaultSearchParams()
        {
            VotesSearchParams res = new VotesSearchParams();
            res.FiasHouseCodes = new string[] { };
            res.HouseGuids = new string[] { };
            res.Period = new Period();
            res.VotingProtocolStatusList = new VotingProtocolStatusEnum[]
            {
                VotingProtocolStatusEnum.CREATED,
                VotingProtocolStatusEnum.AUTOCREATED_AND_POSTED,
                VotingProtocolStatusEnum.EDITING,
                VotingProtocolStatusEnum.SIGNED,
                VotingProtocolStatusEnum.EDITING
            };
            return res;
        }

        /// <summary>
        /// Puts the same houseGuid into both house arrays, so a null argument gives [null] rather
        /// than an omitted key. Filters on two statuses and on the literal codes "5.1" and "6.1".
        /// </summary>
        public static VotesSearchParams GetAgreementRentSearchParams(string houseGuid)
        {
            VotesSearchParams res = new VotesSearchParams();
            res.FiasHouseCodes = new string[] { houseGuid };
            res.HouseGuids = new string[] { houseGuid };
            res.Period = new Period();
            res.VotingProtocolStatusList = new VotingProtocolStatusEnum[]
            {
                VotingProtocolStatusEnum.AUTOCREATED_AND_POSTED,
                VotingProtocolStatusEnum.SIGNED
            };
            res.GeneralMeetingDecisionsTypeCodeList = new string[]
            {
                "5.1",
                "6.1"
            };
            return res;
        }
    }
}

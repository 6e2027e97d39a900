/*
 * Holds one COUNTER_ID and ACCDBT_ID pair with a PU_TYPE and descriptive ABBR strings, all null
 * until set.
 */
namespace TalveVex.Model
{
    public class Pucalc
    {
        public int? COUNTER_ID;
        public int? ACCDBT_ID;
        public int? PU_TYPE;
        public string COUNTER_NO;
        public string OBJECT_NAME;
        public string COUNTYPE_ABBR;
        public string CPLUGTYPE_ABBR;
        public string GPUTYPE_ABBR;
        public string CTPAR_ABBR;
        public string GPURES_ABBR;
        public string PHISVAL_ABBR;
        public string RESELLER_ABBR;
        public string PROVIDER_ABBR ;
        public string SERVICE_ABBR;
        /// <summary>
        /// CPLUG_TRANS is int? here but double? in Ipucplug and Kpucplug, so moving a value from
        /// those needs an explicit cast that drops any fraction.
        /// </summary>
        public int? CPLUG_TRANS;
    }
}

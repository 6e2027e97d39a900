#region Using

using System;

#endregion Using

namespace TalveVex.Model
{
    /// <summary>
    /// Gpufgrpcval
    /// </summary>
    public class Gpufgrpcval
    {
		/// <summary>
        /// AGENT_ID
        /// </summary>
        public int? AGENT_ID;
        /// <summary>
        /// FLATGROUP_ID
        /// </summary>
        public int? FLATGROUP_ID;
        /// <summary>
        /// GPUTYPE_ID
        /// </summary>
        public int? GPUTYPE_ID;
        /// <summary>
        /// GPUTYPE_ABBR
        /// </summary>
        public string GPUTYPE_ABBR;
        /// <summary>
        /// RESPROV_ID
        /// </summary>
        public int? RESPROV_ID;
        /// <summary>
        /// RESOURCE_ID
        /// </summary>
        public int? RESOURCE_ID;
        /// <summary>
        /// RESOURCE_ABBR
        /// </summary>
        public string RESOURCE_ABBR;
        /// <summary>
        /// RESELLER_ID
        /// </summary>
        public int? RESELLER_ID;
        /// <summary>
        /// RESELLER_ABBR
        /// </summary>
        public string RESELLER_ABBR;
        /// <summary>
        /// PROVIDER_ID
        /// </summary>
        public int? PROVIDER_ID;
        /// <summary>
        /// PROVIDER_ABBR
        /// </summary>
        public string PROVIDER_ABBR;
        /// <summary>
        /// CPLUG_ID
        /// </summary>
        public int? CPLUG_ID;
        /// <summary>
        /// CPLUG_TRANS
        /// </summary>
        public double? CPLUG_TRANS;
        /// <summary>
        /// COUNTVAL_ID
        /// </summary>
        public int? COUNTVAL_ID;
        /// <summary>
        /// COUNTVAL_NVAL
        /// </summary>
        public double? COUNTVAL_NVAL;
        /// <summary>
        /// COUNTVAL_AVAL
        /// </summary>
        public string COUNTVAL_AVAL;
        /// <summary>
        /// COUNTVAL_DVAL
        /// </summary>
        public DateTime? COUNTVAL_DVAL;
        /// <summary>
        /// COUNTVAL_DATE
        /// </summary>
        public DateTime? COUNTVAL_DATE;
        /// <summary>
        /// COUNTVAL_DATE_CA
        /// </summary>
        public DateTime? COUNTVAL_DATE_CA;
        /// <summary>
        /// COUNTVAL_CROSS
        /// </summary>
        public int? COUNTVAL_CROSS;
        /// <summary>
        /// COUNTVAL_CONFIRMED
        /// </summary>
        public int? COUNTVAL_CONFIRMED;
        /// <summary>
        /// COUNTVAL_ACTUAL
        /// </summary>
        public DateTime? COUNTVAL_ACTUAL;
        /// <summary>
        /// COUNTVAL_INDATE
        /// </summary>
        public DateTime? COUNTVAL_INDATE;
        /// <summary>
        /// COUNTVAL_CNGDT
        /// </summary>
        public DateTime? COUNTVAL_CNGDT;
        /// <summary>
        /// COUNTVAL_DESC
        /// </summary>
        public int? COUNTVAL_DESC;
        /// <summary>
        /// COUNTVAL_DEL
        /// </summary>
        public int? COUNTVAL_DEL;
        /// <summary>
        /// START_COUNTVAL_ID
        /// </summary>
        public int? START_COUNTVAL_ID;
        /// <summary>
        /// START_COUNTVAL_NVAL
        /// </summary>
        public double? START_COUNTVAL_NVAL;
        /// <summary>
        /// START_COUNTVAL_AVAL
        /// </summary>
        public string START_COUNTVAL_AVAL;
        /// <summary>
        /// START_COUNTVAL_DVAL
        /// </summary>
        public DateTime? START_COUNTVAL_DVAL;
        /// <summary>
        /// START_COUNTVAL_DATE
        /// </summary>
        public DateTime? START_COUNTVAL_DATE;
        /// <summary>
        /// START_COUNTVAL_DATE_CA
        /// </summary>
        public DateTime? START_COUNTVAL_DATE_CA;
        /// <summary>
        /// START_COUNTVAL_CROSS
        /// </summary>
        public int? START_COUNTVAL_CROSS;
        /// <summary>
        /// START_COUNTVAL_CONFIRMED
        /// </summary>
        public int? START_COUNTVAL_CONFIRMED;
        /// <summary>
        /// START_COUNTVAL_ACTUAL
        /// </summary>
        public DateTime? START_COUNTVAL_ACTUAL;
        /// <summary>
        /// START_COUNTVAL_INDATE
        /// </summary>
        public DateTime? START_COUNTVAL_INDATE;
        /// <summary>
        /// START_COUNTVAL_CNGDT
        /// </summary>
        public DateTime? START_COUNTVAL_CNGDT;
        /// <summary>
        /// START_COUNTVAL_DESC
        /// </summary>
        public string START_COUNTVAL_DESC;
        /// <summary>
        /// CVALTYPE_ID
        /// </summary>
        public int? CVALTYPE_ID;
        /// <summary>
        /// CVALTYPE_ABBR
        /// </summary>
        public string CVALTYPE_ABBR;
        /// <summary>
        /// CVALTYPE_NAME
        /// </summary>
        public string CVALTYPE_NAME;
        /// <summary>
        /// CVALTYPE_PRIORITY
        /// </summary>
        public int? CVALTYPE_PRIORITY;
        /// <summary>
        /// CVALTYPE_FNOCALC
        /// </summary>
        public int? CVALTYPE_FNOCALC;
        /// <summary>
        /// CPABLE_ID
        /// </summary>
        public int? CPABLE_ID;
        /// <summary>
        /// CPABLE_FROMPERIOD
        /// </summary>
        public DateTime? CPABLE_FROMPERIOD;
        /// <summary>
        /// CPABLE_TOPERIOD
        /// </summary>
        public DateTime? CPABLE_TOPERIOD;
        /// <summary>
        /// CPABLE_REGDATE
        /// </summary>
        public DateTime? CPABLE_REGDATE;
        /// <summary>
        /// CPABLE_CTRANS
        /// </summary>
        public double? CPABLE_CTRANS;
    }
}

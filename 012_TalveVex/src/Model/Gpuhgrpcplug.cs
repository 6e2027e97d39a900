#region Using

using System;

#endregion Using

namespace TalveVex.Model
{
    /// <summary>
    /// Gpuhgrpcplug
    /// </summary>
    public class Gpuhgrpcplug
    {
		/// <summary>
        /// AGENT_ID
        /// </summary>
        public int? AGENT_ID;
        /// <summary>
        /// HOUSEGROUP_ID
        /// </summary>
        public int? HOUSEGROUP_ID;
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
        /// COUNTYPE_ID
        /// </summary>
        public int? COUNTYPE_ID;
        /// <summary>
        /// COUNTYPE_ABBR
        /// </summary>
        public string COUNTYPE_ABBR;
        /// <summary>
        /// COUNTYPE_NAME
        /// </summary>
        public string COUNTYPE_NAME;
        /// <summary>
        /// CPARTYPE_ID
        /// </summary>
        public int? CPARTYPE_ID;
        /// <summary>
        /// CPARTYPE_ABBR
        /// </summary>
        public string CPARTYPE_ABBR;
        /// <summary>
        /// CPARTYPE_NAME
        /// </summary>
        public string CPARTYPE_NAME;
        /// <summary>
        /// CPARTYPE_DESC
        /// </summary>
        public string CPARTYPE_DESC;
        /// <summary>
        /// CTPAR_ID
        /// </summary>
        public int? CTPAR_ID;
        /// <summary>
        /// CTPAR_ABBR
        /// </summary>
        public string CTPAR_ABBR;
        /// <summary>
        /// CTPAR_NAME
        /// </summary>
        public string CTPAR_NAME;
        /// <summary>
        /// CTPAR_INT
        /// </summary>
        public int? CTPAR_INT;
        /// <summary>
        /// CTPAR_FRAC
        /// </summary>
        public int? CTPAR_FRAC;
        /// <summary>
        /// CTPAR_CHKINT
        /// </summary>
        public int? CTPAR_CHKINT;
        /// <summary>
        /// CTPAR_CODE
        /// </summary>
        public string CTPAR_CODE;
        /// <summary>
        /// GPURES_ID
        /// </summary>
        public int? GPURES_ID;
        /// <summary>
        /// GPURES_ABBR
        /// </summary>
        public string GPURES_ABBR;
        /// <summary>
        /// GPURES_NAME
        /// </summary>
        public string GPURES_NAME;
        /// <summary>
        /// RESGRP_ID
        /// </summary>
        public int? RESGRP_ID;
        /// <summary>
        /// RESGRP_ABBR
        /// </summary>
        public string RESGRP_ABBR;
        /// <summary>
        /// RESGRP_NAME
        /// </summary>
        public string RESGRP_NAME;
        /// <summary>
        /// PHISVAL_ID
        /// </summary>
        public int? PHISVAL_ID;
        /// <summary>
        /// PHISVAL_NAME
        /// </summary>
        public string PHISVAL_NAME;
        /// <summary>
        /// PHISVAL_ABBR
        /// </summary>
        public string PHISVAL_ABBR;
        /// <summary>
        /// PHISVAL_SERV
        /// </summary>
        public int? PHISVAL_SERV;
        /// <summary>
        /// PHISVAL_NORM
        /// </summary>
        public int? PHISVAL_NORM;
        /// <summary>
        /// PHISVAL_LOAD
        /// </summary>
        public int? PHISVAL_LOAD;
        /// <summary>
        /// PHISVAL_DESC
        /// </summary>
        public string PHISVAL_DESC;
        /// <summary>
        /// OKEI_CODE
        /// </summary>
        public string OKEI_CODE;
        /// <summary>
        /// COUNTER_ID
        /// </summary>
        public int? COUNTER_ID;
        /// <summary>
        /// COUNTER_NO
        /// </summary>
        public string COUNTER_NO;
        /// <summary>
        /// COUNTER_MAKEDATE
        /// </summary>
        public DateTime? COUNTER_MAKEDATE;
        /// <summary>
        /// COUNTER_DESC
        /// </summary>
        public string COUNTER_DESC;
        /// <summary>
        /// COUNTER_SEALING
        /// </summary>
        public string COUNTER_SEALING;
        /// <summary>
        /// LOCATION_ID
        /// </summary>
        public int? LOCATION_ID;
        /// <summary>
        /// LOCATION_ABBR
        /// </summary>
        public string LOCATION_ABBR;
        /// <summary>
        /// LOCATION_DESC
        /// </summary>
        public string LOCATION_DESC;
        /// <summary>
        /// LOCATIONTYPE_ID
        /// </summary>
        public int? LOCATIONTYPE_ID;
        /// <summary>
        /// LOCATIONTYPE_ABBR
        /// </summary>
        public string LOCATIONTYPE_ABBR;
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
        /// <summary>
        /// CPSTATUS_ID
        /// </summary>
        public int? CPSTATUS_ID;
        /// <summary>
        /// CPSTATUS_ABBR
        /// </summary>
        public string CPSTATUS_ABBR;
        /// <summary>
        /// CPSTATUS_NAME
        /// </summary>
        public string CPSTATUS_NAME;
        /// <summary>
        /// CPSTATUS_FIT
        /// </summary>
        public int? CPSTATUS_FIT;
        /// <summary>
        /// EXTID_COUNTER_GIS
        /// </summary>
        public string EXTID_COUNTER_GIS;
        /// <summary>
        /// EXTID_COUNTER_GIS_ABLE
        /// </summary>
        public string EXTID_COUNTER_GIS_ABLE;
    }
}

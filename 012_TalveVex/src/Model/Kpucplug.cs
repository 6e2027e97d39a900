/*
 * Holds one flat record of public nullable fields. It matches Ipucplug from RESOURCE_ID onward in
 * name, order and type, but it is keyed by FLAT_ID rather than by ACCOUNT_ID, ACCSERV_ID and
 * SERVICE_ID, and it has no SERVICE_ABBR. No constructor sets anything, so every field starts null
 * and a reader must check each value before use.
 */
namespace TalveVex.Model
{
    public class Kpucplug
    {
        public int? AGENT_ID;
        /// <summary>
        /// FLAT_ID is the only lead key apart from AGENT_ID and RESPROV_ID; there is no account or
        /// service id to fall back on.
        /// </summary>
        public int? FLAT_ID;
        public int? RESPROV_ID;
        public int? RESOURCE_ID;
        public string RESOURCE_ABBR;
        public int? RESELLER_ID;
        public string RESELLER_ABBR;
        public int? PROVIDER_ID;
        public string PROVIDER_ABBR;
        public int? CPLUG_ID;
        /// <summary>
        /// CPLUG_TRANS and CPABLE_CTRANS are double?, so fractions are kept, and null stays
        /// distinct from zero.
        /// </summary>
        public double? CPLUG_TRANS;
        public int? COUNTYPE_ID;
        public string COUNTYPE_ABBR;
        public string COUNTYPE_NAME;
        public int? CPARTYPE_ID;
        public string CPARTYPE_ABBR;
        public string CPARTYPE_NAME;
        public string CPARTYPE_DESC;
        public int? CTPAR_ID;
        public string CTPAR_ABBR;
        public string CTPAR_NAME;
        public int? CTPAR_INT;
        public int? CTPAR_FRAC;
        public int? CTPAR_CHKINT;
        public string CTPAR_CODE;
        public int? GPURES_ID;
        public string GPURES_ABBR;
        public string GPURES_NAME;
        public int? RESGRP_ID;
        public string RESGRP_ABBR;
        public string RESGRP_NAME;
        public int? PHISVAL_ID;
        public string PHISVAL_NAME;
        public string PHISVAL_ABBR;
        public int? PHISVAL_SERV;
        public int? PHISVAL_NORM;
        public int? PHISVAL_LOAD;
        public string PHISVAL_DESC;
        public string OKEI_CODE;
        public int? COUNTER_ID;
        public string COUNTER_NO;        
        public System.DateTime? COUNTER_MAKEDATE;        
        public string COUNTER_DESC;
        public string COUNTER_SEALING;
        public int? LOCATION_ID;
        public string LOCATION_ABBR;
        public string LOCATION_DESC;
        public int? LOCATIONTYPE_ID;
        public string LOCATIONTYPE_ABBR;
        public int? CPABLE_ID;        
        /// <summary>
        /// FROMPERIOD and TOPERIOD are independent nullable dates, and no ordering between them is
        /// enforced here.
        /// </summary>
        public System.DateTime? CPABLE_FROMPERIOD;        
        public System.DateTime? CPABLE_TOPERIOD;        
        public System.DateTime? CPABLE_REGDATE;        
        public double? CPABLE_CTRANS;
        public int? CPSTATUS_ID;
        public string CPSTATUS_ABBR;
        public string CPSTATUS_NAME;
        public int? CPSTATUS_FIT;
        /// <summary>
        /// The GIS identifier strings take any text, including empty or null.
        /// </summary>
        public string EXTID_COUNTER_GIS;
        public string EXTID_COUNTER_GIS_ABLE;
    }
}

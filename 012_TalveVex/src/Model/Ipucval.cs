/*
 * Holds one flat record of public nullable fields: lead keys, RESOURCE, RESELLER and PROVIDER,
 * CPLUG, a COUNTVAL group, a START_COUNTVAL group, a CVALTYPE group and a CPABLE period. Each
 * field stays null until a caller sets it. From RESOURCE_ID onward the fields match Kpucval in
 * name, order and type; only the lead keys differ.
 */
namespace TalveVex.Model
{
    public class Ipucval
    {
        public int? AGENT_ID;
        public int? ACCOUNT_ID;
        /// <summary>
        /// ACCOUNT_ID, ACCSERV_ID and SERVICE_ID with SERVICE_ABBR stand where Kpucval has FLAT_ID.
        /// </summary>
        public int? ACCSERV_ID;
        public int? RESPROV_ID;
        public int? SERVICE_ID;
        public string SERVICE_ABBR;
        public int? RESOURCE_ID;
        public string RESOURCE_ABBR;
        public int? RESELLER_ID;
        public string RESELLER_ABBR;
        public int? PROVIDER_ID;
        public string PROVIDER_ABBR;
        public int? CPLUG_ID;
        public double? CPLUG_TRANS;
        public int? COUNTVAL_ID;
        /// <summary>
        /// NVAL, AVAL and DVAL are a double, a string and a date side by side, and nothing here
        /// requires that only one of them is set.
        /// </summary>
        public double? COUNTVAL_NVAL;
        public string COUNTVAL_AVAL;
        public System.DateTime? COUNTVAL_DVAL;
        public System.DateTime? COUNTVAL_DATE;
        public System.DateTime? COUNTVAL_DATE_CA;
        public int? COUNTVAL_CROSS;
        public int? COUNTVAL_CONFIRMED;
        public System.DateTime? COUNTVAL_ACTUAL;
        public System.DateTime? COUNTVAL_INDATE;
        public System.DateTime? COUNTVAL_CNGDT;
        public string COUNTVAL_DESC;
        public int? COUNTVAL_DEL;
        /// <summary>
        /// START_COUNTVAL repeats all thirteen COUNTVAL fields with the same types and order, so
        /// the two groups map one to one.
        /// </summary>
        public int? START_COUNTVAL_ID;
        public double? START_COUNTVAL_NVAL;
        public string START_COUNTVAL_AVAL;
        public System.DateTime? START_COUNTVAL_DVAL;
        public System.DateTime? START_COUNTVAL_DATE;
        public System.DateTime? START_COUNTVAL_DATE_CA;
        public int? START_COUNTVAL_CROSS;
        public int? START_COUNTVAL_CONFIRMED;
        public System.DateTime? START_COUNTVAL_ACTUAL;
        public System.DateTime? START_COUNTVAL_INDATE;
        public System.DateTime? START_COUNTVAL_CNGDT;
        public string START_COUNTVAL_DESC;
        public int? START_COUNTVAL_DEL;
        public int? CVALTYPE_ID;
        public string CVALTYPE_ABBR;
        public string CVALTYPE_NAME;
        public int? CVALTYPE_PRIORITY;
        public int? CVALTYPE_FNOCALC;
        public int? CPABLE_ID;
        public System.DateTime? CPABLE_FROMPERIOD;
        public System.DateTime? CPABLE_TOPERIOD;
        public System.DateTime? CPABLE_REGDATE;
        public double? CPABLE_CTRANS;
    }
}

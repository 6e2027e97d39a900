/*
 * Holds one RESELLER row: ids linking it to ORG_ID and AGENT_ID, names, codes, a validity period,
 * int? settings, contact strings, bank details and GIS identifiers, all null until set.
 */
namespace TalveVex.Model
{
    public class Reseller
    {
        public int? RESELLER_ID;
        public int? ORG_ID;
        public int? AGENT_ID;
        public string RESELLER_ABBR;
        public string RESELLER_NAME;
        public string RESELLER_BARPREFIX;
        public string RESELLER_PAYCODE;
        /// <summary>
        /// FROMPERIOD and TOPERIOD are independent nullable dates, with no ordering checked here.
        /// </summary>
        public System.DateTime? RESELLER_FROMPERIOD;
        public System.DateTime? RESELLER_TOPERIOD;
        /// <summary>
        /// TEST, CA, PSKRD and PSKRDCA are int? rather than bool, so null, zero and other numbers
        /// all stay distinct.
        /// </summary>
        public int? RESELLER_TEST;
        public int? RESELLER_CA;
        public int? RESELLER_PSKRD;
        public int? RESELLER_PSKRDCA;
        public int? RESELLER_CODE;
        public string RESELLER_PHONE;
        public string RESELLER_FAX;
        public string RESELLER_EMAIL;
        public string RESELLER_WEBSITE;
        public string RESELLER_WTIME;
        public string BANK_NAME;
        public string BANKDETAIL_CODE;
        /// <summary>
        /// The bank account and BIK values are strings, so leading zeros are kept.
        /// </summary>
        public string BANKDETAIL_RS;
        public string BANK_KS;
        public string BANK_BIK;
        public string EXTID_RESELLER_GIS;
        public string EXTID_RESELLER_GIS_ABLE;
    }
}

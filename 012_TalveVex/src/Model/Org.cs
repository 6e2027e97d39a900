/*
 * Holds ORG, ORGTYPE and ODESC fields. INN, OGRN and KPP are strings, so leading zeros are kept.
 */
namespace TalveVex.Model
{
    public class Org
    {
        public int? ORG_ID;
        public string ORG_ABBR;
        public string ORG_NAME;
        public int? ORGTYPE_ID;
        public string ORGTYPE_NAME;
        public string ORG_INN;
        public string ORG_OGRN;
        public string ODESC_NAME;
        public string ODESC_KPP;
    }
}

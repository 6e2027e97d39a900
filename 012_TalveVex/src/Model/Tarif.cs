/*
 * Holds an ACCDBT_ID with a TPHISVAL_NAME, a TARIFF_TYPE and seven int? tariff values, so
 * fractional tariffs cannot be stored.
 */
namespace TalveVex.Model
{
    public class Tarif
    {
        public int? ACCDBT_ID;
        public string TPHISVAL_NAME;
        public int? TARIFF_TYPE;
        public int? GTARIFF_VALUE;
        public int? RTARIFF_VALUE;
        public int? PTARIFF_VALUE;
        public int? HTARIFF_VALUE;
        public int? HGTARIFF_VALUE;
        public int? STARIFF_VALUE;
        public int? ATARIFF_VALUE;
    }
}

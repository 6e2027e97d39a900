/*
 * Holds one ACCUM row with account ids, a period date and five int? amounts, each null until set.
 */
namespace TalveVex.Model
{
    public class Recalc
    {
        public int? ACCUM_ID;
        public int? ACCOUNT_ID;
        public int? ACCOUNT_NO;
        public System.DateTime? ACCUM_PERIOD;
        public int? ACCUM_STORN;
        public int? ACCUM_PMNT;
        public int? ACCUM_ASTORN;
        public int? ACCUM_DEC;
        public int? ACCUM_EDEC;
    }
}

/*
 * Pairs a nullable COUNTER_ID with two nullable CPCHECK dates.
 */
namespace TalveVex.Model
{
    public class Kpucpcheck
    {
        public int? COUNTER_ID;
        public System.DateTime? CPCHECK_DATE;
        public System.DateTime? CPCHECK_NEXTDATE;
    }
}

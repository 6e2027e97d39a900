/*
 * Holds one payment row keyed by ACCKRD_ID and ACCKRDDIST_ID, with account, service, reseller,
 * acceptor, date and GIS fields, all null until set.
 */
namespace TalveVex.Model
{
    public class Payment
    {
        public int? ACCKRD_ID;
        public int? ACCKRDDIST_ID;
        public int? ACCOUNT_ID;
        public int? ACCOUNT_NO;
        public int? SERVICE_ID;
        public string ACCKRD_EXECNO;
        public string ACCKRD_DESC;
        public string ACCKRDTYPE_ABBR;
        public string EXTID_ACCKRDTYPE_GIS_ABLE;
        public string ACCKRD_OPNO;
        public System.DateTime? ACCKRD_PAYDATE;
        public System.DateTime? ACCKRD_INDATE;
        public System.DateTime? ACCKRD_CALCPERIOD;
        /// <summary>
        /// ACCKRDDIST_SUM and KRD_ITOG are int?, so they hold whole numbers only, and a cast from a
        /// fractional amount drops the fraction.
        /// </summary>
        public int? ACCKRDDIST_SUM;
        public int? KRD_ITOG;
        public int? AKDINTYPE_ID;
        public int? PAYMETHOD_ID;
        /// <summary>
        /// ACCKRD_PERIOD is kept apart from ACCKRD_CALCPERIOD, and either may be null on its own.
        /// </summary>
        public System.DateTime? ACCKRD_PERIOD;
        public int? RESELLER_ID;
        public string ACCKRD_PAYPLACE;
        public int? ACCKRDDIST_FIX;
        public int? PAYACCEPTOR_ID;
        public string EXTID_PAYACCEPTOR_GIS_ABLE;
    }
}

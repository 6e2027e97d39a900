/*
 * Holds one row that joins an ACCKRD payment with a STORNOKRD entry and a DOCUMENT, each with its
 * own dates, all null until set.
 */
namespace TalveVex.Model
{
    public class Paymentstorn
    {
        public int? ACCKRD_ID ;
        public int? STORNOKRD_ID ;
        public int? SERVICE_ID ;
        /// <summary>
        /// DISTR_SUM, KRD_ITOG and STORNOKRD_SUM are int? like the sums in Payment, so only whole
        /// values fit.
        /// </summary>
        public int? DISTR_SUM ;
        public int? DOCUMENT_ID ;
        public System.DateTime? STORNOKRD_PAYDATE ;
        public int? ACCOUNT_ID;
        public int? ACCOUNT_NO;
        public string ACCKRD_OPNO ;
        public System.DateTime? ACCKRD_PAYDATE;
        public System.DateTime? ACCKRD_INDATE;
        public System.DateTime? ACCKRD_CALCPERIOD;
        public System.DateTime? DOCUMENT_PERIOD;
        public System.DateTime? DOCUMENT_REGDATE;
        public System.DateTime? DOCUMENT_INDATE;
        public int? KRD_ITOG ;
        public int? STORNOKRD_SUM ;
    }
}

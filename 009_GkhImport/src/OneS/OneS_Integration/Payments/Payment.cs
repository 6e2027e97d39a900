/*
 * Payment notification record whose ACKNOWLEDGMENT array GetFields expands into numbered column
 * pairs.
 */
namespace GkhImport.OneS.OneS_Integration.Payments {
    public class Payment
    {
        public string PAYMENTDOC_NUMBER;
        public System.DateTime? PAYMENTNOTIFICATION_DATE;
        public int? PAYMENTNOTIFICATION_MONTH;
        public int? PAYMENTNOTIFICATION_YEAR;
        public decimal? PAYMENTNOTIFICATION_SUMM;
        public string PAYMENTNOTIFICA_NOTIFORDUNIQID;

        /// <summary>
        /// A count of 25 with two element fields gives fifty columns, ending at
        /// ACKNOWLEDGMENT_SUMM25.
        /// </summary>
        [IntegrationOneToMany(25)]
        public Acknowledgment[] ACKNOWLEDGMENT;
    }
}

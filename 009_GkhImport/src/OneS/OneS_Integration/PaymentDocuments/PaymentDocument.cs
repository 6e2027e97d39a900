/*
 * Payment document header for an account, one column per field. Its long?, int?, double? and
 * decimal? fields become number columns, PAYMENTDOC_LASTPAYDATE becomes a date column, and the
 * rest become string columns.
 */
namespace GkhImport.OneS.OneS_Integration.PaymentDocuments
{
    public class PaymentDocument {
        public string ACCOUNTDATA_NUMBER;
        public string PAYMENTDOC_PAYTYPE;
        public string PAYMENTDOC_NUMBER;
        public string ACCOUNTDATA_TYPE;
        /// <summary>
        /// Stored as long? here but as int? in PaymentCharge. Both give number columns.
        /// </summary>
        public long? PAYMENTDOC_MONTH;
        public long? PAYMENTDOC_YEAR;
        public string PAYMENTRECEIVER_BIK;
        public string PAYMENTRECEIVER_ACCOUNT;
        public double? PAYMENTDOC_TOTALSQUARE;
        public double? PAYMENTDOC_RESIDENTALSQUARE;
        public double? PAYMENTDOC_HEATEDSQUARE;
        public int? PAYMENTDOC_LIVINGCOUNT;
        public decimal? PAYMENTDOC_DEBTPREVIOUSPERIOD;
        public decimal? PAYMENTDOC_ADVANCE;
        public decimal? PAYMENTDOC_ALREADYPAYED;
        public decimal? PAYMENTDOC_PERIODPAYREG;
        public System.DateTime? PAYMENTDOC_LASTPAYDATE;
    }
}

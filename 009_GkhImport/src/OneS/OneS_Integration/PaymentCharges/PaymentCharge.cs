/*
 * Flat record of one service charge line of a payment document, keyed by PAYMENTDOC_NUMBER. It has
 * no arrays or nested classes, so GetFields maps each field to exactly one column of the same
 * name. Nullable int, double and decimal fields become number columns, and strings become string
 * columns.
 */
namespace GkhImport.OneS.OneS_Integration.PaymentCharges
{ 
public class PaymentCharge
    {
        public string PAYMENTDOC_NUMBER;
        public string PAYMENTDOC_SERVICENAME;
        public int? PAYMENTDOC_MONTH;
        public int? PAYMENTDOC_YEAR;
        public string PAYMENTDOC_INDCONSTYPE;
        /// <summary>
        /// This is a string, unlike the double? PAYMENTDOC_MUNSUMMVOL, so it gets a string column
        /// rather than a number column.
        /// </summary>
        public string PAYMENTDOC_INDSUMMVOL;
        public string PAYMENTDOC_MUNCONSTYPE;
        public double? PAYMENTDOC_MUNSUMMVOL;
        public double? PAYMENTDOC_RATE;
        public double? PAYMENTDOC_BOARDSIZEIND;
        public double? PAYMENTDOC_BOARDSIZEGEN;
        public decimal? PAYMENTDOC_ACCOUNTTOTAL;
        public decimal? PAYMENTDOC_RECALCULATION;
        public decimal? PAYMENTDOC_DISCOUNT;
        /// <summary>
        /// Not nullable, so an unset value is 0 rather than null. It is still numeric and gets a
        /// number column.
        /// </summary>
        public decimal PAYMENTDOC_TOTALPAY;
        public double? PAYMENTDOC_INDPAYSUM;
        public double? PAYMENTDOC_COMPAYSUM;
        public string PAYMENTDOC_CALCEXPLANATION;
        public string PAYMENTDOC_RECALBASE;
        public string PAYMENTDOC_VOLUME;
        public double? PAYMENTDOC_PICPAYSUM;
        public double? PAYMENTDOC_PASTPICPAY;
        public double? PAYMENTDOC_PERPICRUB;
        public double? PAYMENTDOC_PERPIC;
        public double? PAYMENTDOC_SUMMINST;
        public double? PAYMENTDOC_INDNORM;
        public double? PAYMENTDOC_MUNNORM;
        public double? PAYMENTDOC_INDCURVALUE;
        public double? PAYMENTDOC_MUNCURVALUE;
        public double? PAYMENTDOC_TOTALSERVIND;
        public double? PAYMENTDOC_TOTALSERVGEN;
    }
}

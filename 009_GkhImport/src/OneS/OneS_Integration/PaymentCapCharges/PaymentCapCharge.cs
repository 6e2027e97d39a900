/*
 * Flat record for capital-repair charges per payment document. Its decimal? fields become number
 * columns and its strings become string columns under the 8.3 generator.
 */
namespace GkhImport.OneS.OneS_Integration.PaymentCapCharges
{
    public class PaymentCapCharge{
        public string PAYMENTDOC_NUMBER;
        public decimal? PAYMENTCAP_PERIODTOTAL;
        public decimal? PAYMENTCAP_CONTRIBUTION;
        public decimal? PAYMENTCAP_RECALCULATIONS;
        public decimal? PAYMENTCAP_DISCOUNT;
        public decimal? PAYMENTCAP_TOTALPAY;
        public string PAYMENTCAP_ORGID;
    }
}

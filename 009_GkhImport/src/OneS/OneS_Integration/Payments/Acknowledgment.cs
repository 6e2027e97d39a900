/*
 * Service name and amount pair, the element type of Payment.ACKNOWLEDGMENT.
 */
namespace GkhImport.OneS.OneS_Integration.Payments
{
    public class Acknowledgment
    {
        public string ACKNOWLEDGMENT_SERVICENAME;
        public decimal? ACKNOWLEDGMENT_SUMM;
    }
}

namespace GkhImport.DataTranfer
{
    /// <summary>
    /// Kinds of debt of a payment document, as PAYMENTDOCDEBT_TYPE stores them; the GIS payment
    /// template tells the capital repair contribution by the words "Капитальный ремонт".
    /// </summary>
    public static class DebtServiceTypes
    {
        public const string HousingServiceDebt = "Жилищная услуга";
        public const string HousingServiceCapDebt = "Капитальный ремонт";
        public const string AdditionalServiceTypeDebt = "Дополнительная услуга";
        public const string MunicipalResourceDebt = "Коммунальный ресурс";
        public const string MainMunicipalServiceDebts = "Коммунальная услуга";
    }
}

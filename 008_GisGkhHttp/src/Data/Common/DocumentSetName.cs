namespace GisGkhHttp.Data.Common
{
    /// <summary>
    /// Names of the database tables the exports read.
    /// </summary>
    public static class DocumentSetName
    {
        public const string ACCOUNT = "ACCOUNT";
        public const string AGREEMENTWORK = "AGREEMENTWORK";
        public const string AGREEMENTWORKCO = "AGREEMENTWORKCO";
        public const string AGREEMENTWORKPAY = "AGREEMENTWORKPAY";
        public const string INSURANCE = "INSURANCE";
    }

    /// <summary>
    /// Columns of the AGREEMENTWORKCO table.
    /// </summary>
    public static class AgreementWorkCoColumnMapper
    {
        public const string AgreementWorkCoNumber = "AGREEMENTWORKCO_NUMBER";
    }
}

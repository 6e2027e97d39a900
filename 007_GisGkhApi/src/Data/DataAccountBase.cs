using System.Linq;
using GisGkhApi.HouseManagementService;

namespace GisGkhApi.Data
{
    /// <summary>
    /// The personal accounts of a house: ACCOUNTDATA rows of the house sent with importAccountData,
    /// and the accounts of the export written back to the database.
    /// </summary>
    public class DataAccountBase : DataBase
    {
        public exportHouseResult exportHouse;

        public DataAccountBase(ProfileDataHelper dataHelper, object rowData) : base(dataHelper, rowData) { }
        public DataAccountBase(ProfileDataHelper dataHelper) : base(dataHelper, false) { }

        /// <summary>
        /// Sends the accounts of the house (ACCOUNTDATA by ACCOUNTDATA_FIAS) that the export does
        /// not hold yet; accounts already in the export are sent with their GUID.
        /// </summary>
        public override void CreateOrUpdate()
        {
            HomeFIAS = GetDBValue<string>("HOME_FIAS");
            var apiAccounts = GisGkhApiClient.GetItems<exportAccountResultType>(DataHelper.GetExportAccountData());
            var rows = Set.GetRows("ACCOUNTDATA", "ACCOUNTDATA_FIAS", HomeFIAS);
            var accounts = rows.Select(row => new importAccountRequestAccount
            {
                TransportGUID = ServiceHelper.GenerateGUID(),
                AccountNumber = row["ACCOUNTDATA_NUMBER"].ToString(),
                Accommodation = new[] { new AccountTypeAccommodation { FIASHouseGuid = HomeFIAS } },
                AccountGUID = apiAccounts.FirstOrDefault(a => a.AccountNumber == row["ACCOUNTDATA_NUMBER"].ToString())?.AccountGUID
            }).ToArray();
            if (accounts.Length == 0)
            {
                Client.OnLog("\tЛицевые счета не найдены");
                return;
            }
            GisGkhApiClient.ThrowErrorIfExists(Client.SendRequest(() => Service.importAccountData(accounts)));
            Client.OnLog("\tИмпорт лицевых счетов прошел успешно");
        }

        /// <summary>Writes the accounts of the export into ACCOUNTDATA and PAYER.</summary>
        public void SaveToDB()
        {
            DataHelper.ExportAccountsData();
        }
    }
}

using System;
using System.IO;
using System.Linq;
using GisGkhApi.HouseManagementService;

namespace GisGkhApi.Data.SRC
{
    /// <summary>
    /// The supply resource contracts (ДРСО) of a house, read from the provider's contract export
    /// by the house FIAS GUID.
    /// </summary>
    public class DataSupplyResourceContractContext : DataBase
    {
        public exportSupplyResourceContractResultType[] Contracts { get; set; }

        public DataSupplyResourceContractContext(ProfileDataHelper dataHelper, object rowData) : base(dataHelper, rowData) { }
        public DataSupplyResourceContractContext(ProfileDataHelper dataHelper, string homeFIAS, object apiData, bool immediatelyFill) : base(dataHelper, homeFIAS, apiData, immediatelyFill) { }

        public override void FillFromDB()
        {
            HomeFIAS = GetDBValue<string>("HOME_FIAS");
        }

        public override void FillFromApi(object apiData, string homeFIAS = null)
        {
            var result = apiData as exportSupplyResourceContractResult ?? Client.SendRequest(() => Service.exportSupplyResourceContractData(null, null));
            GisGkhApiClient.ThrowIfNonExportError(result);
            Contracts = GisGkhApiClient.GetItems<exportSupplyResourceContractResultType>(result)
                .Where(c => c.ObjectAddress != null && c.ObjectAddress.Any(a => a.FIASHouseGuid == HomeFIAS)).ToArray();
        }

        /// <summary>
        /// Placing contracts is not part of this client: it reports the contracts that the portal
        /// already holds for the house.
        /// </summary>
        public override void CreateOrUpdate()
        {
            FillFromApi(null, HomeFIAS);
            Client.OnLog(Contracts.Length > 0
                ? $"\tНа сайте ГИС найдено договоров ресурсоснабжения: {Contracts.Length}"
                : "\tНа сайте ГИС нет договоров ресурсоснабжения для дома; размещение ДРСО выполняется в личном кабинете");
        }

        /// <summary>Logs the contracts of the house and downloads their files into the ДРСО folder.</summary>
        public void SaveToDB(bool downloadFiles)
        {
            foreach (var contract in Contracts ?? new exportSupplyResourceContractResultType[0])
            {
                Client.OnLog($"\tДРСО {contract.ContractGUID}");
                if (!downloadFiles || contract.ContractAttachment == null) continue;
                var folder = DataHelper.FileHelper.GetDRSODocPath(DataHelper.HomeRow);
                Directory.CreateDirectory(folder);
                foreach (var attachment in contract.ContractAttachment)
                    DataHelper.DownloadAttachment(attachment, folder, ServiceHelper.FileService.homemanagement);
            }
        }
    }
}

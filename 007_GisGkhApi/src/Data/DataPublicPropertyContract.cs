/*
 * Holds one common-property use contract of a house, read from an MKDPUBPROPCONTRACT row with its
 * meeting protocols or from a contract of the status export. It builds its create, update or
 * annulment part of the contract import request. Create and update share ContractData, which first
 * uploads the files in the contract's folder, so each call to either builder uploads them again.
 * Update and annulment need ContractVersionGUID, which only FillFromApi sets, and DownloadFiles
 * uses the contract that FillFromApi keeps. RowNumber selects the contract folder for both upload
 * and download.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FenveVik.Helpers;
using GisGkhApi.HouseManagementService;

namespace GisGkhApi.Data
{
    /// <summary>
    /// A contract on the use of common property (ДОИ): an MKDPUBPROPCONTRACT row or a contract of
    /// the status export, its renter protocols, and its part of the contract import request.
    /// </summary>
    public class DataPublicPropertyContract : DataBase
    {
        public long Id { get; set; }
        public string Number { get; set; }
        public DateTime? Date { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public PublicPropertyActionTypes ActionType { get; set; }
        public string ContractVersionGUID { get; set; }
        public int RowNumber { get; set; }
        /// <summary>
        /// Starts empty so that ContractData works for objects filled from the export, which get no
        /// protocols; FillFromDB replaces the list.
        /// </summary>
        public List<DataRentersMeetingProtocol> RenterProtocols { get; set; } = new List<DataRentersMeetingProtocol>();
        public List<DataRentersMeetingProtocol> ApiProtocols { get; set; }
        public AttachmentType[] Attachments { get; set; }
        exportStatusPublicPropertyContractResultTypePublicPropertyContract apiContract;

        public DataPublicPropertyContract(ProfileDataHelper dataHelper, object rowData) : base(dataHelper, rowData) { }
        public DataPublicPropertyContract(ProfileDataHelper dataHelper, string homeFIAS, object apiData) : base(dataHelper, homeFIAS, apiData) { }

        public override void FillFromDB()
        {
            Id = GetDBValue<long>("MKDPUBPROPCONTRACT_ID");
            Number = GetDBValue<string>("MKDPUBPROPCONTRACT_NUMBER");
            Date = GetDBValue<DateTime?>("MKDPUBPROPCONTRACT_DATE");
            StartDate = GetDBValue<DateTime?>("MKDPUBPROPCONTRACT_STARTDATE");
            EndDate = GetDBValue<DateTime?>("MKDPUBPROPCONTRACT_ENDDATE");
            // The int is cast without a range check, so any stored value becomes an ActionType,
            // even one the enum does not name.
            ActionType = (PublicPropertyActionTypes)GetDBValue<int>("MKDPUBPROPCONTRACT_ACTIONTYPE");
            RenterProtocols = Set.GetRows("MKDPUBPROPCONTRACTPROT", "MKDPUBPROPCONTRACT_ID", Id)
                .Select(row => new DataRentersMeetingProtocol(DataHelper, row)).ToList();
        }

        public override void FillFromApi(object apiData, string homeFIAS = null)
        {
            apiContract = apiData as exportStatusPublicPropertyContractResultTypePublicPropertyContract;
            if (apiContract == null) return;
            // Only the number and version GUID are taken, so dates, protocols and attachments stay
            // unset for exported contracts.
            Number = apiContract.ContractNumber;
            ContractVersionGUID = apiContract.ContractVersionGUID;
        }

        importPublicPropertyContractRequestContract Contract(object item)
        {
            return new importPublicPropertyContractRequestContract { TransportGUID = ServiceHelper.GenerateGUID(), Item = item };
        }

        PublicPropertyContractType ContractData()
        {
            ReloadAttachments();
            // Missing dates are sent as today's date. The protocol references gather the GUIDs of
            // every renter protocol, and protocols whose GUIDs are null, such as those read by
            // FillFromDB, add nothing.
            return new PublicPropertyContractType
            {
                FIASHouseGuid = HomeFIAS, ContractNumber = Number, DateSignature = Date ?? DateTime.Today,
                StartDate = StartDate ?? DateTime.Today, EndDate = EndDate ?? DateTime.Today, Contract = Attachments,
                RentersMeetingProtocolGUID = RenterProtocols.SelectMany(p => p.GUIDs ?? new string[0]).ToArray()
            };
        }

        public importPublicPropertyContractRequestContract GetCreateData() { return Contract(ContractData()); }

        public importPublicPropertyContractRequestContract GetUpdateData()
        {
            var contract = Contract(ContractData());
            // Same contents as a create, plus the version GUID taken from the export.
            contract.ContractVersionGUID = ContractVersionGUID;
            return contract;
        }

        public importPublicPropertyContractRequestContract GetAnnulmentData()
        {
            // Annulment sends only the version GUID and a fixed reason text, and uploads no files.
            return Contract(new importPublicPropertyContractRequestContractAnnulmentContract { ContractVersionGUID = ContractVersionGUID, ReasonOfAnnulment = "Аннулирование" });
        }

        /// <summary>Uploads the contract files of the house folder for this contract.</summary>
        public void ReloadAttachments()
        {
            var folder = DataHelper.FileHelper.GetPublicPropertyContractAttachments(DataHelper.HomeRow, RowNumber);
            // Attachments stay null when the folder is missing or empty, and the contract then
            // goes without files.
            Attachments = Directory.Exists(folder) && Directory.GetFiles(folder).Length > 0
                ? Client.UploadFiles<AttachmentType>(ServiceHelper.FileService.homemanagement, folder) : null;
        }

        /// <summary>Writes the contract into MKDPUBPROPCONTRACT of the house (matched by number).</summary>
        public void SaveToDB()
        {
            // The row is matched by MKD_ID and number, and only the signing date is written; a
            // null date leaves it unchanged. Set.Save() follows, which no other SaveToDB in these
            // files calls.
            var row = Set.GetRowOrNew("MKDPUBPROPCONTRACT", "MKD_ID", MKD_ID, "MKDPUBPROPCONTRACT_NUMBER", Number);
            if (Date != null) row["MKDPUBPROPCONTRACT_DATE"] = Date;
            Set.Save();
        }

        /// <summary>Downloads the contract files of the export into the house folder.</summary>
        public void DownloadFiles()
        {
            // Does nothing for contracts not filled by FillFromApi or exported without files.
            if (apiContract?.Contract == null) return;
            var folder = DataHelper.FileHelper.GetPublicPropertyContractAttachments(DataHelper.HomeRow, RowNumber);
            Directory.CreateDirectory(folder);
            foreach (var attachment in apiContract.Contract)
                DataHelper.DownloadAttachment(attachment, folder, ServiceHelper.FileService.homemanagement);
        }
    }
}

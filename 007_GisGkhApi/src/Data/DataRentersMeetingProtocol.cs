using System;
using System.IO;
using GisGkhApi.HouseManagementService;

namespace GisGkhApi.Data
{
    /// <summary>
    /// A meeting protocol named by a common-property contract: a protocol row of the contract or a
    /// protocol of the voting protocol export (its GUIDs are what the contract refers to).
    /// </summary>
    public class DataRentersMeetingProtocol : DataBase
    {
        public string Number { get; set; }
        public DateTime? Date { get; set; }
        public string[] GUIDs { get; set; }
        public AttachmentType[] Attachments { get; set; }

        public DataRentersMeetingProtocol(ProfileDataHelper dataHelper, object rowData) : base(dataHelper, rowData) { }
        public DataRentersMeetingProtocol(ProfileDataHelper dataHelper, string homeFIAS, object apiData) : base(dataHelper, homeFIAS, apiData) { }

        public override void FillFromDB()
        {
            Number = GetDBValue<string>("MKDPUBPROPCONTRACTPROT_NUMBER");
            Date = GetDBValue<DateTime?>("MKDPUBPROPCONTRACTPROT_DATE");
        }

        public override void FillFromApi(object apiData, string homeFIAS = null)
        {
            var protocol = apiData as exportVotingProtocolResultType;
            if (protocol == null) return;
            Number = protocol.ProtocolNum;
            GUIDs = new[] { protocol.ProtocolGUID };
        }

        /// <summary>Uploads the protocol files of the house voting folder.</summary>
        public void ReloadAttachments()
        {
            var folder = DataHelper.FileHelper.GetMKDVotingPath(DataHelper.HomeRow);
            Attachments = Directory.Exists(folder) && Directory.GetFiles(folder).Length > 0
                ? Client.UploadFiles<AttachmentType>(ServiceHelper.FileService.homemanagement, folder) : null;
        }
    }
}

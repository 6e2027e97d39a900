/*
 * Holds one metering device of a house, filled from an MKDSERVICEINPUTS row or from a device of
 * the metering device export, and builds its create or update part of the metering device import
 * request. Both builders share Characteristics(), so number, stamp and dates go out the same way.
 * Updates also need VersionGUID, which only FillFromApi sets. FillFromApi keeps the exported
 * device, and DownloadFiles reads its certificates from it, so downloads must follow FillFromApi.
 * SaveToDB writes the values back to the house's MKDSERVICEINPUTS row matched by number.
 */
using System;
using System.IO;
using GisGkhApi.HouseManagementService;

namespace GisGkhApi.Data
{
    /// <summary>
    /// A metering device of a house: an MKDSERVICEINPUTS row or a device of the metering device
    /// export, and its part of the metering device import request.
    /// </summary>
    public class DataMeteringDevice : DataBase
    {
        public string MeteringDeviceNumber { get; set; }
        public string MeteringDeviceStamp { get; set; }
        public DateTime? CommissioningDate { get; set; }
        public DateTime? FirstVerificationDate { get; set; }
        public string VersionGUID { get; set; }
        public string ReplaceDeviceNumber { get; set; }
        public string ReplaceVersionGUID { get; set; }
        /// <summary>
        /// Selects this device's certificate folder inside the house folder in DownloadFiles.
        /// </summary>
        public int RowNumber { get; set; }
        public DataHouse House { get; set; }
        public DataAccountBase AccountBase { get; set; }
        /// <summary>
        /// Set by FillFromApi and null for devices read from the database, for which DownloadFiles
        /// does nothing.
        /// </summary>
        exportMeteringDeviceDataResultType apiDevice;

        public DataMeteringDevice(ProfileDataHelper dataHelper, object rowData) : base(dataHelper, rowData) { }
        public DataMeteringDevice(ProfileDataHelper dataHelper, string homeFIAS, object apiData, bool immediatelyFill) : base(dataHelper, homeFIAS, apiData, immediatelyFill) { }

        public override void FillFromDB()
        {
            MeteringDeviceNumber = GetDBValue<string>("MKDSERVICEINPUTS_NUMBER");
            MeteringDeviceStamp = GetDBValue<string>("MKDSERVICEINPUTS_MARK");
            CommissioningDate = GetDBValue<DateTime?>("MKDSERVICEINPUTS_DATEON");
            FirstVerificationDate = GetDBValue<DateTime?>("MKDSERVICEINPUTS_DATECHECK");
            // Only the replaced device's number is read here; GetCreateData sends
            // ReplaceVersionGUID, which this method does not set.
            ReplaceDeviceNumber = GetDBValue<string>("MKDSERVICEINPUTS_REPLACENUMBER");
        }

        public override void FillFromApi(object apiData, string homeFIAS = null)
        {
            apiDevice = apiData as exportMeteringDeviceDataResultType;
            if (apiDevice == null) return;
            // When BasicChatacteristicts is null, all four values become null instead of throwing.
            MeteringDeviceNumber = apiDevice.BasicChatacteristicts?.MeteringDeviceNumber;
            MeteringDeviceStamp = apiDevice.BasicChatacteristicts?.MeteringDeviceStamp;
            CommissioningDate = apiDevice.BasicChatacteristicts?.CommissioningDate;
            FirstVerificationDate = apiDevice.BasicChatacteristicts?.FirstVerificationDate;
            VersionGUID = apiDevice.MeteringDeviceVersionGUID;
        }

        MeteringDeviceBasicCharacteristicsType Characteristics()
        {
            // Null dates go as today's date with their Specified flag false, so XML serialization
            // omits them and the placeholder never reaches the service.
            return new MeteringDeviceBasicCharacteristicsType
            {
                MeteringDeviceNumber = MeteringDeviceNumber, MeteringDeviceStamp = MeteringDeviceStamp,
                CommissioningDate = CommissioningDate ?? DateTime.Today, CommissioningDateSpecified = CommissioningDate != null,
                FirstVerificationDate = FirstVerificationDate ?? DateTime.Today, FirstVerificationDateSpecified = FirstVerificationDate != null
            };
        }

        public importMeteringDeviceDataRequestMeteringDevice GetCreateData()
        {
            // Each call makes a new TransportGUID; ReplaceDeviceVersionGUID is copied from
            // ReplaceVersionGUID as it stands.
            return new importMeteringDeviceDataRequestMeteringDevice { TransportGUID = ServiceHelper.GenerateGUID(), DeviceDataToCreate = Characteristics(), ReplaceDeviceVersionGUID = ReplaceVersionGUID };
        }

        public importMeteringDeviceDataRequestMeteringDevice GetUpdateData()
        {
            // VersionGUID names the exported version to change, so this builder needs an object
            // filled by FillFromApi.
            return new importMeteringDeviceDataRequestMeteringDevice { TransportGUID = ServiceHelper.GenerateGUID(), MeteringDeviceVersionGUID = VersionGUID, DeviceDataToUpdate = Characteristics() };
        }

        /// <summary>Writes the device into MKDSERVICEINPUTS of the house (matched by number).</summary>
        public void SaveToDB()
        {
            // The row is matched by MKD_ID and device number. An empty stamp or a null date leaves
            // the stored column as it is.
            var row = Set.GetRowOrNew("MKDSERVICEINPUTS", "MKD_ID", MKD_ID, "MKDSERVICEINPUTS_NUMBER", MeteringDeviceNumber);
            if (!string.IsNullOrEmpty(MeteringDeviceStamp)) row["MKDSERVICEINPUTS_MARK"] = MeteringDeviceStamp;
            if (CommissioningDate != null) row["MKDSERVICEINPUTS_DATEON"] = CommissioningDate;
            if (FirstVerificationDate != null) row["MKDSERVICEINPUTS_DATECHECK"] = FirstVerificationDate;
        }

        /// <summary>Downloads the certificates attached to the exported device into the house folder.</summary>
        public void DownloadFiles()
        {
            if (apiDevice?.CertificateAttachment == null) return;
            var folder = DataHelper.FileHelper.GetMeteringDeviceNodeCertificates(DataHelper.HomeRow, RowNumber);
            // CreateDirectory does nothing when the folder already exists, so repeated downloads
            // reuse it.
            Directory.CreateDirectory(folder);
            foreach (var attachment in apiDevice.CertificateAttachment)
                DataHelper.DownloadAttachment(attachment, folder, ServiceHelper.FileService.homemanagement);
        }
    }
}

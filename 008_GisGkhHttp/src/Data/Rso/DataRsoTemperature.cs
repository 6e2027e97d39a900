/*
 * Reads one SRCTEMP_ temperature row together with its contract and builds a TemperatureDataDTO
 * from it. GetCreateData copies properties that, in this class, only FillFromRow fills, so the row
 * must be loaded first.
 */
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks;
using GisGkhHttp.Model.Rso;
using DBSetExtension;
using FenveVik;
using System;
using Newtonsoft.Json;
using GisGkhHttp.Model.Rso.PVAFM;

namespace GisGkhHttp.Data.Rso
{
    internal class DataRsoTemperature : DataBase, IEquatable<DataRsoTemperature>
    {
        #region Поля и свойства
        public string Guid { get; set; }
        public string AgreementGuid { get; set; }
        public string RsoHouseRootGuid { get; set; }
        public int OutDoorTemperature { get; set; }
        public string TemperatureInSupplyPipe { get; set; }
        public string TemperatureInReturnPipe { get; set; }
        #endregion

        public override void FillFromRow(DBRow row)
        {
            // Договор
            var agreementRow = ProfileDataHelper.Client.Set.GetRow("SRC", "SRC_ID", GetDBValue<int>("SRC_ID"));
            Guid = GetDBValue<string>("SRCTEMP_GUID");
            // The agreement Guid comes from the SRC row found by this row's SRC_ID, not from any
            // SRCTEMP_ column.
            AgreementGuid = agreementRow["SRC_GUID"].ToString();
            OutDoorTemperature = GetDBValue<int>("SRCTEMP_OUTSIDE");
            // Supply and return pipe temperatures are kept as the strings read, while the outdoor
            // temperature is read as an int.
            TemperatureInSupplyPipe = GetDBValue<string>("SRCTEMP_FLOWLINE");
            TemperatureInReturnPipe = GetDBValue<string>("SRCTEMP_OPPOSITELINE");
        }

        public DataRsoTemperature(ProfileDataHelper pdf, DBRow row) : base(pdf, row)
        {
        }

        public DataRsoTemperature(ProfileDataHelper pdf, TemperatureDataDTO rsoFeedMode)
            : base(pdf)
        { }

        /// <summary>
        /// RsoHouseRootGuid is not copied into the DTO. Only the Guid, the agreement and the three
        /// temperatures are.
        /// </summary>
        internal TemperatureDataDTO GetCreateData()
        {
            return new TemperatureDataDTO()
            {
                Guid = Guid,
                AgreementGuid = AgreementGuid,
                OutDoorTemperature = OutDoorTemperature,
                TemperatureInSupplyPipe = TemperatureInSupplyPipe,
                TemperatureInReturnPipe = TemperatureInReturnPipe,
            };
        }

        /// <summary>
        /// Equality is by reference only, so two objects built from identical rows are not equal.
        /// </summary>
        public bool Equals(DataRsoTemperature other)
        {
            if (Object.ReferenceEquals(this, other) == true) return true;
            return false;
        }
    }
}

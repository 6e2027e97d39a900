/*
 * Holds one database row of meter readings, made of a resource name and up to three values, and
 * turns it into the add or edit reading blocks of the metering device model. Both builders map the
 * resource name to a resource Guid through the client's cached resource-to-unit links and write
 * the three values as text.
 */
using GisGkhHtml.Model.MeteringDevices;
using GisGkhHttp.Model.Nsi.Result;
using System;
using System.Linq;

namespace GisGkhHttp.Data.MeteringDevices
{
    /// <summary>
    /// Показания прибора учета, для загрузки в базу
    /// </summary>
    class DataBaseMeterReading : DataBase
    {
        public string MunicipalResourceName { get; set; }
        public double? Metering1 { get; set; }
        public double? Metering2 { get; set; }
        public double? Metering3 { get; set; }

        /// <summary>
        /// The row goes to the base constructor, and FillFromRow below ignores its own parameter
        /// and reads columns through the single-argument GetDBValue overload.
        /// </summary>
        public DataBaseMeterReading(ProfileDataHelper pdh, DBSetExtension.DBRow row) : base(pdh, row)
        {
            ProfileDataHelper = pdh;
        }

        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            MunicipalResourceName = GetDBValue<string>("DEVICERES_RES");
            Metering1 = GetDBValue<double?>("DEVICERES_T1");
            Metering2 = GetDBValue<double?>("DEVICERES_T2");
            Metering3 = GetDBValue<double?>("DEVICERES_T3");
        }

        public GisGkhHtml.Model.MeteringDevices.MeteringDeviceAdd.BaseMeteringList GetBaseMeteringListAdd()
        {
            // The first cached link whose resource name equals MunicipalResourceName wins, and
            // with no match the Guid is null.
            var MeteringResourceGuid = ProfileDataHelper.Client
                .tempData.MunicipalResourceAndMeteringDeviceOkeiUnitLink
                .FirstOrDefault(
                    resource => resource.MunicipalResource.MunicipalResourceName == MunicipalResourceName)?.Guid;

            // A missing value becomes an empty string, since ToString on an empty nullable returns
            // one. MeteringType is set to BASE only in this add block.
            return new GisGkhHtml.Model.MeteringDevices.MeteringDeviceAdd.BaseMeteringList()
            {
                Metering1 = Metering1.ToString(),
                Metering2 = Metering2.ToString(),
                Metering3 = Metering3.ToString(),
                MunicipalResource = new MunicipalResource2()
                {
                    Guid = MeteringResourceGuid
                },
                MeteringType = "BASE"
            };
        }
        public GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.BaseMeteringList GetBaseMeteringListEdit(GisGkhHtml.Model.MeteringDevices.BaseMeteringList initialMeterings)
        {
            var MeteringResourceGuid = ProfileDataHelper.Client
                .tempData.MunicipalResourceAndMeteringDeviceOkeiUnitLink
                .FirstOrDefault(
                    resource => resource.MunicipalResource.MunicipalResourceName == MunicipalResourceName)?.Guid;

            // Guid carries over the identifier of the readings being edited and is null when
            // initialMeterings is null.
            return new GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.BaseMeteringList()
            {
                Guid = initialMeterings?.Guid,
                Metering1 = Metering1.ToString(),
                Metering2 = Metering2.ToString(),
                Metering3 = Metering3.ToString(),
                MunicipalResource = new MunicipalResource2()
                {
                    Guid = MeteringResourceGuid
                }
            };
        }
    }
}

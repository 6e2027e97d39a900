/*
 * Holds the base readings of one metering device resource (up to three tariff values and a value
 * date). It is built either from a DEVICEMETERINGRES row or from the GIS model. Both the GIS
 * constructor and GetCreateData translate between the resource name and its link entry in the
 * client's cached directory, so Client.tempData must be loaded first. GetCreateData also enforces
 * the tariff rules before producing a BaseMetering.
 */
using DBSetExtension;
using GisGkhHttp.Model.Device;
using GisGkhHttp.Model.Nsi.Result;
using System;
using System.Linq;

namespace GisGkhHttp.Data.Device.DataDeviceMetering
{
    public class DateDeviceMeteringResource : DataBase
    {
        #region Ctor
        public DateDeviceMeteringResource(ProfileDataHelper profileDataHelper, DBRow row)
            : base(profileDataHelper, row) { }
        #endregion

        #region Получаемые из базы данные
        public string Resource { get; set; }
        public double? Metering1 { get; set; }
        public double? Metering2 { get; set; }
        public double? Metering3 { get; set; }
        public DateTime? ValueDate { get; set; }
        #endregion

        #region
        /// <summary>
        /// FillFromRow reads the resource and three readings but leaves ValueDate unset, so a
        /// database-built instance keeps it null.
        /// </summary>
        public override void FillFromRow(DBRow row)
        {
            Resource = GetDBValue<string>("DEVICEMETERINGRES_RES");

            Metering1 = GetDBValue<double?>("DEVICEMETERINGRES_T1");
            Metering2 = GetDBValue<double?>("DEVICEMETERINGRES_T2");
            Metering3 = GetDBValue<double?>("DEVICEMETERINGRES_T3");
        }
        #endregion

        #region ДАННЫЕ ИЗ ГИС ЖКХ
        #endregion

        public DateDeviceMeteringResource(ProfileDataHelper profileDataHelper, Model.Device.DateDeviceMeteringResource bm)
           : base(profileDataHelper)
        {
            // Single throws unless the link guid occurs exactly once in the cached directory. The
            // readable resource name is taken from that entry.
            Resource = Client.tempData.MunicipalResourceAndMeteringDeviceOkeiUnitLink.Where(p => p.Guid == bm.MunicipalResourceAndOkeiLink.Guid).Single().MunicipalResource.MunicipalResourceName;
            Metering1 = bm.Metering1;
            Metering2 = bm.Metering2;
            Metering3 = bm.Metering3;
            // Keeps only the date part of the reading's time. The result is null when either
            // ValueDate or RawDateTime is null.
            ValueDate = bm.ValueDate?.RawDateTime?.Date;
        }

        internal BaseMetering GetCreateData()
        {
            BaseMetering info = new BaseMetering();
            // The link entry is found by exact resource name. SingleOrDefault gives null for no
            // match, caught below, and throws on duplicates.
            MunicipalResourceAndMeteringDeviceOkeiUnitLink municipalResourceAndMeteringDeviceOkeiUnitLink = Client.tempData.MunicipalResourceAndMeteringDeviceOkeiUnitLink.Where(p => p.MunicipalResource.MunicipalResourceName == Resource).SingleOrDefault();
            if (municipalResourceAndMeteringDeviceOkeiUnitLink == null)
            {
                throw new Exception($"Не найден коммунальный ресурс с наименованием \"{Resource}\"");
            }

            // T1 is always required. T2 and T3 are accepted only when the resource is
            // "Электрическая энергия" (electric energy). For example, a heat resource with T2 set
            // throws. Electricity with T2 null simply leaves CustomMetering2 unset.
            if (Metering1 != null) info.CustomMetering1 = Metering1; else throw new Exception("Не заполнено обязательное поле - Базовое показание T1");
            if (Metering2 != null && Resource == "Электрическая энергия") info.CustomMetering2 = Metering2; else if (Metering2 != null) throw new Exception("Двух/трех тарифные ПУ доступны только для ресурса: Электрическая энергия");
            if (Metering3 != null && Resource == "Электрическая энергия") info.CustomMetering3 = Metering3; else if (Metering3 != null) throw new Exception("Двух/трех тарифные ПУ доступны только для ресурса: Электрическая энергия");

            info.MeteringType = "BASE";
            // Only the Guid of the nested municipal resource is filled, beside the link's own Guid
            // and Code.
            info.MunicipalResourceAndOkeiLink = new MunicipalResourceAndOkeiLink()
            {
                Guid = municipalResourceAndMeteringDeviceOkeiUnitLink.Guid,
                Code = municipalResourceAndMeteringDeviceOkeiUnitLink.Code,
                MunicipalResource = new Model.Device.MunicipalResource()
                {
                    Guid = municipalResourceAndMeteringDeviceOkeiUnitLink.MunicipalResource.Guid, 
                }
            };
            return info;

        }
    }
}

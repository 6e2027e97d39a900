/*
 * Converts a metering device's resource and its base readings between a database row and the
 * BaseMetering model. FillFromRow reads the DEVICERES_* columns, and the BaseMetering constructor
 * resolves the resource name through the resource/OKEI link list in Client.tempData. GetCreateData
 * works the other way: it validates the fields and builds a BaseMetering of type BASE. Both
 * directions need that shared link list to be loaded first.
 */
using DBSetExtension;
using GisGkhHttp.Model.Device;
using GisGkhHttp.Model.Nsi;
using GisGkhHttp.Model.Nsi.Result;
using System;
using System.Linq;

namespace GisGkhHttp.Data.Device
{
    public class DataDeviceResource : DataBase, IEquatable<DataDeviceResource>
    {
        public string Resource { get; set; }

        public double? Metering1 { get; set; }

        public double? Metering2 { get; set; }

        public double? Metering3 { get; set; }

        public DataDeviceResource(ProfileDataHelper profileDataHelper, DBRow row) : base(profileDataHelper, row)
        {

        }

        /// <summary>
        /// Lifted nullable comparison treats two null readings as equal. A null other throws
        /// NullReferenceException.
        /// </summary>
        public bool Equals(DataDeviceResource other)
        {
            if (Resource != other.Resource) return false;
            if (Metering1 != other.Metering1) return false;
            if (Metering2 != other.Metering2) return false;
            if (Metering3 != other.Metering3) return false;

            return true;
        }

        public override void FillFromRow(DBRow row)
        {
            Resource = GetDBValue<string>("DEVICERES_RES");
            Metering1 = GetDBValue<double?>("DEVICERES_T1");
            Metering2 = GetDBValue<double?>("DEVICERES_T2");
            Metering3 = GetDBValue<double?>("DEVICERES_T3");
        }

        public DataDeviceResource(ProfileDataHelper profileDataHelper, BaseMetering bm) : base(profileDataHelper)
        {
            // Single throws if no link, or more than one link, has the metering's GUID.
            Resource = Client.tempData.MunicipalResourceAndMeteringDeviceOkeiUnitLink.Where(p => p.Guid == bm.MunicipalResourceAndOkeiLink.Guid).Single().MunicipalResource.MunicipalResourceName;
            Metering1 = bm.CustomMetering1;
            Metering2 = bm.CustomMetering2;
            Metering3 = bm.CustomMetering3;
        }

        internal BaseMetering GetCreateData()
        {
            var m = new BaseMetering();

            // SingleOrDefault yields null for an unknown name, which is reported below, but it
            // still throws if two links share the name.
            var munTrav = Client.tempData.MunicipalResourceAndMeteringDeviceOkeiUnitLink.Where(p => p.MunicipalResource.MunicipalResourceName == Resource).SingleOrDefault();
            if (munTrav == null)
            {
                throw new Exception("Не найден коммунальный ресурс с наименованием \"" + Resource + "\"");
            }

            if (Metering1 != null)
            {
                m.CustomMetering1 = Metering1;
            }
            else
            {
                throw new Exception("Не заполнено обязательное поле - Базовое показание T1");
            }

            // Second and third tariff readings are allowed only for the electrical-energy
            // resource. For example, a water resource with Metering2 = 5 throws here, while a null
            // Metering2 just stays unset.
            if (Metering2 != null && Resource == "Электрическая энергия")
            {
                m.CustomMetering2 = Metering2;
            }
            else if (Metering2 != null)
            {
                throw new Exception("Двух/трех тарифные ПУ доступны только для ресурса: Электрическая энергия");
            }

            if (Metering3 != null && Resource == "Электрическая энергия")
            {
                m.CustomMetering3 = Metering3;
            }
            else if (Metering3 != null)
            {
                throw new Exception("Двух/трех тарифные ПУ доступны только для ресурса: Электрическая энергия");
            }

            m.MeteringType = "BASE";
            // Only the GUID of the nested resource is copied, not its name.
            m.MunicipalResourceAndOkeiLink = new Model.Device.MunicipalResourceAndOkeiLink() { Guid = munTrav.Guid, Code = munTrav.Code, MunicipalResource = new Model.Device.MunicipalResource() { Guid = munTrav.MunicipalResource.Guid } };

            return m;
        }
    }
}

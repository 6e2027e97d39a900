/*
 * Gives DateDeviceMeteringResource value equality over its three readings, resource name and value
 * date. GetHashCode sums hashes of the same fields, so equal objects always get equal hashes. A
 * null nullable reading hashes to zero, and a null Resource is mapped to zero explicitly.
 */
using GisGkhHttp.Model.Device;
using System.Collections.Generic;

namespace GisGkhHttp.Data.Device.DataDeviceMetering
{
    public class DeviceMeteringComparer : IEqualityComparer<DateDeviceMeteringResource>
    {
        /// <summary>
        /// x and y must both be non-null. Nullable readings compare as lifted values, so null
        /// equals only null.
        /// </summary>
        public bool Equals(DateDeviceMeteringResource x, DateDeviceMeteringResource y)
        {
            if (x.Metering1 != y.Metering1) return false;

            if (x.Metering2 != y.Metering2) return false;

            if (x.Metering3 != y.Metering3) return false;

            if (x.Resource != y.Resource) return false;

            if (x.ValueDate != y.ValueDate) return false;

            return true;
        }

        public int GetHashCode(DateDeviceMeteringResource obj)
        {
            return obj.Metering1.GetHashCode()
                + obj.Metering2.GetHashCode()
                + obj.Metering3.GetHashCode()
                + (obj.Resource == null ? 0 : obj.Resource.GetHashCode())
                + obj.ValueDate.GetHashCode();
        }
    }
}

/*
 * Metering device records. DeviceInfo carries scalar device data plus three arrays, which
 * GetFields expands into numbered columns. DeviceResource is the element type for the per-resource
 * tariff columns. DateTime? fields map to date columns and long? or double? fields map to number
 * columns in the 8.3 generator.
 */
namespace GkhImport.OneS.OneS_Integration.DevicesInfo {
    public class DeviceInfo {
        public string DEVICE_TYPE;
        public string DEVICE_SERIALNUMBER;
        public string DEVICE_MARK;
        public string DEVICE_MODEL;
        public string DEVICE_STATUS;
        public string DEVICE_ADDRESS;
        public string DEVICE_ANNULMENTREASON;
        public string DEVICE_FIAS;
        public string DEVICE_HOUSETYPE;
        public string DEVICE_APARTMENT;

        /// <summary>
        /// Each of these arrays yields up to five numbered columns, for example DEVICEROOM_NUMBER1
        /// to DEVICEROOM_NUMBER5.
        /// </summary>
        [IntegrationOneToMany(5)]
        public string[] DEVICEROOM_NUMBER;
        [IntegrationOneToMany(5)]
        public string[] DEVICEACCOUNT_NUMBER;
        public System.DateTime? DEVICE_DATESEAL;
        public System.DateTime? DEVICE_DATEINSTALL;
        public System.DateTime? DEVICE_DATESTART;
        public System.DateTime? DEVICE_DATELASTCHECK;
        public long? DEVICE_CHECKINTERVAL;
        public string DEVICE_TEMP;
        public string DEVICE_PRESS;
        public string DEVICE_REMOTE;
        public string DEVICE_MULTIRES;
        public string DEVICE_MULTIRESPLACE;
        public double? DEVICE_COEF;
        public string DEVICE_TARIFFTYPE;

        /// <summary>
        /// With a count of 3 and two first-only fields, GetFields produces DEVICERES_T2_1,
        /// DEVICERES_T3_1 and DEVICERES_RES_ and DEVICERES_T1_ with suffixes 1 to 3: eight columns
        /// in all. This is the same shape DeviceMeteric writes out by hand.
        /// </summary>
        [IntegrationOneToMany(3)]
        public DeviceResource[] DEVICERES;
    }

    public class DeviceResource
    {
        /// <summary>
        /// Emitted only for index 1. Indices 2 and 3 skip this field.
        /// </summary>
        [IntegrationOrderOnlyFirstEntity]
        public string DEVICERES_T2_;
        [IntegrationOrderOnlyFirstEntity]
        public string DEVICERES_T3_;
        public string DEVICERES_RES_;
        public string DEVICERES_T1_;
    }
}

/*
 * Meter reading records. DeviceMeteric spells out its resource and tariff columns by hand with
 * fixed suffixes 1 to 3. _Int_DeviceMetericsInfo holds the same name stems ending in an
 * underscore, so an index can be appended. Fields marked IntegrationOrderOnlyFirstEntity keep only
 * their first index when GetFields expands an array of this element type.
 */
namespace GkhImport.OneS.OneS_Integration.DeviceMeterics {
    public class DeviceMeteric {
        public string DEVICE_TYPE;
        public string DEVICE_SERIALNUMBER;
        public string DEVICE_FIAS;
        public string DEVICE_HOUSETYPE;
        public string DEVICE_ADDRESS;
        public string DEVICE_APARTMENT;

        /// <summary>
        /// The count of 5 caps how many numbered DEVICEMETERINGRM_NUMBER columns GetFields emits
        /// for this array. They are numbered 1 to 5.
        /// </summary>
        [IntegrationOneToMany(5)]
        public string[] DEVICEMETERINGRM_NUMBER;
        public string DEVICEMETERING_TYPE;
        public string DEVICEMETERING_DATE;
        public string DEVICEMETERING_RES_1;
        public string DEVICEMETERING_T1_1;
        public string DEVICEMETERING_T2_1;
        public string DEVICEMETERING_T3_1;
        public string DEVICEMETERING_RES_2;
        public string DEVICEMETERING_T1_2;
        public string DEVICEMETERING_RES_3;
        public string DEVICEMETERING_T1_3;
    }

    public class _Int_DeviceMetericsInfo
    {
        /// <summary>
        /// The trailing underscore is there because GetFields appends the index directly, giving
        /// names such as DEVICEMETERING_RES_1.
        /// </summary>
        public string DEVICEMETERING_RES_;
        public string DEVICEMETERING_T1_;

        [IntegrationOrderOnlyFirstEntity]
        public string DEVICEMETERING_T2_;

        [IntegrationOrderOnlyFirstEntity]
        public string DEVICEMETERING_T3_;
    }
}

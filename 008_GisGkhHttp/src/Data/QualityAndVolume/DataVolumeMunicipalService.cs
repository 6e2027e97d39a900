/*
 * Turns one database row of per-service consumption volumes into VolumeInfo entries for a house.
 * The constructor reads nine nullable columns into properties. GetCreateData then builds one entry
 * for each property that has a value, or one entry from the three electricity values. It finds
 * each service by its exact name in the client's cached MunicipalServices list and copies that
 * entry's resource, service and measure codes and GUIDs. Finally it keeps only the services the
 * house itself lists. The constructor sets dataHelper, and GetCreateData depends on it.
 */
using System.Collections.Generic;
using System.Linq;
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods.Houses;

namespace GisGkhHttp.Data.QualityAndVolume
{
    /// <summary>
    /// Holds one row's volumes and maps them onto reference data held by the profile helper's
    /// client.
    /// </summary>
    public class DataVolumeMunicipalService
    {
        /// <summary>
        /// Used only in GetCreateData to reach dataHelper.Client.tempData.MunicipalServices.
        /// </summary>
        private ProfileDataHelper dataHelper;

        /// <summary>
        /// Each property takes whatever GetDBValue returns for its column. A null value later means
        /// that service gets no entry.
        /// </summary>
        public DataVolumeMunicipalService(ProfileDataHelper profileDataHelper, DBSetExtension.DBRow currentRow)
        {
            dataHelper = profileDataHelper;
            SolidMunicipalWaste = DataBase.GetDBValue<double?>("VMS_SMW", currentRow);
            Gas = DataBase.GetDBValue<double?>("VMS_GAS", currentRow);
            // The three electricity columns are read separately because GetCreateData uses the
            // pattern of which ones are set to choose a single device shape.
            Electricity1 = DataBase.GetDBValue<double?>("VMS_ELECTRICITY1", currentRow);
            Electricity2 = DataBase.GetDBValue<double?>("VMS_ELECTRICITY2", currentRow);
            Electricity3 = DataBase.GetDBValue<double?>("VMS_ELECTRICITY3", currentRow);
            WaterWaste = DataBase.GetDBValue<double?>("VMS_WW", currentRow);
            HotWater = DataBase.GetDBValue<double?>("VMS_HOTWATER", currentRow);
            ColdWater = DataBase.GetDBValue<double?>("VMS_COLDWATER", currentRow);
            Heating = DataBase.GetDBValue<double?>("VMS_HEATING", currentRow);
        }

        /// <summary>
        /// The setters are public and GetCreateData reads the current values on each call, so
        /// changes made after construction are reflected in the output.
        /// </summary>
        public double? SolidMunicipalWaste { get; set; }
        public double? Gas { get; set; }
        public double? Electricity1 { get; set; }
        public double? Electricity2 { get; set; }
        public double? Electricity3 { get; set; }
        public double? WaterWaste { get; set; }
        public double? HotWater { get; set; }
        public double? ColdWater { get; set; }
        public double? Heating { get; set; }


        /// <summary>
        /// Builds the entries in a fixed order: waste, gas, electricity, waste water, hot water,
        /// cold water, heating. The output array keeps that order after filtering. Returns null
        /// when no property is set. Returns an empty array when entries were built but the house
        /// allows none of them.
        /// </summary>
        public VolumeInfo[] GetCreateData(HouseInfo house)
        {
            var result = new List<VolumeInfo>();
            // The reference list is shared client state, and every block below searches it by
            // exact service name.
            var municipalServices = dataHelper.Client.tempData.MunicipalServices;

            if (SolidMunicipalWaste != null)
            {
                // SingleOrDefault allows at most one entry with this name. If two entries match,
                // it throws InvalidOperationException and no result is returned.
                var municipalService =
                    municipalServices.Where(p => p.Name == "Обращение с твердыми коммунальными отходами").SingleOrDefault();
                // Guid is left null on every entry built here. Codes and GUIDs are copied field by
                // field into the RegistrationPeriodBreaks model types, and Measure takes the
                // service's Okei unit.
                var volume = new VolumeInfo
                {
                    Guid = null,
                    MunicipalResource = new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.MunicipalResource
                    {
                        Code = municipalService.MunicipalResource.Code,
                        Guid = municipalService.MunicipalResource.Guid
                    },
                    MunicipalService = new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.MunicipalService
                    {
                        Code = municipalService.Code,
                        Guid = municipalService.Guid
                    },
                    Measure = new Measure
                    {
                        Code = municipalService.Okei.Code,
                        Guid = municipalService.Okei.Guid
                    },
                    Value = SolidMunicipalWaste
                };

                // The volume value is passed through unchanged, with no rounding or unit
                // conversion.
                result.Add(volume);
            }

            // Built the same way as the waste block, with only the service name and value
            // different.
            if (Gas != null)
            {
                var municipalService = municipalServices.Where(p => p.Name == "Газоснабжение").SingleOrDefault();
                var volume = new VolumeInfo
                {
                    Guid = null,
                    MunicipalResource = new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.MunicipalResource
                    {
                        Code = municipalService.MunicipalResource.Code,
                        Guid = municipalService.MunicipalResource.Guid
                    },
                    MunicipalService = new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.MunicipalService
                    {
                        Code = municipalService.Code,
                        Guid = municipalService.Guid
                    },
                    Measure = new Measure
                    {
                        Code = municipalService.Okei.Code,
                        Guid = municipalService.Okei.Guid
                    },
                    Value = Gas
                };

                result.Add(volume);
            }

            // The three electricity conditions exclude one another, so at most one electricity
            // entry is built. Value patterns not covered, such as Electricity2 set while
            // Electricity1 is null, or Electricity3 set while Electricity2 is null, produce no
            // electricity entry at all.
            if (Electricity1 != null && Electricity2 == null && Electricity3 == null)
            {
                var municipalService = municipalServices.Where(p => p.Name == "Электроснабжение").SingleOrDefault();
                // A single value means DeviceTypeCode "1"; only Value is filled.
                var volume = new VolumeInfo
                {
                    Guid = null,
                    MunicipalResource = new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.MunicipalResource
                    {
                        Code = municipalService.MunicipalResource.Code,
                        Guid = municipalService.MunicipalResource.Guid
                    },
                    MunicipalService = new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.MunicipalService
                    {
                        Code = municipalService.Code,
                        Guid = municipalService.Guid
                    },
                    Measure = new Measure
                    {
                        Code = municipalService.Okei.Code,
                        Guid = municipalService.Okei.Guid
                    },
                    Value = Electricity1,
                    DeviceTypeCode = 1.ToString()
                };

                result.Add(volume);
            }

            // Example: Electricity1 = 120, Electricity2 = 80, Electricity3 = null selects this
            // branch. The entry gets Value 120, ValueSecond 80 and DeviceTypeCode "2".
            if (Electricity1 != null && Electricity2 != null && Electricity3 == null)
            {
                // The lookup repeats the same name as the branch above. Only one of the
                // electricity branches runs, so the list is searched once per call for
                // electricity.
                var municipalService = municipalServices.Where(p => p.Name == "Электроснабжение").SingleOrDefault();
                var volume = new VolumeInfo
                {
                    Guid = null,
                    MunicipalResource = new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.MunicipalResource
                    {
                        Code = municipalService.MunicipalResource.Code,
                        Guid = municipalService.MunicipalResource.Guid
                    },
                    MunicipalService = new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.MunicipalService
                    {
                        Code = municipalService.Code,
                        Guid = municipalService.Guid
                    },
                    Measure = new Measure
                    {
                        Code = municipalService.Okei.Code,
                        Guid = municipalService.Okei.Guid
                    },
                    Value = Electricity1,
                    ValueSecond = Electricity2,
                    DeviceTypeCode = 2.ToString()
                };

                result.Add(volume);
            }

            // All three values set means DeviceTypeCode "3", with Value, ValueSecond and
            // ValueThird filled in that order from Electricity1, Electricity2 and Electricity3.
            if (Electricity1 != null && Electricity2 != null && Electricity3 != null)
            {
                var municipalService = municipalServices.Where(p => p.Name == "Электроснабжение").SingleOrDefault();
                var volume = new VolumeInfo
                {
                    Guid = null,
                    MunicipalResource = new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.MunicipalResource
                    {
                        Code = municipalService.MunicipalResource.Code,
                        Guid = municipalService.MunicipalResource.Guid
                    },
                    MunicipalService = new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.MunicipalService
                    {
                        Code = municipalService.Code,
                        Guid = municipalService.Guid
                    },
                    Measure = new Measure
                    {
                        Code = municipalService.Okei.Code,
                        Guid = municipalService.Okei.Guid
                    },
                    Value = Electricity1,
                    ValueSecond = Electricity2,
                    ValueThird = Electricity3,
                    DeviceTypeCode = 3.ToString()
                };

                result.Add(volume);
            }

            // The remaining services each produce one plain entry with only Value set and no
            // DeviceTypeCode.
            if (WaterWaste != null)
            {
                var municipalService = municipalServices.Where(p => p.Name == "Отведение сточных вод").SingleOrDefault();
                var volume = new VolumeInfo
                {
                    Guid = null,
                    MunicipalResource = new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.MunicipalResource
                    {
                        Code = municipalService.MunicipalResource.Code,
                        Guid = municipalService.MunicipalResource.Guid
                    },
                    MunicipalService = new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.MunicipalService
                    {
                        Code = municipalService.Code,
                        Guid = municipalService.Guid
                    },
                    Measure = new Measure
                    {
                        Code = municipalService.Okei.Code,
                        Guid = municipalService.Okei.Guid
                    },
                    Value = WaterWaste
                };

                result.Add(volume);
            }

            // Same pattern, keyed on the hot water service name.
            if (HotWater != null)
            {
                var municipalService = municipalServices.Where(p => p.Name == "Горячее водоснабжение").SingleOrDefault();
                var volume = new VolumeInfo
                {
                    Guid = null,
                    MunicipalResource = new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.MunicipalResource
                    {
                        Code = municipalService.MunicipalResource.Code,
                        Guid = municipalService.MunicipalResource.Guid
                    },
                    MunicipalService = new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.MunicipalService
                    {
                        Code = municipalService.Code,
                        Guid = municipalService.Guid
                    },
                    Measure = new Measure
                    {
                        Code = municipalService.Okei.Code,
                        Guid = municipalService.Okei.Guid
                    },
                    Value = HotWater
                };

                result.Add(volume);
            }

            // Same pattern, keyed on the cold water service name.
            if (ColdWater != null)
            {
                var municipalService = municipalServices.Where(p => p.Name == "Холодное водоснабжение").SingleOrDefault();
                var volume = new VolumeInfo
                {
                    Guid = null,
                    MunicipalResource = new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.MunicipalResource
                    {
                        Code = municipalService.MunicipalResource.Code,
                        Guid = municipalService.MunicipalResource.Guid
                    },
                    MunicipalService = new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.MunicipalService
                    {
                        Code = municipalService.Code,
                        Guid = municipalService.Guid
                    },
                    Measure = new Measure
                    {
                        Code = municipalService.Okei.Code,
                        Guid = municipalService.Okei.Guid
                    },
                    Value = ColdWater
                };

                result.Add(volume);
            }

            // Heating is the last block, so its entry is always last in the output when it
            // survives the filter.
            if (Heating != null)
            {
                var municipalService = municipalServices.Where(p => p.Name == "Отопление").SingleOrDefault();
                var volume = new VolumeInfo
                {
                    Guid = null,
                    MunicipalResource = new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.MunicipalResource
                    {
                        Code = municipalService.MunicipalResource.Code,
                        Guid = municipalService.MunicipalResource.Guid
                    },
                    MunicipalService = new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.MunicipalService
                    {
                        Code = municipalService.Code,
                        Guid = municipalService.Guid
                    },
                    Measure = new Measure
                    {
                        Code = municipalService.Okei.Code,
                        Guid = municipalService.Okei.Guid
                    },
                    Value = Heating
                };

                result.Add(volume);
            }

            // This early return happens before house is read. A house with no VolumeInfo is
            // therefore never touched when every property is null.
            if (result.Count == 0)
                return null;

            // The allowed set is the service GUIDs of the house's existing VolumeInfo entries.
            // Only the service GUID is compared; resource and measure are ignored.
            var allowedGuids = house.VolumeInfo.Select(p => p.MunicipalService.Guid).ToList();

            // Example: Gas and Heating are set, and the house lists only the Heating service GUID.
            // The Gas entry is dropped and one entry remains. If none match, the list becomes
            // empty and an empty array is returned, not null.
            result = result.Where(p => allowedGuids.Any(o => o == p.MunicipalService.Guid)).ToList();

            // The array is a fresh copy of the filtered list, so callers can modify it without
            // affecting this object.
            return result.ToArray();
        }
    }
}

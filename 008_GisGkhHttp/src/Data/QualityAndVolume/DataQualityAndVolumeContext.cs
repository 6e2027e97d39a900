/*
 * Loads one house's local volume and quality rows for an agreement and month, then merges them
 * into a house record passed in by the caller. The constructor looks up at most one row in each of
 * two tables and wraps each row it finds. GetCreateData then swaps matching entries in the house's
 * volume and quality arrays for freshly built ones. When a row is missing, its wrapper stays null
 * and that part of the house is left as it was.
 */
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods.Houses;
using System;
using System.Collections.Generic;
using System.Linq;
using DBSetExtension;

namespace GisGkhHttp.Data.QualityAndVolume
{
    public class DataQualityAndVolumeContext
    {
        private ProfileDataHelper DataHelper { get; set; }
        public string HomeFias { get; set; }
        public string AgreementID { get; set; }
        public int Year { get; set; }
        public int Month { get; set; }
        public DataVolumeMunicipalService VolumeInfo { get; set; }
        public DataQualityMunicipalService QualityInfo { get; set; }

        /// <summary>
        /// The tuple is read as (agreement ID, house FIAS, month, year), with month before year, so
        /// callers must pack it in that order.
        /// </summary>
        public DataQualityAndVolumeContext(ProfileDataHelper dataHelper, Tuple<string, string, int, int> tuple)
        {
            DataHelper = dataHelper;
            AgreementID = tuple.Item1;
            HomeFias = tuple.Item2;
            Month = tuple.Item3;
            Year = tuple.Item4;

            // The lookup needs all four keys to match; if no row matches, VolumeInfo stays null.
            DBRow volumeRow = dataHelper.Set.GetRow("VMS", new object[]{ "VMS_HOMEFIAS", HomeFias, "AGREEMENT_ID", AgreementID, "VMS_YEAR", Year, "VMS_MONTH", Month });
            if (volumeRow != null)
            {
                VolumeInfo = new DataVolumeMunicipalService(dataHelper, volumeRow);   
            }
            
            DBRow qualityRow = dataHelper.Set.GetRow("IQPS", new object[] { "IQPS_HOMEFIAS", HomeFias, "AGREEMENT_ID", AgreementID, "IQPS_YEAR", Year, "IQPS_MONTH", Month });
            if (qualityRow != null)
            {
                QualityInfo = new DataQualityMunicipalService(dataHelper, qualityRow);
            }
        }

        /// <summary>
        /// Returns the same object it was given, changed in place rather than copied.
        /// </summary>
        internal HouseInfo GetCreateData(HouseInfo currentGisHouse)
        {
            HouseInfo gisHouse = currentGisHouse;
            if (VolumeInfo != null)
            {
                VolumeInfo[] createData = VolumeInfo.GetCreateData(currentGisHouse);
                if (createData != null)
                {
                    List<VolumeInfo> gisVolumes = gisHouse.VolumeInfo.ToList();

                    // All existing volume entries have their three values cleared first, so
                    // entries with no new counterpart are kept but emptied.
                    gisVolumes.ForEach(p => p.Value = null);
                    gisVolumes.ForEach(p => p.ValueSecond = null);
                    gisVolumes.ForEach(p => p.ValueThird = null);
                    
                    List<VolumeInfo> gkhList = createData.ToList();
                    // Entries are matched by municipal service Guid, and each new entry is
                    // appended at the end; for example, old [A, B] and new [B'] give [A (cleared),
                    // B'].
                    gisVolumes.RemoveAll(p => gkhList.Any(u => u.MunicipalService.Guid == p.MunicipalService.Guid));
                    gisVolumes.AddRange(gkhList);

                    gisHouse.VolumeInfo = gisVolumes.ToArray();
                }
            }
            if (QualityInfo != null)
            {
                QualityInfo[] createData = QualityInfo.GetCreateData(currentGisHouse);
                // This branch also skips an empty result, so quality values are cleared only when
                // at least one new entry exists; matching is by the entry's own Guid.
                if (createData != null && createData.Count() > 0)
                {
                    List<QualityInfo> gisQuality = gisHouse.QualityInfo.ToList();

                    gisQuality.ForEach(p => p.BooleanValue = null);
                    gisQuality.ForEach(p => p.StringValue = null);

                    List<QualityInfo> gkhList = createData.ToList();
                    gisQuality.RemoveAll(p => gkhList.Any(u => u.Guid == p.Guid));
                    gisQuality.AddRange(gkhList);
                    
                    gisHouse.QualityInfo = gisQuality.ToArray();
                }
            }
            return gisHouse;
        }
    }
}

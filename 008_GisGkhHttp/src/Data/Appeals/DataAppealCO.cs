/*
 * Holds one house of an appeal, read from an APPEALCO row as a FIAS code and an address.
 * GetCrateData resolves it to the matching house address from an agreement's house list.
 */
using DBSetExtension;
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks;
using System;
using System.Linq;

namespace GisGkhHttp.Data.Appeals
{
    public class DataAppealCO : IEquatable<DataAppealCO>
    {
        ProfileDataHelper dataHelper;
        public DataAppealCO(ProfileDataHelper dataHelper, DBRow row)
        {
            this.dataHelper = dataHelper;
            HomeFias = DataBase.GetDBValue<string>("APPEALCO_HOMEFIAS", row);
            Address = DataBase.GetDBValue<string>("APPEALCO_HOMEADDRESS", row);
        }

        public string Address {get;set;}
        public string HomeFias { get; set; }

        /// <summary>
        /// Only HomeFias decides equality; two rows with different addresses but the same FIAS code
        /// are equal.
        /// </summary>
        public bool Equals(DataAppealCO other)
        {
            if (HomeFias != other.HomeFias) return false;
            return true;
        }

        /// <summary>
        /// Exactly one agreement house must have HouseRef.Code equal to HomeFias. None gives the
        /// explicit message, and several make SingleOrDefault throw.
        /// </summary>
        internal GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.House GetCrateData(AgreementHousesResult houses)
        {
            var find = houses.Items.Where(p => p.Address.HouseRef.Code == HomeFias).SingleOrDefault();
            if (find == null) throw new Exception($"В договоре управления не найден дом с ФИАС:\"{HomeFias}\"");
            return find.Address;
        }
    }
}

/*
 * A house covered by a break, identified by its FIAS code and carrying an address, loaded from a
 * BREAKCO row or from a GIS house record. Equality rests on the FIAS code alone, so address text
 * differences are ignored when DataBreak compares house lists.
 */
using GisGkhHttp.Helpers;
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks;
using FenveVik.Helpers;
using System;
using System.Linq;

namespace GisGkhHttp.Data.QualityAndVolume.Breaks
{
    public class DataBreakContractObject : IEquatable<DataBreakContractObject>
    {
        ProfileDataHelper dataHelper;

        public DataBreakContractObject(ProfileDataHelper dataHelper, DBSetExtension.DBRow row)
        {
            this.dataHelper = dataHelper;

            HomeFias = DataBase.GetDBValue<string>("BREAKCO_HOMEFIAS", row);
            Address = DataBase.GetDBValue<string>("BREAKCO_ADDRESS", row);
        }

        public DataBreakContractObject(ProfileDataHelper dataHelper, GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.House gisData)
        {
            this.dataHelper = dataHelper;

            HomeFias = gisData.HouseRef.Code;
            Address = gisData.FormattedAddress;
        }

        public string Address { get; set; }

        public string HomeFias { get; set; }

        public bool Equals(DataBreakContractObject other)
        {
            if (HomeFias != other.HomeFias)
                return false;
            return true;
        }

        /// <summary>
        /// Looks the house up by FIAS code in the agreement's house list. It throws when no house
        /// matches, and SingleOrDefault throws on duplicates.
        /// </summary>
        internal GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.House GetCreateData(AgreementHousesResult houses)
        {
            var house = houses.Items.SingleOrDefault(p => p.Address.HouseRef.Code == HomeFias);
            if (house == null)
                throw new Exception($"В договоре управления не найден дом с ФИАС:\"{HomeFias}\"");
            // Returns the agreement's own address object, not this object's Address text.
            return house.Address;
        }

    }
}

/*
 * Holds one ownership share of a Hoa member in a house premise, filled from a HOAMEMBEROWNERSHIP
 * row or copied from an OwnershipInfoList model. DataHoaMember builds these from rows and matches
 * them to managed houses by HouseAddress or FiasHouseGuid.
 */
using System;
using GisGkhHttp.Model.HoaMembers;
using FenveVik.Helpers;

namespace GisGkhHttp.Data.HoaMember
{
    class DataHoaMemberOwnership : DataBase, IEquatable<DataHoaMemberOwnership>
    {
        public string HouseAddress { get; set; }
        public string PremiseNumber { get; set; }
        public string Number { get; set; }
        /// <summary>
        /// Share numerator and denominator are kept as the raw strings and are never parsed.
        /// </summary>
        public string ShareValueNumerator { get; set; }
        public string ShareValueDenominator { get; set; }
        public string FiasHouseGuid { get; set; }

        public DateTime? RegisterDate { get; set; }
        public DateTime? TerminationDate { get; set; }

        /// <summary>
        /// Reads the eight HOAMEMBEROWNERSHIP_ columns into the matching properties; the dates stay
        /// null when their columns are empty.
        /// </summary>
        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            HouseAddress = GetDBValue<string>("HOAMEMBEROWNERSHIP_ADDRESS");
            FiasHouseGuid = GetDBValue<string>("HOAMEMBEROWNERSHIP_FIAS");
            PremiseNumber = GetDBValue<string>("HOAMEMBEROWNERSHIP_P_NUMBER");
            Number = GetDBValue<string>("HOAMEMBEROWNERSHIP_NUMBER");
            RegisterDate = GetDBValue<DateTime?>("HOAMEMBEROWNERSHIP_REGISTER");
            TerminationDate = GetDBValue<DateTime?>("HOAMEMBEROWNERSHIP_TERMINATION");
            ShareValueNumerator = GetDBValue<string>("HOAMEMBEROWNERSHIP_NUMERATOR");
            ShareValueDenominator = GetDBValue<string>("HOAMEMBEROWNERSHIP_DENOMINATOR");
        }

        public DataHoaMemberOwnership(ProfileDataHelper pdf, DBSetExtension.DBRow row) : base(pdf, row)
        {
        }

        /// <summary>
        /// Copies the same eight fields from the model, so a row-built instance and a model-built
        /// instance can be compared with Equals.
        /// </summary>
        public DataHoaMemberOwnership(ProfileDataHelper pdf, OwnershipInfoList ownershipData) : base(pdf)
        {
            HouseAddress = ownershipData.HouseAddress;
            FiasHouseGuid = ownershipData.FiasHouseGuid;
            PremiseNumber= ownershipData.PremiseNumber;
            Number = ownershipData.Number;
            RegisterDate = ownershipData.RegisterDate;

            TerminationDate = ownershipData.TerminationDate;
            ShareValueNumerator = ownershipData.ShareValueNumerator;
            ShareValueDenominator = ownershipData.ShareValueDenominator;
        }

        

        /// <summary>
        /// All eight fields must be equal. Unlike the ownership matching in DataHoaMember, address
        /// and FIAS guid must both agree here.
        /// </summary>
        public bool Equals(DataHoaMemberOwnership other)
        {
            if (this == other)
            {
                return true;
            }

            if (this.HouseAddress != other.HouseAddress)
                return false;
            if (FiasHouseGuid != other.FiasHouseGuid)
                return false;
            if (this.PremiseNumber != other.PremiseNumber)
                return false;
            if (this.Number != other.Number)
                return false;
            if (this.RegisterDate != other.RegisterDate)
                return false;
            if (this.TerminationDate!= other.TerminationDate)
                return false;
            if (this.ShareValueNumerator != other.ShareValueNumerator)
                return false;
            if (this.ShareValueDenominator != other.ShareValueDenominator)
                return false;
            return true;
        }
    }
}

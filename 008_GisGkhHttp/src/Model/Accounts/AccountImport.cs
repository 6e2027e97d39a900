/*
 * Converts share-in-premises data from two different service shapes into one flat
 * SharePremiseImport row. Also defines AccountBaseImport as a plain holder for agreement-basis
 * fields with nullable dates. Both constructors copy the same fields and differ only in how
 * FormattedAddress is obtained: one takes the prepared string, the other builds it from address
 * parts.
 */
using System;
using GisGkhHttp.Model.Accounts.AdditionalClasses;

namespace GisGkhHttp.Model.Accounts
{
    public class SharePremiseImport
    {
        /// <summary>
        /// Indexed by HouseType, so that value has to stay within 0–2.
        /// </summary>
        private readonly string[] _buildingType =
        {
            "Жилое помещение",
            "Нежилое помещение",
            "Блок в доме блокированной застройки"
        };

        public SharePremiseImport(AccountSharePremis sharePremis)
        {
            FormattedAddress = sharePremis.FormattedAddress;
            Guid = sharePremis.House?.Address?.House?.HouseGuid;
            if (sharePremis.House != null)
                HouseType = int.Parse(sharePremis.House.HouseType.Code) - 1;
            FlatNumber = sharePremis.Apartment?.FlatNumber;
            RoomNumber = sharePremis.Room?.RoomNumber;
            Uid = sharePremis.Apartment?.ApartmentUid;
            // Share keeps its default of 0 when the percentage is null.
            if (sharePremis.ShareSize.SizePct != null) Share = (decimal)sharePremis.ShareSize.SizePct;
        }

        public SharePremiseImport(Share sharePremis)
        {
            // Joins the city, the street short name followed by a dot, the street name and the
            // house number. For example, "A", "ул", "B" and "7" give "A ул. B, 7". A null part
            // adds an empty string.
            FormattedAddress = sharePremis.House?.Address?.City?.FormalName + " " + sharePremis.House?.Address?.Street?.ShortName + ". " + sharePremis.House?.Address?.Street?.FormalName + ", " + sharePremis.House?.Address?.House?.HouseNumber;
            Guid = sharePremis.House?.Address?.House?.HouseGuid;
            if (sharePremis.House != null)
                HouseType = int.Parse(sharePremis.House.HouseType.Code) - 1;
            FlatNumber = sharePremis.Apartment?.FlatNumber;
            RoomNumber = sharePremis.Room?.RoomNumber;
            Uid = sharePremis.Apartment?.ApartmentUid;
            if (sharePremis.ShareSize.SizePct != null) Share = (decimal)sharePremis.ShareSize.SizePct;
        }

        public SharePremiseImport()
        {
            
        }

        public string FormattedAddress { get; set; }
        public string Guid { get; set; }
        public int? HouseType { get; set; }

        public string HouseTypeString
        {
            get
            {
                // When no house type is set, this returns an empty string rather than null.
                if (!HouseType.HasValue)
                    return "";
                return _buildingType[HouseType.Value];
            }
        }

        public string FlatNumber { get; set; }
        public string RoomNumber { get; set; }
        public string Uid { get; set; }
        public decimal Share { get; set; }
    }

    public class AccountBaseImport
    {
        public string TypeGround { get; set; }
        public string TypeOperGround { get; set; }
        public string GuidGround { get; set; }
        public string AgreementType { get; set; }
        public string AgreementNumber { get; set; }
        public DateTime? AgreementStartDate { get; set; }
        public DateTime? AgreementEffectiveDate { get; set; }
        public DateTime? AgreementEndDate { get; set; }
    }
}

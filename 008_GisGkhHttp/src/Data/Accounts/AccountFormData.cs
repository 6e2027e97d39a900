/*
 * Two form-data records for a personal account, one for its basis document and one for a premise
 * share. Each is filled either from a database row through FillFromRow, using fixed column names,
 * or from a model object through its constructor. The row constructors have empty bodies and only
 * hand the row to the base constructor. DataAccountPremiseShare corrects an out-of-range share
 * while reading it and compares records by premise number and share.
 */
using GisGkhHttp.Model.Accounts.AdditionalClasses;
using GisGkhHttp.Model.Accounts.Enums;
using FenveVik;
using FenveVik.Helpers;
using System;

namespace GisGkhHttp.Data.Accounts
{
    public sealed class DataAccountBase : DataBase, IEquatable<DataAccountPremiseShare>
    {
        public string Action { get; set; }
        public string TypeOperGround { get; set; }
        public string TypeGround { get; set; }
        public string NumberGround { get; set; }
        public string IsNumunic { get; set; }
        public string GuidGround { get; set; }
        public DateTime? StartDate { get; set; }
        
        public DataAccountBase(ProfileDataHelper pdf, DBSetExtension.DBRow row)
            : base(pdf, row)
        {

        }
        public DataAccountBase(ProfileDataHelper pdh, BaseInfo baseInfo) : base(pdh)
        {
            // The ?. on baseInfo does not guard Type.Value, which throws when Type is null. The ??
            // fallback guards baseInfo with ?. as well.
            TypeGround = baseInfo?.Type.Value.GetText();
            NumberGround = baseInfo?.Number;
            // RootGuid wins, and Guid is used only when RootGuid is null.
            GuidGround = baseInfo?.RootGuid ?? baseInfo?.Guid;
            StartDate = baseInfo?.StartDate;
        }
        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            Action = this.GetDBValue<string>($"ACCOUNTBASE_ACTION");
            TypeOperGround = this.GetDBValue<string>($"ACCOUNTBASE_TYPEOPERGROUND");
            TypeGround = this.GetDBValue<string>($"ACCOUNTBASE_TYPEGROUND");
            NumberGround = this.GetDBValue<string>($"ACCOUNTBASE_NUMBERGROUND");
            IsNumunic = this.GetDBValue<string>($"ACCOUNTBASE_ISNUMUNIC");
            GuidGround = this.GetDBValue<string>($"ACCOUNTBASE_GUID");
            StartDate = this.GetDBValue<DateTime?>($"ACCOUNTBASE_STARTDATE");
        }
        public bool Equals(DataAccountPremiseShare other)
        {
            return true;
        }
    }

    public sealed class DataAccountPremiseShare : DataBase, IEquatable<DataAccountPremiseShare>
    {
        public string Number { get; set; }
        public double? Share { get; set; }
        public string RoomNum { get; set; }
        public string UID { get; set; }


        public DataAccountPremiseShare(ProfileDataHelper pdf, DBSetExtension.DBRow row)
            : base(pdf, row)
        {

        }
        public DataAccountPremiseShare(ProfileDataHelper pdh, AccountSharePremis apartment) : base(pdh)
        {
            // ShareSize and Apartment are dereferenced without a null check, while a null Room or
            // House only leaves RoomNum or UID null.
            Share = apartment.ShareSize.SizePct;
            Number = apartment.Apartment.FlatNumber;
            RoomNum = apartment.Room?.RoomNumber;
            UID = apartment.House?.HouseUid;
        }

        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            Number = this.GetDBValue<string>($"ACCOUNTDATAHOME_PREMISENUM");
            Share = this.GetDBValue<double?>($"ACCOUNTDATAHOME_SHARE");
            // A missing share or one outside 0.01–100 becomes 100. For example, null → 100, 0 →
            // 100, 150 → 100, and 50 stays 50.
            if (!Share.HasValue || Share < 0.01 || Share > 100)
            {
                Share = 100.0;
            }
            UID = this.GetDBValue<string>($"ACCOUNTDATAHOME_UID");
            RoomNum = this.GetDBValue<string>($"ACCOUNTDATAHOME_ROOMNUM");
        }

        /// <summary>
        /// Only Number and Share are compared. RoomNum and UID are ignored, so two records for flat
        /// "5" with share 50 are equal even if their UIDs differ.
        /// </summary>
        public bool Equals(DataAccountPremiseShare other)
        {
            if (Number != other.Number)
            {
                return false;
            }
            if (Share != other.Share)
            {
                return false;
            }
            return true;
        }
    }
}

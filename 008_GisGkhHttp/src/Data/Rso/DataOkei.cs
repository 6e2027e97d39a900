/*
 * Holds one unit-of-measure entry with a code and a name, filled either from a database row or
 * from the service's Okei model. Equals compares all five properties field by field.
 */
using System;
using DBSetExtension;
using GisGkhHttp.Helpers;
using GisGkhHttp.Model.Rso;

namespace GisGkhHttp.Data.Rso
{
    class DataOkei : DataBase, IEquatable<DataOkei>
    {
        public int LastUpdate { get; set; }
        public string Code { get; set; }
        public bool Actual { get; set; }
        public string Guid { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Only the code and name columns are read; LastUpdate, Actual and Guid keep their defaults
        /// unless set elsewhere.
        /// </summary>
        public override void FillFromRow(DBRow row)
        {
            Code = GetDBValue<string>("OKEI_CODE");
            Name = GetDBValue<string>("OKEI_NAME");
        }

        public DataOkei(ProfileDataHelper pdf, DBRow row) : base(pdf, row)
        {

        }

        /// <summary>
        /// Like FillFromRow, this copies only Code and Name, so for objects built this way the
        /// other three compared fields are left at their defaults.
        /// </summary>
        public DataOkei(ProfileDataHelper pdf, Okei okei) : base(pdf)
        {
            Code = okei.Code;
            Name = okei.Name;
        }

        public bool Equals(DataOkei other)
        {
            if (ReferenceEquals(this, other)) return true;

            if (LastUpdate != other.LastUpdate) return false;
            if (Code != other.Code) return false;
            if (Actual != other.Actual) return false;
            if (Guid != other.Guid) return false;
            if (Name != other.Name) return false;
            return true;
        }
    }
}

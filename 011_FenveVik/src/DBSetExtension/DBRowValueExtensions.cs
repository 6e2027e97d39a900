using System;
using FenveVik.DBSetExtension;

namespace DBSetExtension
{
    public static class DBRowValueExtensions
    {
        /// <summary>
        /// Reads a field converted by DBData.Convert; DBNull and a null row give default(T).
        /// </summary>
        public static T GetDBValue<T>(this DBRow row, string fieldName)
        {
            if (row == null) return default(T);
            object value = row[fieldName];
            if (value == DBNull.Value) value = null;
            return DBData.Convert<T>(value, true, null);
        }
    }
}

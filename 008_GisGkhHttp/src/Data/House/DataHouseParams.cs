/*
 * Holds one house parameter as a code, a value and a type, filled either from a database row,
 * where all three come as strings, or from an estate-object parameter, where the typed value is
 * flattened into a single object.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using DBSetExtension;
using GisGkhHttp.Model.Houses.EstateObjectParams;

namespace GisGkhHttp.Data.House
{
    [DebuggerDisplay("Code = {Code} Value = {Value} Type = {Type}")]
    public class DataHouseParams : DataBase, IEquatable<DataHouseParams>
    {

        /// <summary>
        /// Код
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Значение
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// Тип параметра
        /// </summary>
        public string Type { get; set; }

        public DataHouseParams(ProfileDataHelper pdf, DBRow row) : base(pdf, row) { }
        public DataHouseParams(ProfileDataHelper pdf) : base(pdf) { }
        public override void FillFromRow(DBRow row)
        {
            Code = GetDBValue<string>("MKDSPECIFIED_CODE");
            Value = GetDBValue<string>("MKDSPECIFIED_VALUE");
            Type = GetDBValue<string>("MKDSPECIFIED_TYPE");
        }

        public DataHouseParams(ProfileDataHelper pdf, EstateObjectParam objectParam, string type = null) : base(pdf)
        {
            if (objectParam == null) return;

            var values = new List<Value>();
            if (objectParam.Value != null)
                values.Add(objectParam.Value);
            if(objectParam.Values != null)
                values.AddRange(objectParam.Values);

            // The single Value and the Values list are merged, and for each entry the checks below
            // run in order, so a later filled field overrides an earlier one; for example, an
            // entry with both Integer 5 and String "5" yields the string, and the last entry that
            // has any value sets Code and Value.
            foreach (var val in values)
            {
                object value = null;

                if (val.Data.HasValue)
                    value = val.Data;
                if (val.Enumeration != null)
                    value = val.Enumeration.Name;
                if (val.Integer.HasValue)
                    value = val.Integer.Value;
                // Booleans become the strings "Да" or "Нет".
                if (val.Logical.HasValue)
                    value = val.Logical.Value ? "Да" : "Нет";
                if (val.Real.HasValue)
                    value = val.Real;
                if (val.String != null)
                    value = val.String;

                // If no entry yields a value, Code, Value and Type stay null.
                if (value != null)
                {
                    Code = objectParam.HousingFundAttributeDescription.Code;
                    Value = value;
                    if (type != null)
                        Type = type;
                }
            }
        }

        public bool Equals(DataHouseParams other)
        {
            if (Code != other.Code)
                return false;
            // Value goes through object.Equals, so a boxed int 5 and the string "5" are not equal.
            if (!Equals(Value, other.Value))
                return false;
            if (Type != other.Type)
                return false;

            return true;
        }
    }
}

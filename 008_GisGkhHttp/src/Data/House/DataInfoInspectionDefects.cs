/*
 * Represents one defect of an inspection, read from a defect row and converted into a Detail for
 * the inspection payload.
 */
using System;
using DBSetExtension;
using GisGkhHttp.Model.Houses.TechState;

namespace GisGkhHttp.Data.House
{
    /// <summary>
    /// Информация о проверках (осмотрах) - Недостатки
    /// </summary>
    internal class DataInfoInspectionDefects : DataBase, IEquatable<DataInfoInspectionDefects>
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// DataHouseInspections selects these rows by the inspection's id, so each defect row here
        /// belongs to one inspection.
        /// </summary>
        public override void FillFromRow(DBRow row)
        {
            // All three columns are read as strings, including the quantity, so Value is sent as
            // text.
            Code = GetDBValue<string>("INFOINSPECTIONDEFECTS_DEFECTS");
            Description = GetDBValue<string>("INFOINSPECTIONDEFECTS_NOTE");
            Value = GetDBValue<string>("INFOINSPECTIONDEFECTS_QUANTITY");
        }

        public DataInfoInspectionDefects(ProfileDataHelper pdf, DBRow row) : base(pdf, row) { }
        public DataInfoInspectionDefects(ProfileDataHelper pdf, Detail obj) : base(pdf)
        {
        }

        /// <summary>
        /// Собирает данные для отправки  
        /// </summary>
        internal Detail GetCreateData()
        {
            // A new Detail is built on each call, copying code, description and quantity
            // unchanged.
            var data = new Detail
            {
                Code = Code,
                Description = Description,
                Value = Value
            };


            return data;
        }

        public bool Equals(DataInfoInspectionDefects other)
        {
            return true;
        }
    }
}

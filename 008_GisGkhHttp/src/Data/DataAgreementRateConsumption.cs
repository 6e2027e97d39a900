/*
 * Holds a code and guid for a communal-service rate from a database row. The first character of
 * the stored code becomes Type and the rest becomes MunicipalServiceCode.
 */
using GisGkhHttp.Model.Managment.Agreement;
using GisGkhHttp.Model.Managment.Agreement.Information;
using System;

namespace GisGkhHttp.Data
{
    class DataAgreementRateConsumption : DataBase, IEquatable<DataAgreementRateConsumption>
    {
        #region Свойства
        /// <summary>
        /// Тип
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Код коммунальной усулги
        /// </summary>
        public string MunicipalServiceCode { get; set; }

        /// <summary>
        /// Гуид тарифа на коммунальную услугу
        /// </summary>
        public string RateConsumptionGuid { get; set; }       
        #endregion

        #region Инициализаторы
        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            var code = GetDBValue<string>("MKDMANAGEFIRMINFO_CODE");
            // The stored code must have at least one character, or Substring throws; for "A5",
            // Type becomes "A" and MunicipalServiceCode becomes "5".
            MunicipalServiceCode = code.Substring(1);
            Type = code[0].ToString();
            // The guid is read as-is and is not split or converted.
            RateConsumptionGuid = GetDBValue<string>("MKDMANAGEFIRMINFO_GUID");
        }

        public DataAgreementRateConsumption(ProfileDataHelper pdf, DBSetExtension.DBRow row) : base(pdf, row) { }

        public DataAgreementRateConsumption(ProfileDataHelper pdf, InformationData obj) : base(pdf)
        {
        }
        #endregion

        #region Функции
        internal void GetCreateData()
        {
        }
        #endregion

        #region IEquatable Members
        public bool Equals(DataAgreementRateConsumption other)
        {
            return true;
        }
        #endregion
    }
}

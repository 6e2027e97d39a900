/*
 * Holds an additional agreement's number and approval date, taken either from a database row or
 * from an AdditionalAgreementInfo. From that it builds an AdditionalAgreementNew that is bound to
 * a parent agreement. Files are attached by looking them up with the parent number and the
 * additional agreement's own number. Equality looks only at number and date.
 */
using GisGkhHttp.Helpers;
using GisGkhHttp.Model.Managment.AdditionalAgreement;
using GisGkhHttp.Model.Managment.Agreement.AgreementData;
using System;

namespace GisGkhHttp.Data
{
    /// <summary>
    /// Класс для работы с договором данными с бд
    /// </summary>
    class DataAdditionalAgreement : DataBase, IEquatable<DataAdditionalAgreement>
    {
        #region Свойства
        /// <summary>
        /// Номер
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// ДАта утверждения
        /// </summary>
        public DateTime? Date { get; set; }
        #endregion

        #region Инициализаторы
        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            // Values are read with GetDBValue by column name, not through the row parameter.
            Number = GetDBValue<string>("MKDAGREEMENTSCONTRACT_NUMBER");
            Date = GetDBValue<DateTime?>("MKDAGREEMENTSCONTRACT_DATE");
        }

        internal DataAdditionalAgreement(ProfileDataHelper pdf, DBSetExtension.DBRow row) : base(pdf, row) { }

        internal DataAdditionalAgreement(ProfileDataHelper pdf, AdditionalAgreementInfo info) : base(pdf)
        {
            Number = info.Number;
            Date = info.SignDate;
        }
        #endregion

        #region Функции
        internal AdditionalAgreementNew GetCreateData(AgreementData addedAgreement)
        {
            var obj = new AdditionalAgreementNew();

            obj.SignDate = Date;
            obj.Number = Number;
            // Every created additional agreement is marked as allowing its number to change.
            obj.NumberCanChange = true;
            // LastUpdate and Guid come from the parent agreement, which ties the new record to
            // that agreement.
            obj.LastUpdate = addedAgreement.LastUpdate;
            obj.AgreementGuid = addedAgreement.Guid;
            // This needs obj.Number, which is assigned above, so the file lookup must stay after
            // that assignment.
            obj.AttachmentList = UploadFiles(FileHelper.GetAdditionalAgreement(addedAgreement.Number, obj.Number));

            return obj;
        }
        #endregion

        #region IEquatable Members
        /// <summary>
        /// Only Number and Date are compared, and two null dates count as equal.
        /// </summary>
        public bool Equals(DataAdditionalAgreement other)
        {
            if (Number != other.Number)
                return false;

            if (Date != other.Date)
                return false;

            return true;
        }
        #endregion
    }
}

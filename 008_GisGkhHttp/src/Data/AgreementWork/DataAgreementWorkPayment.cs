/*
 * Represents a work agreement payment row and builds GIS payment requests from it. FillFromRow
 * reads the period and paid sum from the payment row and the agreement number from its parent
 * agreement row, and requires the period and sum. GetCreateData and GetEditData both build a draft
 * payment for the GIS agreement and attach files uploaded from a folder found by the agreement
 * number and period. The edit path continues the existing payment's version and falls back to its
 * current attachments when no files come back.
 */
using GisGkhHttp.Helpers.AgreementWork;
using GisGkhHttp.Model.AgreementWork;
using GisGkhHttp.Model.AgreementWork.Payment;
using GisGkhHttp.Model.FileData;
using FenveVik.Export;
using System;
using System.Linq;

namespace GisGkhHttp.Data.AgreementWork
{
    class DataAgreementWorkPayment : DataBase
    {
        /// <summary>
        /// Номер ДС
        /// </summary>
        public string AgreementNumber { get; set; }

        public DateTime? From { get; set; }

        public DateTime? To { get; set; }

        public double? PaymentSumm { get; set; }

        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            // The payment row stores only the parent id, so the agreement row is looked up for its
            // number.
            DBSetExtension.DBRow dbrow = this.ProfileDataHelper.Set.GetRow("AGREEMENTWORK", "AGREEMENTWORK_ID", row["AGREEMENTWORK_ID", DBSetExtension.DBRowFieldMode.FieldIdRead]);
            AgreementNumber = GetDBValue<string>("AGREEMENTWORK_NUMBER", dbrow);

            From = GetDBValue<DateTime?>("AGREEMENTWORKPAY_FROM");
            To = GetDBValue<DateTime?>("AGREEMENTWORKPAY_TO");
            PaymentSumm = GetDBValue<double?>("AGREEMENTWORKPAY_SUMM");
            // The agreement number is not checked, but period start, period end and sum are, which
            // lets the request builders read From.Value and To.Value without their own checks once
            // FillFromRow has passed.
            if (!From.HasValue)
                throw new Exception("Не заполнено обязательное поле \"Начало периода\"");
            if (!To.HasValue)
                throw new Exception("Не заполнено обязательное поле \"Конец периода\"");
            if (!PaymentSumm.HasValue)
                throw new Exception("Не заполнено обязательное поле \"Оплачено за период\"");
        }

        public DataAgreementWorkPayment(ProfileDataHelper dataHelper, DBSetExtension.DBRow row) : base(dataHelper, row)
        {
        }

        /// <summary>
        /// A new payment starts at version 1 with no guid. The file folder is found by the GIS
        /// agreement number and the period, not by the locally read AgreementNumber.
        /// </summary>
        public AWPayment GetCreateData(AgreementWorkItem currentAgreementWork)
        {
            AWPayment payment = new AWPayment
            {
                Actual = true,
                AgreementGuid = currentAgreementWork.Guid,
                VersionInfo = new VersionInfo
                {
                    VersionDateTime = DateTime.Now,
                    LastUpdate = 0,
                    VersionNumber = 1,
                    Guid = null
                },
                Paid = PaymentSumm,
                Period = new Period
                {
                    From = From.Value,
                    To = To.Value
                },
                Status = "DRAFT"
            };
            // Получим файл для загрузки
            FileData[] payArray = UploadFilesShortInfo(ProfileDataHelper.FileHelper.GetAgreementWorkPayment(currentAgreementWork.Number, From.Value, To.Value), true);
            //Сформируем аттачи
            payment.Attachments = AgreementWorkHelper.CreateAttachmentList(payArray.ToList());

            return payment;
        }

        /// <summary>
        /// Version 2 becomes 3 with the version guid kept. LastUpdate is copied at the payment
        /// level, while the one inside VersionInfo is reset to 0 as in creation.
        /// </summary>
        internal AWPayment GetEditData(AgreementWorkItem currentAgreementWork, AWPayment currentPayment)
        {
            AWPayment payment = new AWPayment
            {
                Actual = true,
                AgreementGuid = currentAgreementWork.Guid,
                Guid = currentPayment.Guid,
                Paid = PaymentSumm,
                Period = new Period
                {
                    From = From.Value,
                    To = To.Value
                },
                Status = "DRAFT",
                LastUpdate = currentPayment.LastUpdate,
                VersionInfo = new VersionInfo
                {
                    VersionNumber = currentPayment.VersionInfo.VersionNumber + 1,
                    VersionDateTime = DateTime.Now,
                    Guid = currentPayment.VersionInfo.Guid,
                    LastUpdate = 0
                }
            };
            // Unlike creation, the upload here passes false.
            FileData[] payArray = UploadFilesShortInfo(ProfileDataHelper.FileHelper.GetAgreementWorkPayment(currentAgreementWork.Number, From.Value, To.Value), false);
            // With no files, the existing attachments are sent again, so an edit without new files
            // keeps the current ones instead of returning null as the act edit does.
            if (payArray == null || payArray.Count() == 0)
                payment.Attachments = currentPayment.Attachments;
            else
                payment.Attachments = AgreementWorkHelper.CreateAttachmentList(payArray.ToList());

            // The returned payment always carries the current payment's guid, so it updates that
            // payment.
            return payment;
        }
    }
}

/*
 * Holds one management-fee accrual of an agreement: its type, status, period, amount, work list
 * and cancellation comment. The data comes either from a database row together with its child work
 * rows, or from AgreementPaymentData already on the server. GetCreateData turns it into an
 * AgreementPaymentNew draft. With server data it fills in that record's identity and version, and
 * for protocol-based payments it attaches files found by agreement and period. Equals decides
 * whether local and server payments differ, by type, period, amount string and works.
 */
using GisGkhHttp.Data.Agreement;
using GisGkhHttp.Helpers;
using GisGkhHttp.Model.Common;
using GisGkhHttp.Model.Enums;
using GisGkhHttp.Model.Managment.Agreement;
using GisGkhHttp.Model.Managment.Agreement.Enums;
using GisGkhHttp.Model.Managment.Agreement.Payment;
using FenveVik.Helpers;
using System;
using System.Linq;

namespace GisGkhHttp.Data
{
    /// <summary>
    /// Класс для работы с договором данными с бд
    /// </summary>
    class DataAgreementPayment : DataBase, IEquatable<DataAgreementPayment>
    {
        #region Свойства
        /// <summary>
        /// Гуид
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        /// Статус
        /// </summary>
        public ManagementStatus Status { get; set; }

        /// <summary>
        /// Тип начисления
        /// </summary>
        public ManagementPaymentType Type { get; set; }

        /// <summary>
        /// Период
        /// </summary>
        public Period Period { get; set; }

        /// <summary>
        /// Сумма начислений по управлению МКД за период
        /// </summary>
        public string ManagementPayment { get; set; }

        /// <summary>
        /// Перечень работ, оказанных или выполненных в полном объеме в соответствии с перечнем работ и услуг за указанный период
        /// </summary>
        public ManagementWorkPaymentInfo[] ManagementWorkPaymentInfo { get; set; }

        /// <summary>
        /// Коментарии для аннулирования
        /// </summary>
        public string CancellationReasonComment { get; set; }
        #endregion

        #region Инициализаторы
        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            // Status and type are stored as text and converted to enums by value name.
            Type = GetDBValue<string>("MKDMANAGEFIRMPAY_TYPE").ToEnumValue<ManagementPaymentType>();
            Status = GetDBValue<string>("MKDMANAGEFIRMPAY_STATUS").ToEnumValue<ManagementStatus>();
            Period = new Period()
            {
                From = GetDBValue<DateTime>("MKDMANAGEFIRMPAY_PERIODFROM"),
                To = GetDBValue<DateTime>("MKDMANAGEFIRMPAY_PERIODTO")
            };
            // The amount is kept as a string with a dot separator, so under a comma culture 1234,5
            // becomes "1234.5"; Equals compares these strings directly.
            ManagementPayment = GetDBValue<Double>("MKDMANAGEFIRMPAY_PAYMENT").ToString().Replace(",", ".");
            CancellationReasonComment = GetDBValue<string>("MKDMANAGEFIRMPAY_ANNULREASON");
            // Child work rows are fetched by this payment's id, and each is turned into a
            // ManagementWorkPaymentInfo through DataAgreementPaymentWork.
            var workArr = ProfileDataHelper.Client.Set.GetRows("MKDMANAGEFIRMPAYWORK",
                "MKDMANAGEFIRMPAY_ID", GetDBValue<int>("MKDMANAGEFIRMPAY_ID"))
                 .Select(p => new DataAgreementPaymentWork(ProfileDataHelper, p).GetCreateData()).ToArray();
            // With no works the list is left null rather than empty; Equals treats a null list
            // as empty.
            if (workArr.Count() == 0)
            {
                ManagementWorkPaymentInfo = null;
                return;
            }
            ManagementWorkPaymentInfo = workArr;
        }

        public DataAgreementPayment(ProfileDataHelper pdf, DBSetExtension.DBRow row) : base(pdf, row) { }

        /// <summary>
        /// Copies only these fields from server data, so Guid and CancellationReasonComment stay
        /// unset on this path.
        /// </summary>
        public DataAgreementPayment(ProfileDataHelper pdf, AgreementPaymentData obj) : base(pdf)
        {
            Type = obj.Type;
            Status = obj.Status;
            Period = obj.Period;
            ManagementPayment = obj.ManagementPayment;
            ManagementWorkPaymentInfo = obj.ManagementWorkPaymentInfo;
        }
        #endregion

        #region Функции
        internal AgreementPaymentNew GetCreateData(DataAgreement agreement, AgreementPaymentData agreementPayment = null)
        {
            // Every payment is sent as a DRAFT with an empty VersionInfo. The agreement type is
            // mapped by its text onto the payment-agreement enum, so the names of the two enums
            // must match.
            var obj = new AgreementPaymentNew()
            {
                AgreementRootGuid = agreement.Guid,
                AgreementType = agreement.AgreementType.GetText().ToEnumValue<ManagementPaymentAgreementType>(),
                ManagementPayment = ManagementPayment,
                ManagementWorkPaymentInfo = ManagementWorkPaymentInfo,
                VersionInfo = new VersionInfo()
                {
                    Guid = null,
                    LastUpdate = null,
                    VersionDateTime = null,
                    VersionNumber = null
                },
                Type = Type,
                Status = ManagementStatus.DRAFT,
                Period = Period
            };

            // Without server data the payment is new and has no Guid. With server data its Guid,
            // LastUpdate, VersionInfo and the other server fields replace the defaults, so the
            // existing record is updated.
            if (agreementPayment == null)
                obj.Guid = null;
            else
            {
                obj.Guid = agreementPayment.Guid;
                obj.LastUpdate = agreementPayment.LastUpdate;
                obj.OrganizationRootGuid = Service.GetUser().OrgRootGuid;
                obj.AgreementDate = agreementPayment.AgreementDate;
                obj.PaymentInfoOfOwnersAssociationMembers = agreementPayment.PaymentInfoOfOwnersAssociationMembers;

                // Protocol lists start empty; a protocol-based payment replaces
                // ManagementProtocols below.
                obj.ManagementProtocols = new FileDetails[0];
                obj.OwnersAssociationMembersProtocols = new object[0];
                obj.SelfOwnersProtocols = new object[0];

                obj.Actual = agreementPayment.Actual;
                obj.VersionInfo = agreementPayment.VersionInfo;
            }

            // The type is compared by its enum name, so only BY_PROTOCOL payments upload protocol
            // files.
            if (obj.Type.ToString() == "BY_PROTOCOL")
            {
                var period = Period.GetPeriod();
                // Files are found by agreement number when that number is unique and by agreement
                // Guid otherwise, together with the formatted period.
                var agreementNumber = agreement.IsNumberUnic ? agreement.Number : agreement.Guid;
                obj.ManagementProtocols = UploadFiles(FileHelper.GetAgreementPayment(agreementNumber, period));
            }

            return obj;
        }
        #endregion

        #region IEquatable Members
        public bool Equals(DataAgreementPayment other)
        {
            // Same reference is equal at once; otherwise status and cancellation comment play no
            // part in the comparison.
            if (this == other)
                return true;

            if (Type != other.Type)
                return false;

            if (Period.From != other.Period.From)
                return false;

            if (Period.To != other.Period.To)
                return false;

            if (ManagementPayment != other.ManagementPayment)
                return false;

            var thisWorks = ManagementWorkPaymentInfo ?? new ManagementWorkPaymentInfo[0];
            var otherWorks = other.ManagementWorkPaymentInfo ?? new ManagementWorkPaymentInfo[0];

            // Works are matched by code, and the amounts of matching codes are compared; a
            // code missing from the other side makes the payments differ.
            foreach (var thisManagementWorkPaymentInfo in thisWorks)
            {
                if (!otherWorks.Any(p => p.Work.Code == thisManagementWorkPaymentInfo.Work.Code))
                    return false;
                foreach (var managementWorkPaymentInfo in otherWorks.Where(p => p.Work.Code == thisManagementWorkPaymentInfo.Work.Code))
                {
                    // Each work on the other side with the same code must have the same amount,
                    // for example code A at 100 against code A at 120 gives false.
                    if (thisManagementWorkPaymentInfo.PaymentAmount != managementWorkPaymentInfo.PaymentAmount)
                        return false;
                    if (thisManagementWorkPaymentInfo.Work.Code != managementWorkPaymentInfo.Work.Code)
                        return false;
                }
            }

            // The counts are checked after the loop, so a work list with extra entries is caught
            // as well.
            if (thisWorks.Count() != otherWorks.Count())
                return false;

            return true;
        }
        #endregion
    }
}

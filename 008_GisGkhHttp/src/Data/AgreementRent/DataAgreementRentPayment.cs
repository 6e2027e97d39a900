/*
 * Holds one rent agreement payment, filled either from a local database row through FillFromRow or
 * from a GIS payment record plus its agreement, and turns it back into GIS request objects.
 * FillFromRow and GetCreateData reject missing required fields by throwing an exception that names
 * the field, so an incomplete row fails before any request is built. Equals compares only the
 * agreement and money fields, which lets a local row be matched against a GIS record. VersionGuid
 * is set only by the GIS constructor here, so GetAchiveData works only on objects built that way
 * or given a guid afterwards.
 */
using GisGkhHttp.Model.AgreementRent;
using GisGkhHttp.Model.AgreementRent.AdditionalClasses.Enums;
using System;
using FenveVik.Helpers;
using GisGkhHttp.Model.AgreementRent.AdditionalClasses;

namespace GisGkhHttp.Data.AgreementRent
{
    /// <summary>
    /// GridAgreementRent
    /// </summary>
    public class DataAgreementRentPayment : DataBase, IEquatable<DataAgreementRentPayment>
    {
        /// <summary>
        /// Создает класс на основе данных из бд
        /// </summary>
        /// <param name="datahelper"></param>
        /// <param name="row"></param>
        internal DataAgreementRentPayment(ProfileDataHelper datahelper, DBSetExtension.DBRow row) : base(datahelper, row)
        {
        }

        /// <summary>
        /// Создает класс на основе данных из гис
        /// </summary>
        /// <param name="datahelper"></param>
        /// <param name="gisData"></param>
        /// <param name="agreementRent"></param>
        public DataAgreementRentPayment(ProfileDataHelper datahelper, RentAgreementPaymentDTO gisData, Model.AgreementRent.AgreementRent agreementRent) : base(datahelper)
        {
            // The GIS version guid kept here is what GetAchiveData later sends; the database path
            // never fills it.
            VersionGuid = gisData.VersionInfoDTO.Guid;

            // Number and sign date come from the parent agreement, not the payment record, so
            // GIS-built objects carry the same key fields that Equals compares against
            // database-built ones.
            AgreementRentNumber = agreementRent.Number;
            AgreementRentSignDate = agreementRent.SignDate;
            // The status enum is kept as text, the same string form FillFromRow reads from the
            // status column.
            Status = gisData.RentAgreementPaymentStatus.GetText();
            PeriodFrom = gisData.DatePeriod.From;
            PeriodTo = gisData.DatePeriod.To;
            Bill = gisData.Bill;
            Paid = gisData.Paid;
            Debt = gisData.Debt;
        }

        /// <summary>
        /// Version guid of the payment in GIS; GetAchiveData throws when it is empty.
        /// </summary>
        public string VersionGuid { get; set; }
        
        /// <summary>
        /// Договор найма
        /// </summary>
        public string AgreementRentNumber { get; set; }
        /// <summary>
        /// Дата ДОИ
        /// </summary>
        public DateTime? AgreementRentSignDate { get; set; }
        /// <summary>
        /// Статус
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// Period start; together with PeriodTo it forms the DatePeriod sent to GIS.
        /// </summary>
        public DateTime? PeriodFrom { get; set; }
        /// <summary>
        /// Период-дата окончания
        /// </summary>
        public DateTime? PeriodTo { get; set; }
        /// <summary>
        /// Начислено
        /// </summary>
        public double? Bill { get; set; }
        /// <summary>
        /// Оплачено
        /// </summary>
        public double? Paid { get; set; }
        /// <summary>
        /// Задолженность (-) ИЛИ переплата (+)
        /// </summary>
        public double? Debt { get; set; }
        /// <summary>
        /// Причина аннулирования
        /// </summary>
        public string AchiveReason { get; set; }
        

        #region Additional

        /// <summary>
        /// AGREEMENTRENT_ADDRESS
        /// </summary>
        public string AgreementRentAddress { get; set; }

        /// <summary>
        /// AGREEMENTRENT_FIAS
        /// </summary>
        public string AgreementRentFias { get; set; }

        #endregion

        /// <summary>
        /// Получает данные из строки базы
        /// </summary>
        /// <param name="row"></param>
        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            // Every column is read before any check. Address, FIAS and the cancellation reason
            // have no check below, so they may stay empty.
            AgreementRentAddress = GetDBValue<string>("AGREEMENTRENT_ADDRESS");
            AgreementRentFias = GetDBValue<string>("AGREEMENTRENT_FIAS");
            AgreementRentNumber = GetDBValue<string>("AGREEMENTRENT_NUMBER");
            AgreementRentSignDate = GetDBValue<DateTime?  >("AGREEMENTRENT_DATE");
            Status = GetDBValue<string>("AGREEMENTRENTPAY_STATUS");
            PeriodFrom = GetDBValue<DateTime?  >("AGREEMENTRENTPAY_PERIODFROM");
            PeriodTo = GetDBValue<DateTime?  >("AGREEMENTRENTPAY_PERIODTO");
            Bill = GetDBValue<double?  >("AGREEMENTRENTPAY_BILL");
            Paid = GetDBValue<double?  >("AGREEMENTRENTPAY_PAID");
            Debt = GetDBValue<double?  >("AGREEMENTRENTPAY_DEBT");
            AchiveReason = GetDBValue<string>("AGREEMENTRENTPAY_ACHIVEREASON");
            
            //Проверим не заполнено ли
            if (string.IsNullOrEmpty(AgreementRentNumber))
                throw new Exception("Не заполнено обязательное поле \" Номер ДОИ\"");
            // Checks run in field order and throw on the first gap, so a row missing both the sign
            // date and the period start reports only the sign date.
            if (!AgreementRentSignDate.HasValue)
                throw new Exception("Не заполнено обязательное поле \"Дата ДОИ\"");
            if (string.IsNullOrEmpty(Status))
                throw new Exception("Не заполнено обязательное поле \"Требуемый статус\"");
            if (!PeriodFrom.HasValue)
                throw new Exception("Не заполнено обязательное поле \"Период - Дата начала\"");
            if (!PeriodTo.HasValue)
                throw new Exception("Не заполнено обязательное поле \"Период - Дата окончания\"");
            if (!Bill.HasValue)
                throw new Exception("Не заполнено обязательное поле \"Начислено\"");
            if (!Paid.HasValue)
                throw new Exception("Не заполнено обязательное поле \"Оплачено\"");
            if (!Debt.HasValue)
                throw new Exception("Не заполнено обязательное поле \"Задолженность (-) ИЛИ переплата (+)\"");
        }

        /// <summary>
        /// Сравнение классов
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(DataAgreementRentPayment other)
        {
            // Status, VersionGuid, the cancellation reason and the address fields are ignored.
            // Nullable values compare lifted: two nulls are equal, while a null and a value are
            // not. Amounts compare exactly, so 100.0 and 100.00001 count as different.
            if (this.AgreementRentNumber != other.AgreementRentNumber)
                return false;

            if (this.AgreementRentSignDate != other.AgreementRentSignDate)
                return false;

            if (this.PeriodFrom != other.PeriodFrom)
                return false;

            if (this.PeriodTo != other.PeriodTo)
                return false;

            if (this.Bill != other.Bill)
                return false;

            if (this.Paid != other.Paid)
                return false;

            if (this.Debt != other.Debt)
                return false;

            // Reached only when all seven compared fields match.
            return true;
        }

        /// <summary>
        /// Получить дату период в бд гис жкх
        /// </summary>
        /// <returns></returns>
        public DatePeriod GetDatePeriod()
        {
            // Repeats the period checks because the properties are settable after construction.
            // The start is checked first, so if both dates are missing only the start is reported.
            DatePeriod d = new DatePeriod();
            if (this.PeriodFrom.HasValue)
                d.From = this.PeriodFrom;
            else
                throw new Exception("Не заполнено обязательное поле \"Период - Дата начала\"");

            if (this.PeriodTo.HasValue)
                d.To = this.PeriodTo;
            else
                throw new Exception("Не заполнено обязательное поле \"Период - Дата окончания\"");
            return d;
        }

        public AgreementRentPaymentAchive GetAchiveData()
        {
            AgreementRentPaymentAchive result = new AgreementRentPaymentAchive();

            // The guid is checked before the reason, so an object lacking both reports the guid.
            if (string.IsNullOrEmpty(this.VersionGuid))
            {
                throw new Exception("Не заполнено обязательное поле \"VersionGuid\"");
            }

            result.Guid = this.VersionGuid;
            if (string.IsNullOrEmpty(this.AchiveReason))
                throw new Exception("Не заполнено обязательно поле - \"Причина аннулирования\"");

            result.Reason = this.AchiveReason;
            return result;
        }

        /// <summary>
        /// Builds a new payment for the GIS agreement with the given guid. The status sent is
        /// always PROJECT whatever the Status property holds, and no version guid is sent. Fields
        /// are copied in the order period start, period end, billed, paid, debt, and the first
        /// missing one throws.
        /// </summary>
        public RentAgreementPaymentDTO GetCreateData(string rentAgreementGuid)
        {
            RentAgreementPaymentDTO paymentDto = new RentAgreementPaymentDTO();
            paymentDto.RentAgrGuid = rentAgreementGuid;
            paymentDto.RentAgreementPaymentStatus = RentAgreementPaymentStatus.PROJECT;
            paymentDto.DatePeriod = new DatePeriod();
            if (this.PeriodFrom.HasValue)
                paymentDto.DatePeriod.From = this.PeriodFrom;
            else
                throw new Exception("Не заполнено обязательное поле \"Период - Дата начала\"");

            if (this.PeriodTo.HasValue)
                paymentDto.DatePeriod.To = this.PeriodTo;
            else
                throw new Exception("Не заполнено обязательное поле \"Период - Дата окончания\"");

            if (this.Bill.HasValue)
                paymentDto.Bill = this.Bill;
            else
                throw new Exception("Не заполнено обязательное поле \"Начислено\"");

            if (this.Paid.HasValue)
                paymentDto.Paid = this.Paid;
            else
                throw new Exception("Не заполнено обязательное поле \"Оплачено\"");

            if (this.Debt.HasValue)
                paymentDto.Debt = this.Debt;
            else
                throw new Exception("Не заполнено обязательное поле \"Задолженность (-) ИЛИ переплата (+)\"");

            // All five values are set on the returned object.
            return paymentDto;

        }
    }
}

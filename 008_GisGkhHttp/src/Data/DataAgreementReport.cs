/*
 * Holds an agreement's periodic report: status, period, income and expense as dot-separated
 * strings, and a cancellation comment. The data comes from a database row or from
 * AgreementReportData on the server. GetCreateData builds an AgreementReportNew draft, reusing the
 * server record's identity and version when one is given. It always attaches report files found by
 * agreement and period. Equals decides whether a local report differs from the server one, using
 * period bounds and the two amount strings.
 */
using GisGkhHttp.Helpers;
using GisGkhHttp.Model.Common;
using GisGkhHttp.Model.Enums;
using GisGkhHttp.Model.Managment.Agreement;
using GisGkhHttp.Model.Managment.Agreement.Report;
using FenveVik.Helpers;
using System;

namespace GisGkhHttp.Data
{
    /// <summary>
    /// Класс для работы с договором данными с бд
    /// </summary>
    public class DataAgreementReport : DataBase, IEquatable<DataAgreementReport>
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
        /// Период, за который размещен отчет
        /// </summary>
        public Period Period { get; set; }

        /// <summary>
        /// Остаток средств (на начало периода)
        /// </summary>
        public string Income { get; set; }

        /// <summary>
        /// Внесенная плата
        /// </summary>
        public string Expense { get; set; }

        /// <summary>
        /// Коментарии для аннулирования
        /// </summary>
        public string CancellationReasonComment { get; set; }
        #endregion

        #region Инициализаторы
        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            Status = GetDBValue<string>("AGREEMENTREPORT_STATUS").ToEnumValue<ManagementStatus>();
            Period = new Period()
            {
                From = GetDBValue<DateTime>("AGREEMENTREPORT_PERIODFROM"),
                To = GetDBValue<DateTime>("AGREEMENTREPORT_PERIODTO")
            };
            // Like the payment amount, both sums become strings with a dot separator, for example
            // 10,5 becomes "10.5".
            Income = GetDBValue<Double>("AGREEMENTREPORT_INCOME").ToString().Replace(",", ".");
            Expense = GetDBValue<Double>("AGREEMENTREPORT_EXPENSE").ToString().Replace(",", ".");
            CancellationReasonComment = GetDBValue<string>("AGREEMENTREPORT_ANNULREASON");
        }

        public DataAgreementReport(ProfileDataHelper pdf, DBSetExtension.DBRow row) : base(pdf, row) { }

        /// <summary>
        /// Copies period, status and both sums from server data; Guid and CancellationReasonComment
        /// stay unset.
        /// </summary>
        public DataAgreementReport(ProfileDataHelper pdf, AgreementReportData obj) : base(pdf)
        {
            Period = obj.Period;
            Status = obj.Status;
            Income = obj.Income.ToString();
            Expense = obj.Expense.ToString();
        }
        #endregion

        #region Функции
        internal AgreementReportNew GetCreateData(DataAgreement agreement, AgreementReportData agreementReport = null)
        {
            // A new report is a DRAFT with an empty VersionInfo and no statements.
            var obj = new AgreementReportNew()
            {
                AgreementGuid = agreement.Guid,
                VersionInfo = new VersionInfo()
                {
                    Guid = null,
                    LastUpdate = null,
                    VersionDateTime = null,
                    VersionNumber = null
                },
                Status = ManagementStatus.DRAFT,
                Period = Period,
                Income = Income,
                Expense = Expense,
                Statements = new object[0]
            };

            // Given server data, its Guid, VersionInfo, Actual and LastUpdate are reused so the
            // existing report is updated rather than created.
            if (agreementReport == null)
                obj.Guid = null;
            else
            {
                obj.Guid = agreementReport.Guid;
                obj.VersionInfo = agreementReport.VersionInfo;
                obj.Actual = agreementReport.Actual;
                obj.LastUpdate = agreementReport.LastUpdate;
            }
            // Unlike payments, reports upload files for every report, found by agreement number
            // when unique and by Guid otherwise.
            var period = obj.Period.GetPeriod();
            var agreementNumber = agreement.IsNumberUnic ? agreement.Number : agreement.Guid;
            obj.Reports = UploadFiles(FileHelper.GetAgreementReport(agreementNumber, period));
            return obj;
        }
        #endregion

        #region IEquatable Members
        /// <summary>
        /// Status and cancellation comment are not compared. The sums are compared as strings, so
        /// "10.5" and "10.50" differ.
        /// </summary>
        public bool Equals(DataAgreementReport other)
        {
            if (this == other)
                return true;

            if (Period.From != other.Period.From)
                return false;

            if (Period.To != other.Period.To)
                return false;

            if (Income != other.Income)
                return false;

            if (Expense != other.Expense)
                return false;

            return true;
        }
        #endregion
    }
}

using GisGkhHttp.Model.Payment.Enums;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Document
{
    /// <summary>
    /// Задолженность за предыдущие периоды
    /// </summary>
    public class Debt
    {
        public int? PeriodMonth { get; set; }
        public int? PeriodYear { get; set; }
        public string ServiceType { get; set; }
        public string ServiceName { get; set; }
        /// <summary>
        /// ОГРН УО
        /// </summary>
        public string Ogrn { get; set; }
        /// <summary>
        /// Сумма задолженности
        /// </summary>
        public string Total { get; set; }
    }

    /// <summary>
    /// Начисление по услугам на ОДН 
    /// и на переданные счетчиком показания потребленных коммунальных ресурсов в жилом или нежилом помещении, а также начисление по услугам на общедомовые нужды
    /// </summary>
    public class MunicipalService : Service
    {
        public string ServiceName { get; set; }
        public int? PeriodMonth { get; set; }
        public int? PeriodYear { get; set; }

        #region individualConsumption
        public PaymentDocumentServiceAmountType? IndividualConsumptionType { get; set; }
        public double? IndividualConsumption { get; set; }
        public PaymentDocumentServiceAmountType? HouseOverallNeedsType { get; set; }
        public double? HouseOverallNeeds { get; set; }
        public double? Tariff { get; set; }
        public double? IndividualConsumptionPayment { get; set; }
        public double? HouseOverallNeedsTotalPayment { get; set; }
        #endregion individualConsumption        

        public double? Charged { get; set; }
        public double? Adjustment { get; set; }
        public double? Grant { get; set; }
        public double? IndividualConsumptionTotal { get; set; }
        public double? HouseOverallNeedsTotal { get; set; }
        public string CalculationProcedure { get; set; }
        public string RecalculationReason { get; set; }
        public double? PaymentPeriodPiecemealPaymentSum { get; set; }
        public double? PastPaymentPeriodPiecemealPaymentSum { get; set; }
        /// <summary>
        /// PiecemealPaymentPercentRub is decimal and PiecemealPaymentPercent is double, unlike the
        /// other amounts, which are nullable doubles.
        /// </summary>
        public decimal PiecemealPaymentPercentRub { get; set; }
        public double PiecemealPaymentPercent { get; set; }
        public double? PiecemealPaymentSum { get; set; }
        public double? IndividualConsumptionNorm { get; set; }
        public double? HouseOverallNeedsNorm { get; set; }
        public double? IndividualConsumptionCurrentValue { get; set; }
        public double? HouseOverallNeedsCurrentValue { get; set; }
        public double? HouseTotalIndividualConsumption { get; set; }
        public double? HouseTotalHouseOverallNeeds { get; set; }
    }

    /// <summary>
    /// Пени, неустойки, штрафы
    /// </summary>
    public class PenaltiesService : Service
    {
        public string ChargeType { get; set; }
        public string ChargeCause { get; set; }
    }

    /// <summary>
    /// Unlike the other services this uses non-nullable decimal amounts and does not derive from
    /// Service, so CalculateTotal cannot sum it.
    /// </summary>
    public class HousingService
    {
        public decimal Tariff { get; set; }
        public decimal Charged { get; set; }
        public decimal RecalculationSum { get; set; }
        public decimal Grant { get; set; }
        public decimal Total { get; set; }
        /// <summary>
        /// ОГРН УО
        /// </summary>
        public string Ogrn { get; set; }
    }

    /// <summary>
    /// CalculateTotal sums Total over items of this base type, so MunicipalService and
    /// PenaltiesService both feed totals through it.
    /// </summary>
    public class Service
    {
        public double? Total { get; set; }
    }

    public class DocumentImportDTO
    {
        public string AccountNumber { get; set; }

        /// <summary>
        /// Тип документа (ЛС с договором, ЛС с АЖД и т.д)
        /// </summary>
        public Model.Accounts.Enums.AccountType AccountType { get; set; }

        /// <summary>
        /// Идентификатор л/с с договором у УО
        /// </summary>
        public string AccountServiceId { get; set; }

        public Model.Enums.TypePaymentDoc? PayType { get; set; }

        /// <summary>
        /// Идентификатор платежного документа
        /// </summary>
        public string PaymentDocumentId { get; set; }

        public string DocumentNumber { get; set; }

        public int Month { get; set; }

        public int Year { get; set; }

        public string ReciverBik { get; set; }

        public string RevicerAccount { get; set; }


        public double? TotalSquare { get; set; }

        public double? ResidentialSquare { get; set; }

        public double? HeatedSqaure { get; set; }

        public int? LivingCount { get; set; }

        /// <summary>
        /// Задолженность за предыдущие периоды
        /// </summary>
        public Debt[] Debts { get; set; }

        /// <summary>
        /// Сумма задолжности  за предыдущие периоды
        /// </summary>
        public double? PreviousPeriodDebts { get; set; }

        /// <summary>
        /// Сумма ранее сохраненного аванса на начало расчетного периода
        /// </summary>
        public double? BeginningPeriodAdvance { get; set; }

        public MunicipalService[] MunicipalServices { get; set; }

        public HousingService HousingServices { get; set; }

        public PenaltiesService[] PenaltiesServices { get; set; }

        /// <summary>
        /// Сумма, уплаченная сверх начисленного, размер аванса  
        /// </summary>
        public double? AlreadyPayed { get; set; }

        /// <summary>
        /// Сумма подлежащая уплате за расчетный период с учетном ранее сохраненного аванса
        /// </summary>
        public decimal TotalWithDebtAndAdvance;

        /// <summary>
        /// Начислено за расчетный период
        /// </summary>
        public decimal PaymentDocumentTotal;

        /// <summary>
        /// Сумма всех начислений
        /// </summary>
        public decimal AccountServicesTotal;
        
        /// <summary>
        /// Сумма всех пени
        /// </summary>
        public decimal PenaltiesAndCourtExpensesTotal;

        /// <summary>
        /// Зачислено за расчетный период (в том числе ранее сохраненный аванс)
        /// </summary>
        public double? PeriodPaymentsRegistration { get; set; }

        /// <summary>
        /// Дата посленего платежа
        /// </summary>
        public double? LastPaymentDate { get; set; }

        /// <summary>
        /// Долг, включаемый в платежный документ 
        /// </summary>
        public GisGkhHttp.Model.Enums.PpaAllowedDebtType DebtUnderPaymentDocument { get; set; }

        /// <summary>
        /// Подсчет начислений за расчетный период
        /// </summary>
        /// <returns>Сумма начисленного за период</returns>
        public decimal? CalculateDocument()
        {
            // AccountServicesTotal is recomputed before the EXCLUDE check, so it is always
            // refreshed even when the method returns null.
            CalculateTotal(ref AccountServicesTotal, MunicipalServices);

            // With EXCLUDE the method returns null and leaves PaymentDocumentTotal and
            // TotalWithDebtAndAdvance at whatever earlier values they held.
            if (DebtUnderPaymentDocument == GisGkhHttp.Model.Enums.PpaAllowedDebtType.EXCLUDE)
            {
                return null;
            }

            // Penalties are summed only for CurrentPayment documents; otherwise
            // PenaltiesAndCourtExpensesTotal keeps its previous value but is not added below.
            if (PayType == Enums.TypePaymentDoc.CurrentPayment)
            {
                CalculateTotal(ref PenaltiesAndCourtExpensesTotal, PenaltiesServices);
            }

            // Order matters: the debt and advance step reads PaymentDocumentTotal, so it must run
            // after this call.
            CalculatePaymentDocumentTotal();
            CalculateTotalWithDebtAndAdvance();

            return TotalWithDebtAndAdvance;
        }

        /// <summary>
        /// Подсчет начислений у конкретной начислений услуги
        /// </summary>
        /// <param name="Total">Общее сумма начислений</param>
        /// <param name="Services">Список услуг</param>
        private void CalculateTotal(ref decimal Total, object[] Services)
        {
            // The total is reset first, so a null or empty service list yields zero rather than a
            // stale sum.
            Total = default;

            if (Services == null || Services.Length == 0)
                return;

            foreach (var item in Services)
            {
                // Items that are not Service are skipped silently, as are services with a null
                // Total.
                if (item is Service service)
                {
                    if (service.Total != null)
                    {
                        // Each double is converted to decimal; a NaN or infinite Total makes this
                        // cast throw OverflowException.
                        Total += (decimal)service.Total;
                    }
                }
            }
        }

        /// <summary>
        /// Подсчет начислений
        /// </summary>
        private void CalculatePaymentDocumentTotal()
        {
            PaymentDocumentTotal = default;

            // A missing HousingServices object counts as zero.
            decimal housingServicesTotal = IfNullThenDefault(HousingServices?.Total);

            // Example: municipal services 1200.50 plus housing 800.00 gives 2000.50 before
            // penalties.
            PaymentDocumentTotal = AccountServicesTotal + housingServicesTotal;

            if (PayType == Enums.TypePaymentDoc.CurrentPayment)
            {
                PaymentDocumentTotal += PenaltiesAndCourtExpensesTotal;
            }
        }

        private void CalculateTotalWithDebtAndAdvance()
        {
            TotalWithDebtAndAdvance = default;

            decimal unpaidVolume = IfNullThenDefault(PreviousPeriodDebts);
            decimal advance = IfNullThenDefault(BeginningPeriodAdvance);

            // Debt is added and advance subtracted. Example: 2000.50 + 300.00 debt - 150.00
            // advance = 2150.50. The result can be negative when the advance exceeds the rest.
            TotalWithDebtAndAdvance = PaymentDocumentTotal + unpaidVolume - advance;
        }

        /// <summary>
        /// Accepts only null, decimal or double (boxed nullables unbox to their value); any other
        /// boxed type throws InvalidCastException.
        /// </summary>
        private decimal IfNullThenDefault(object value)
        {
            decimal @default = default;
            if (value != null)
            {
                @default = value is decimal ? (decimal)value : (decimal)(double)value;
            }

            return @default;
        }
    }
}

/*
 * Reads one PAYMENTDOCSERVICES row describing a charged service on a payment document and converts
 * it into a Model.Document.MunicipalService. FillFromRow maps each column to a property, parsing
 * the two consumption-type columns into PaymentDocumentServiceAmountType when they hold text.
 * GetCreateData then copies the properties across, returning null for a row without a service
 * name, which DataDocument filters out of its service list. Most values pass through with their
 * nulls kept; only the two piecemeal percent fields are forced to a value.
 */
using GisGkhHttp.Model.Payment.Enums;
using FenveVik.Helpers;

namespace GisGkhHttp.Data.Document
{
	internal class DataDocumentMunicipalService : DataBase
	{
		public string ServiceName { get; set; }
		public int? PeriodMonth { get; set; }
		public int? PeriodYear { get; set; }
		/// <summary>
		/// The individual and house-wide amount types are each null when their column is empty.
		/// </summary>
		public PaymentDocumentServiceAmountType? IndividualConsumptionType { get; set; }
		public double? IndividualConsumption { get; set; }
		public PaymentDocumentServiceAmountType? HouseOverallNeedsType { get; set; }
		public double? HouseOverallNeeds { get; set; }
		/// <summary>
		/// Tariff comes from PAYMENTDOC_RATE, Charged from PAYMENTDOC_ACCOUNTTOTAL, Adjustment from
		/// PAYMENTDOC_RECALCULATION and Grant from PAYMENTDOC_DISCOUNT, so the property names do
		/// not follow the column names.
		/// </summary>
		public double? Tariff { get; set; }
		public double? IndividualConsumptionPayment { get; set; }
		public double? HouseOverallNeedsTotalPayment { get; set; }
		public double? Charged { get; set; }
		public double? Adjustment { get; set; }
		public double? Grant { get; set; }
		public double? Total { get; set; }
		public double? IndividualConsumptionTotal { get; set; }
		public double? HouseOverallNeedsTotal { get; set; }
		public string CalculationProcedure { get; set; }
		public string RecalculationReason { get; set; }
		public double? PaymentPeriodPiecemealPaymentSum { get; set; }
		public double? PastPaymentPeriodPiecemealPaymentSum { get; set; }
		/// <summary>
		/// GetCreateData replaces only these two values, PiecemealPaymentPercentRub and
		/// PiecemealPaymentPercent, with 0 when they are missing.
		/// </summary>
		public double? PiecemealPaymentPercentRub { get; set; }
		public double? PiecemealPaymentPercent { get; set; }
		public double? PiecemealPaymentSum { get; set; }
		public double? IndividualConsumptionNorm { get; set; }
		public double? HouseOverallNeedsNorm { get; set; }
		public double? IndividualConsumptionCurrentValue { get; set; }
		public double? HouseOverallNeedsCurrentValue { get; set; }
		public double? HouseTotalIndividualConsumption { get; set; }
		public double? HouseTotalHouseOverallNeeds { get; set; }

		public DataDocumentMunicipalService(ProfileDataHelper pdh, DBSetExtension.DBRow row) : base(pdh, row)
		{
		}

		public override void FillFromRow(DBSetExtension.DBRow row)
		{
			ServiceName = GetDBValue<string>("PAYMENTDOC_SERVICENAME");
			// These use the same column names that the document header uses for its period.
			PeriodMonth = GetDBValue<int?>("PAYMENTDOC_MONTH");
			PeriodYear = GetDBValue<int?>("PAYMENTDOC_YEAR");

			// An empty or null type string leaves the type null instead of being parsed; the
			// house-wide type below gets the same check.
			if (!string.IsNullOrEmpty(GetDBValue<string>("PAYMENTDOC_INDCONSTYPE")))
			{
				IndividualConsumptionType = GetDBValue<string>("PAYMENTDOC_INDCONSTYPE").ToEnumValue<PaymentDocumentServiceAmountType>();
			}
			else
			{
				IndividualConsumptionType = null;
			}

			IndividualConsumption = GetDBValue<double?>("PAYMENTDOC_INDSUMMVOL");
			if (!string.IsNullOrEmpty(GetDBValue<string>("PAYMENTDOC_MUNCONSTYPE")))
			{
				HouseOverallNeedsType = GetDBValue<string>("PAYMENTDOC_MUNCONSTYPE").ToEnumValue<PaymentDocumentServiceAmountType>();
			}
			else
			{
				HouseOverallNeedsType = null;
			}

			HouseOverallNeeds = GetDBValue<double?>("PAYMENTDOC_MUNSUMMVOL");
			Tariff = GetDBValue<double?>("PAYMENTDOC_RATE");
			IndividualConsumptionPayment = GetDBValue<double?>("PAYMENTDOC_BOARDSIZEIND");
			HouseOverallNeedsTotalPayment = GetDBValue<double?>("PAYMENTDOC_BOARDSIZEGEN");
			// Charged, Total and the individual and house totals are each read from their own
			// column, and nothing here recomputes one from another.
			Charged = GetDBValue<double?>("PAYMENTDOC_ACCOUNTTOTAL");
			Adjustment = GetDBValue<double?>("PAYMENTDOC_RECALCULATION");
			Grant = GetDBValue<double?>("PAYMENTDOC_DISCOUNT");
			Total = GetDBValue<double?>("PAYMENTDOC_TOTALPAY");
			IndividualConsumptionTotal = GetDBValue<double?>("PAYMENTDOC_INDPAYSUM");
			HouseOverallNeedsTotal = GetDBValue<double?>("PAYMENTDOC_COMPAYSUM");
			CalculationProcedure = GetDBValue<string>("PAYMENTDOC_CALCEXPLANATION");
			RecalculationReason = GetDBValue<string>("PAYMENTDOC_RECALBASE");
			PaymentPeriodPiecemealPaymentSum = GetDBValue<double?>("PAYMENTDOC_PICPAYSUM");
			PastPaymentPeriodPiecemealPaymentSum = GetDBValue<double?>("PAYMENTDOC_PASTPICPAY");
			PiecemealPaymentPercentRub = GetDBValue<double?>("PAYMENTDOC_PERPICRUB");
			PiecemealPaymentPercent = GetDBValue<double?>("PAYMENTDOC_PERPIC");
			PiecemealPaymentSum = GetDBValue<double?>("PAYMENTDOC_SUMMINST");
			IndividualConsumptionNorm = GetDBValue<double?>("PAYMENTDOC_INDNORM");
			HouseOverallNeedsNorm = GetDBValue<double?>("PAYMENTDOC_MUNNORM");
			IndividualConsumptionCurrentValue = GetDBValue<double?>("PAYMENTDOC_INDCURVALUE");
			HouseOverallNeedsCurrentValue = GetDBValue<double?>("PAYMENTDOC_MUNCURVALUE");
			HouseTotalIndividualConsumption = GetDBValue<double?>("PAYMENTDOC_TOTALSERVIND");
			HouseTotalHouseOverallNeeds = GetDBValue<double?>("PAYMENTDOC_TOTALSERVGEN");
		}

		/// <summary>
		/// Builds the service only when ServiceName has text; otherwise it returns null before any
		/// other field is looked at.
		/// </summary>
		public Model.Document.MunicipalService GetCreateData()
		{
			Model.Document.MunicipalService municipalService = new Model.Document.MunicipalService();

			if (string.IsNullOrEmpty(ServiceName))
			{
				return null;
			}

			municipalService.ServiceName = ServiceName;
			// Period parts are set only when present, so a missing month or year leaves the
			// model's default.
			if (PeriodMonth != null)
			{
				municipalService.PeriodMonth = PeriodMonth.Value;
			}
			if (PeriodYear != null)
			{
				municipalService.PeriodYear = PeriodYear.Value;
			}

			municipalService.IndividualConsumptionType = IndividualConsumptionType;
			municipalService.IndividualConsumption = IndividualConsumption;
			municipalService.HouseOverallNeedsType = HouseOverallNeedsType;
			municipalService.HouseOverallNeeds = HouseOverallNeeds;
			municipalService.Tariff = Tariff;
			municipalService.IndividualConsumptionPayment = IndividualConsumptionPayment;
			municipalService.HouseOverallNeedsTotalPayment = HouseOverallNeedsTotalPayment;
			municipalService.Charged = Charged;
			municipalService.Adjustment = Adjustment;
			municipalService.Grant = Grant;
			municipalService.Total = Total;
			municipalService.IndividualConsumptionTotal = IndividualConsumptionTotal;
			municipalService.HouseOverallNeedsTotal = HouseOverallNeedsTotal;
			municipalService.CalculationProcedure = CalculationProcedure;
			municipalService.RecalculationReason = RecalculationReason;
			municipalService.PaymentPeriodPiecemealPaymentSum = PaymentPeriodPiecemealPaymentSum;
			municipalService.PastPaymentPeriodPiecemealPaymentSum = PastPaymentPeriodPiecemealPaymentSum;
			// The roubles value is cast from double to decimal; for example, 12.5 becomes 12.5m
			// and null becomes 0.
			if (PiecemealPaymentPercentRub != null)
			{
				municipalService.PiecemealPaymentPercentRub = (decimal)PiecemealPaymentPercentRub.Value;
			}
			else
			{
				municipalService.PiecemealPaymentPercentRub = 0;
			}
			// The percent stays a double, but null is replaced by 0, unlike the fields copied
			// above and below, which keep their nulls.
			if (PiecemealPaymentPercent != null)
			{
				municipalService.PiecemealPaymentPercent = PiecemealPaymentPercent.Value;
			}
			else
			{
				municipalService.PiecemealPaymentPercent = 0;
			}
			municipalService.PiecemealPaymentSum = PiecemealPaymentSum;
			municipalService.IndividualConsumptionNorm = IndividualConsumptionNorm;
			municipalService.HouseOverallNeedsNorm = HouseOverallNeedsNorm;
			municipalService.IndividualConsumptionCurrentValue = IndividualConsumptionCurrentValue;
			municipalService.HouseOverallNeedsCurrentValue = HouseOverallNeedsCurrentValue;
			municipalService.HouseTotalIndividualConsumption = HouseTotalIndividualConsumption;
			municipalService.HouseTotalHouseOverallNeeds = HouseTotalHouseOverallNeeds;

			return municipalService;
		}
	}
}

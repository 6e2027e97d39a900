/*
 * Reads one PAYMENTCAP row (contribution, period total, recalculations, discount, total pay and
 * organisation id) and converts it into the single HousingService that DataDocument attaches to a
 * payment document.
 */
using GisGkhHttp.Model.Document;

namespace GisGkhHttp.Data.Document
{
	internal class DataDocumentHousingService : DataBase
	{
		public double? Tariff
		{
			get; set;
		}
		public double? Charged
		{
			get; set;
		}
		public double? RecalculationSum
		{
			get; set;
		}
		public double? Grant
		{
			get; set;
		}
		public double? Total
		{
			get; set;
		}
		public string Ogrn
		{
			get; set;
		}

		public DataDocumentHousingService(ProfileDataHelper pdh, DBSetExtension.DBRow row) : base(pdh, row)
		{
		}

		public override void FillFromRow(DBSetExtension.DBRow row)
		{
			Tariff = GetDBValue<double?>("PAYMENTCAP_CONTRIBUTION");
			Charged = GetDBValue<double?>("PAYMENTCAP_PERIODTOTAL");
			RecalculationSum = GetDBValue<double?>("PAYMENTCAP_RECALCULATIONS");
			Grant = GetDBValue<double?>("PAYMENTCAP_DISCOUNT");
			Total = GetDBValue<double?>("PAYMENTCAP_TOTALPAY");
			Ogrn = GetDBValue<string>("PAYMENTCAP_ORGID");
		}

		/// <summary>
		/// Each missing amount becomes 0 before the cast to decimal, so the result never carries
		/// null amounts; for example, Grant null gives 0m and Total 1520.75 gives 1520.75m. Ogrn is
		/// copied as is.
		/// </summary>
		public HousingService GetCreateData()
		{
			return new HousingService()
			{
				Tariff = (decimal)(Tariff ?? 0),
				Charged = (decimal)(Charged ?? 0),
				RecalculationSum = (decimal)(RecalculationSum ?? 0),
				Grant = (decimal)(Grant ?? 0),
				Total = (decimal)(Total ?? 0),
				Ogrn = Ogrn
			};
		}
	}
}

/*
 * Holds one PAYMENTDOCDEBT row (period, service type and name, Ogrn and total, each read as
 * stored) and turns it into a Model.Document.Debt for DataDocument's debt list.
 */
using GisGkhHttp.Model.Document;

namespace GisGkhHttp.Data.Document
{
	internal class DataDocumentDebts : DataBase
	{
		public int? PeriodMonth { get; set; }
		public int? PeriodYear { get; set; }

		public string ServiceType { get; set; }
		public string ServiceName { get; set; }
		public string Ogrn { get; set; }
		public string Total { get; set; }

		public DataDocumentDebts(ProfileDataHelper pdh, DBSetExtension.DBRow row) : base(pdh, row)
		{
		}

		public override void FillFromRow(DBSetExtension.DBRow row)
		{
			PeriodMonth = GetDBValue<int?>("PAYMENTDOCDEBT_MONTH");
			PeriodYear = GetDBValue<int?>("PAYMENTDOCDEBT_YEAR");
			ServiceType = GetDBValue<string>("PAYMENTDOCDEBT_TYPE");
			ServiceName = GetDBValue<string>("PAYMENTDOCDEBT_SERVICE");
			Ogrn = GetDBValue<string>("PAYMENTDOCDEBT_ORGN");
			Total = GetDBValue<string>("PAYMENTDOCDEBT_TOTALPAY");
		}

		/// <summary>
		/// The period is set only when present, so a missing month or year leaves the Debt's own
		/// default; Total stays a string and is copied without conversion.
		/// </summary>
		public Model.Document.Debt GetCreateData()
		{
			Model.Document.Debt debt = new Debt();
			if (PeriodMonth != null)
			{
				debt.PeriodMonth = PeriodMonth;
			}
			if (PeriodYear != null)
			{
				debt.PeriodYear = PeriodYear;
			}
			debt.ServiceType = ServiceType;
			debt.ServiceName = ServiceName;
			debt.Ogrn = Ogrn;
			debt.Total = Total;
			return debt;
		}
	}
}

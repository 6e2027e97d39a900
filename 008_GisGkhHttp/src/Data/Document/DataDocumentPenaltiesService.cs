/*
 * Reads one PAYMENTPENALTY row (type, reason and sum) and turns it into a PenaltiesService for
 * DataDocument's penalty list.
 */
using GisGkhHttp.Model.Document;

namespace GisGkhHttp.Data.Document
{
	internal class DataDocumentPenaltiesService : DataBase
	{
		public string ChargeType { get; set; }
		public string ChargeCause { get; set; }
		public double? Total { get; set; }

		public DataDocumentPenaltiesService(ProfileDataHelper pdh, DBSetExtension.DBRow row) : base(pdh, row)
		{

		}

		public override void FillFromRow(DBSetExtension.DBRow row)
		{
			ChargeType = GetDBValue<string>("PAYMENTPENALTY_TYPE");
			ChargeCause = GetDBValue<string>("PAYMENTPENALTY_REASON");
			Total = GetDBValue<double?>("PAYMENTPENALTY_SUM");
		}

		/// <summary>
		/// All three values are copied unchanged, so a null sum stays null here, unlike the
		/// housing-service amounts.
		/// </summary>
		public PenaltiesService GetCreateData()
		{
			return new PenaltiesService()
			{
				ChargeType = ChargeType,
				ChargeCause = ChargeCause,
				Total = Total
			};
		}
	}
}

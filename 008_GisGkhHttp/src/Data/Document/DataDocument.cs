/*
 * Turns one payment-document database row, plus its child rows, into objects for import or
 * creation. FillFromRow reads the header columns through GetDBValue. It then uses the document
 * number to fetch rows from the PAYMENTDOCSERVICES, PAYMENTCAP, PAYMENTPENALTY and PAYMENTDOCDEBT
 * sets, converting each with the matching DataDocument helper's GetCreateData. GetImportDTO copies
 * the gathered values into a DocumentImportDTO. GetCreateData builds a Model.Documents.Document
 * for a given account, resolving the payment receiver through the payment-bills service. Both read
 * only the properties, so they see whatever FillFromRow last stored.
 */
using GisGkhHttp.Model.Enums;
using FenveVik.Helpers;
using System;
using System.Linq;
using GisGkhHttp.Data.Document;
using GisGkhHttp.Model.Accounts.Enums;
using GisGkhHttp.Model.Document;
using GisGkhHttp.Model.Documents;
using GisGkhHttp.Model.Search;

namespace GisGkhHttp.Data.Document
{
	public class DataDocument : DataBase
	{
		public string AccountNumber { get; set; }
		public string AccountServiceId { get; set; }
		public TypePaymentDoc? PayType { get; set; }
		public AccountType? AccountType { get; set; }
		public string PaymentDocumentId { get; set; }
		public string DocumentNumber { get; set; }
		public int? Month { get; set; }
		public int? Year { get; set; }
		public string ReciverBik { get; set; }
		public string RevicerAccount { get; set; }
		public double? TotalSquare { get; set; }
		public double? ResidentialSquare { get; set; }
		public double? HeatedSqaure { get; set; }
		public int? LivingCount { get; set; }
		public double? PreviousPeriodDebts { get; set; }
		public double? BeginningPeriodAdvance { get; set; }
		public double? AlreadyPayed { get; set; }
		public double? PeriodPaymentsRegistration { get; set; }
		public double? LastPaymentDate { get; set; }

		public Model.Document.MunicipalService[] MunicipalServices { get; set; }
		public Model.Document.HousingService HousingServices { get; set; }
		public PenaltiesService[] PenaltiesServices { get; set; }
		public Debt[] Debts { get; set; }

		public DataDocument(ProfileDataHelper pdh, DBSetExtension.DBRow row) : base(pdh, row)
		{
		}

		public override void FillFromRow(DBSetExtension.DBRow row)
		{
			AccountNumber = GetDBValue<string>("ACCOUNTDATA_NUMBER");
			AccountServiceId = GetDBValue<string>("ACCOUNTDATA_SERVICESID");
			// An empty or missing type string leaves AccountType null instead of being parsed, and
			// GetImportDTO later rejects a document with no account type.
			if (!string.IsNullOrEmpty(GetDBValue<string>("ACCOUNTDATA_TYPE")))
			{
				AccountType = GetDBValue<string>("ACCOUNTDATA_TYPE").ToEnumValue<AccountType>();
			}
			else
			{
				AccountType = null;
			}
			// The payment type follows the same rule, but GetImportDTO passes a null PayType
			// through instead of rejecting the document.
			if (!string.IsNullOrEmpty(GetDBValue<string>("PAYMENTDOC_PAYTYPE")))
			{
				PayType = GetDBValue<string>("PAYMENTDOC_PAYTYPE").ToEnumValue<TypePaymentDoc>();
			}
			else
			{
				PayType = null;
			}
			PaymentDocumentId = GetDBValue<string>("PAYMENTDOC_DOCUMENTID");
			// DocumentNumber must be read before the child lookups below, because each of them
			// filters its set by PAYMENTDOC_NUMBER equal to this value.
			DocumentNumber = GetDBValue<string>("PAYMENTDOC_NUMBER");
			Month = GetDBValue<int?>("PAYMENTDOC_MONTH");
			Year = GetDBValue<int?>("PAYMENTDOC_YEAR");
			ReciverBik = GetDBValue<string>("PAYMENTRECEIVER_BIK");
			RevicerAccount = GetDBValue<string>("PAYMENTRECEIVER_ACCOUNT");
			TotalSquare = GetDBValue<double?>("PAYMENTDOC_TOTALSQUARE");
			ResidentialSquare = GetDBValue<double?>("PAYMENTDOC_RESIDENTALSQUARE");
			HeatedSqaure = GetDBValue<double?>("PAYMENTDOC_HEATEDSQUARE");
			LivingCount = GetDBValue<int?>("PAYMENTDOC_LIVINGCOUNT");
			PreviousPeriodDebts = GetDBValue<double?>("PAYMENTDOC_DEBTPREVIOUSPERIOD");
			BeginningPeriodAdvance = GetDBValue<double?>("PAYMENTDOC_ADVANCE");
			AlreadyPayed = GetDBValue<double?>("PAYMENTDOC_ALREADYPAYED");
			PeriodPaymentsRegistration = GetDBValue<double?>("PAYMENTDOC_PERIODPAYREG");
			LastPaymentDate = GetDBValue<double?>("PAYMENTDOC_LASTPAYDATE");

			// Rows whose helper returns null, meaning those with an empty service name, are
			// dropped here, so the array holds only named services.
			Model.Document.MunicipalService[] municipalServices = ProfileDataHelper.Client.Set.GetRows("PAYMENTDOCSERVICES", "PAYMENTDOC_NUMBER",
				DocumentNumber)
				.Select(p => new DataDocumentMunicipalService(ProfileDataHelper, p).GetCreateData()).Where(p => p != null)
				.ToArray();

			// An empty result is stored as null rather than as an empty array; the penalty and
			// debt lists below follow the same rule.
			if (municipalServices.Count() == 0)
			{
				MunicipalServices = null;
			}
			else
			{
				MunicipalServices = municipalServices;
			}

			// SingleOrDefault gives null when no PAYMENTCAP row matches and throws if more than
			// one does, so at most one housing-service row per document number is expected.
			HousingServices =
				ProfileDataHelper.Client.Set.GetRows("PAYMENTCAP", "PAYMENTDOC_NUMBER", DocumentNumber)
					.Select(p => new DataDocumentHousingService(ProfileDataHelper, p).GetCreateData())
					.SingleOrDefault();

			PenaltiesService[] penaltiesService =
				ProfileDataHelper.Client.Set.GetRows("PAYMENTPENALTY", "PAYMENTDOC_NUMBER", DocumentNumber)
					.Select(p => new DataDocumentPenaltiesService(ProfileDataHelper, p).GetCreateData())
					.ToArray();

			if (penaltiesService.Count() == 0)
			{
				PenaltiesServices = null;
			}
			else
			{
				PenaltiesServices = penaltiesService;
			}
			Debt[] debts =
				ProfileDataHelper.Client.Set.GetRows("PAYMENTDOCDEBT", "PAYMENTDOC_NUMBER", DocumentNumber)
					.Select(p => new DataDocumentDebts(ProfileDataHelper, p).GetCreateData())
					.ToArray();
			if (debts.Count() == 0)
			{
				Debts = null;
			}
			else
			{
				Debts = debts;
			}
		}

		/// <summary>
		/// Returns null as soon as any required value is missing: account number, document number,
		/// account type, month or year. For example, a row with Month 3 but no Year yields null.
		/// Optional values, including the child lists, are copied as they stand, nulls included.
		/// </summary>
		public DocumentImportDTO GetImportDTO(PpaAllowedDebtType ppaAllowedDebtType)
		{
			DocumentImportDTO documentImportDto = new DocumentImportDTO();
			if (string.IsNullOrEmpty(AccountNumber))
			{
				return null;
			}

			documentImportDto.AccountNumber = AccountNumber;

			if (string.IsNullOrEmpty(DocumentNumber))
			{
				return null;
			}

			documentImportDto.DocumentNumber = DocumentNumber;

			if (AccountType == null)
			{
				return null;
			}

			documentImportDto.AccountType = AccountType.Value;

			if (Month == null)
			{
				return null;
			}

			documentImportDto.Month = Month.Value;

			if (Year == null)
			{
				return null;
			}

			documentImportDto.Year = Year.Value;

			documentImportDto.PayType = PayType;
			documentImportDto.ReciverBik = ReciverBik;
			documentImportDto.RevicerAccount = RevicerAccount;
			documentImportDto.TotalSquare = TotalSquare;
			documentImportDto.ResidentialSquare = ResidentialSquare;
			documentImportDto.HeatedSqaure = HeatedSqaure;
			documentImportDto.LivingCount = LivingCount;
			documentImportDto.PreviousPeriodDebts = PreviousPeriodDebts;
			documentImportDto.BeginningPeriodAdvance = BeginningPeriodAdvance;
			documentImportDto.AlreadyPayed = AlreadyPayed;
			documentImportDto.PeriodPaymentsRegistration = PeriodPaymentsRegistration;
			documentImportDto.LastPaymentDate = LastPaymentDate;
			documentImportDto.MunicipalServices = MunicipalServices;
			documentImportDto.HousingServices = HousingServices;
			documentImportDto.PenaltiesServices = PenaltiesServices;
			documentImportDto.Debts = Debts;

			return documentImportDto;
		}

		internal Model.Documents.Document GetCreateData(Model.Accounts.AccountData account)
		{
			Model.Documents.Document doc = new Model.Documents.Document();
			doc.AccountGuid = account.Guid;
			doc.PeriodMonth = Month;
			doc.PeriodYear = Year;

			PaymentBillsRequest request = new PaymentBillsRequest()
			{
				OrganizationGuid = Client.CurrentUser.OrgGuid
			};

			// Only the items returned by this one call, made with arguments 1 and 100, are
			// searched for the receiver; a matching account outside that result is not found.
			var paymentBillsResponse = Service.GetPaymentBills(request, 1, 100);
			// Both BIK and operating account number must match exactly; more than one match makes
			// SingleOrDefault throw, and no match leads to the exception below.
			PaymentAccount paymentAccount = paymentBillsResponse.Items.Where(p => p.Bik == ReciverBik && p.OperatingAccountNumber == RevicerAccount).SingleOrDefault();
			if (paymentAccount == null)
			{
				throw new Exception("Не найден получатель платежа по следующим реквизитам: БИК - " + ReciverBik + ", Расчетный счет - " + RevicerAccount + ".");
			}
			// The same payment-account Guid is used for both Guid and RootGuid.
			doc.Receiver = new GisGkhHttp.Model.Payment.PaymentServices.Receiver()
			{
				Guid = paymentAccount.Guid,
				RootGuid = paymentAccount.Guid
			};

			// Row values win over account values; for example, TotalSquare null here and 54.3 on
			// the account gives doc.TotalSquare 54.3. The three checks below apply the same
			// fallback.
			if (TotalSquare != null)
			{
				doc.TotalSquare = TotalSquare;
			}
			else
			{
				doc.TotalSquare = account.TotalSquare;
			}

			if (ResidentialSquare != null)
			{
				doc.ResidentialSquare = ResidentialSquare;
			}
			else
			{
				doc.ResidentialSquare = account.ResidentialSquare;
			}
			if (HeatedSqaure != null)
			{
				doc.HeatedSquare = HeatedSqaure;
			}
			else
			{
				doc.HeatedSquare = account.HeatedSquare;
			}
			if (LivingCount != null)
			{
				doc.LivingCount = LivingCount;
			}
			else
			{
				doc.LivingCount = account.LivingCount;
			}

			return doc;
		}
	}
}

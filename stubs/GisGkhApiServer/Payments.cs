// Stand-in for the GIS GKH SOAP API, its bills service: the payment documents (exportPaymentDocumentData) and the
// notifications of order execution, i.e. the payments made on them (exportNotificationsOfOrderExecution), of this
// stand-in's accounts. Each account has a document for every month from its creation to the current one, numbered
// <account>-<yyyyMM>, with a charge for each housing service of registry 50 (its rate times the account's total
// square); a document of a past month is paid in full on the 10th of the next month, split by service. An unknown
// house, account or document, or a month without documents, gets the service's ErrorMessage.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Bills = GisGkhApi.BillsService;
using HMS = GisGkhApi.HouseManagementService;

namespace GisGkhApiServer
{
	public static partial class Program
	{
		// The organisation's bank account the documents name, and the rates (per m2) of the housing services.
		const string bankBik = "044525225", operatingAccount = "40702810400000012345";
		static readonly Dictionary<string, decimal> housingRates = new Dictionary<string, decimal>
		{
			{ "Содержание жилого помещения", 30.50m },
			{ "Текущий ремонт жилого помещения", 5.20m }
		};

		/// <summary>The request's choice items by element name (Year, Month, FIASHouseGuid, AccountNumber, PaymentDocumentNumber).</summary>
		static Dictionary<string, string> Named(object[] items, Array names)
		{
			return items.Select((v, i) => new { Name = names.GetValue(i).ToString(), Value = Convert.ToString(v, CultureInfo.InvariantCulture) }).ToDictionary(p => p.Name, p => p.Value);
		}

		static Bills.ErrorMessageType NoBills(string what)
		{
			return new Bills.ErrorMessageType { ErrorCode = "INT002012", Description = "Нет объектов для экспорта: " + what };
		}

		/// <summary>
		/// The document of an account for a month, or null if the account had none then (before its creation or
		/// after the current month).
		/// </summary>
		static Bills.exportPaymentDocumentResultTypePaymentDocument AccountPaymentDocument(HMS.exportAccountResultType account, int month, int year)
		{
			var period = new DateTime(year, month, 1);
			if (period < new DateTime(account.CreationDate.Year, account.CreationDate.Month, 1) || period > DateTime.Today) return null;
			var services = nsi["50"].Skip(1).Select((name, i) => new Bills.PDServiceChargeTypeHousingService
			{
				// The service as exportNsiItem gives registry 50.
				ServiceType = new Bills.nsiRef { Code = (i + 1).ToString(), GUID = new Guid(50, (short)i, 0, new byte[8]).ToString(), Name = name },
				Rate = housingRates[name], TotalPayable = Math.Round(housingRates[name] * account.TotalSquare, 2),
				AccountingPeriodTotal = Math.Round(housingRates[name] * account.TotalSquare, 2),
				Consumption = new Bills.PDServiceChargeTypeHousingServiceConsumption { Volume = new Bills.PDServiceChargeTypeHousingServiceConsumptionVolume { Value = account.TotalSquare } }
			}).ToList();
			return new Bills.exportPaymentDocumentResultTypePaymentDocument
			{
				PaymentDocumentNumber = account.AccountNumber + "-" + period.ToString("yyyyMM"), PaymentDocumentID = "90" + account.AccountNumber + period.ToString("yyyyMM"),
				PaymentInformation = new Bills.PaymentInformationExportType { BankBIK = bankBik, operatingAccountNumber = operatingAccount },
				Item = true, ItemElementName = Bills.ItemChoiceType.Expose,
				Items = services.Select(s => (object)new Bills.PaymentDocumentTypeChargeInfo { Item = s }).ToArray()
			};
		}

		/// <summary>The account of a house by its number, or null.</summary>
		static HMS.exportAccountResultType AccountOf(string fias, string number)
		{
			List<HMS.exportAccountResultType> list;
			return accounts.TryGetValue(fias ?? "", out list) ? list.FirstOrDefault(a => a.AccountNumber == number) : null;
		}

		static object ExportAccountPaymentDocuments(XmlElement element)
		{
			var request = Read<Bills.exportPaymentDocumentRequest>(element);
			var named = Named(request.Items, request.ItemsElementName);
			string fias, number, documentNumber;
			named.TryGetValue("FIASHouseGuid", out fias);
			named.TryGetValue("AccountNumber", out number);
			named.TryGetValue("PaymentDocumentNumber", out documentNumber);
			Log("exportPaymentDocumentData", "Year=" + named["Year"], "Month=" + named["Month"], "FIASHouseGuid=" + fias, number != null ? "AccountNumber=" + number : "PaymentDocumentNumber=" + documentNumber);
			if (!houses.ContainsKey(fias ?? "")) return new Bills.exportPaymentDocumentResult { Items = new object[] { NoBills("дом " + fias) } };
			// A document number names its account: <account>-<yyyyMM>.
			var account = AccountOf(fias, number ?? documentNumber?.Split('-')[0]);
			var document = account == null ? null : AccountPaymentDocument(account, int.Parse(named["Month"]), int.Parse(named["Year"]));
			if (document == null || (documentNumber != null && document.PaymentDocumentNumber != documentNumber))
				return new Bills.exportPaymentDocumentResult { Items = new object[] { NoBills("платежные документы " + (number ?? documentNumber) + " за " + named["Month"] + "." + named["Year"]) } };
			return new Bills.exportPaymentDocumentResult { Items = new object[] { new Bills.exportPaymentDocumentResultType { Item = document } } };
		}

		static object ExportPaymentNotifications(XmlElement element)
		{
			var request = Read<Bills.exportNotificationsOfOrderExecutionRequest>(element).SupplierIDs;
			var named = Named(request.Items, request.ItemsElementName);
			string fias, documentNumber;
			named.TryGetValue("FIASHouseGuid", out fias);
			named.TryGetValue("PaymentDocumentNumber", out documentNumber);
			Log("exportNotificationsOfOrderExecution", "Year=" + named["Year"], "Month=" + named["Month"], "FIASHouseGuid=" + fias, "PaymentDocumentNumber=" + documentNumber);
			int month = int.Parse(named["Month"]), year = int.Parse(named["Year"]);
			var account = AccountOf(fias, documentNumber?.Split('-')[0]);
			var document = account == null ? null : AccountPaymentDocument(account, month, year);
			// Only a document of a past month is paid.
			var paid = new DateTime(year, month, 1).AddMonths(1).AddDays(9);
			if (document == null || document.PaymentDocumentNumber != documentNumber || paid > DateTime.Today)
				return new Bills.exportNotificationsOfOrderExecutionResult { Items = new object[] { NoBills("извещения о принятии к исполнению распоряжений по документу " + documentNumber) } };
			// Amounts in kopecks: the whole document, then each service's part.
			var charges = document.Items.Cast<Bills.PaymentDocumentTypeChargeInfo>().Select(c => (Bills.ServicePDType)c.Item).ToList();
			return new Bills.exportNotificationsOfOrderExecutionResult
			{
				Items = new object[] { new Bills.exportNotificationsOfOrderExecutionResultType { NotificationOfOrderExecutionWithStatus = new[] { new Bills.exportNotificationsOfOrderExecutionResultTypeNotificationOfOrderExecutionWithStatus
				{
					OrderInfo = new Bills.NotificationOfOrderExecutionTypeOrderInfo { Amount = charges.Sum(c => c.TotalPayable) * 100, OrderDate = paid, Month = month, Year = (short)year, PaymentDocumentNumber = documentNumber },
					AcknowledgmentRequestsList = charges.Select(c => new Bills.AcknowledgmentRequestInfoType
					{
						Item = new Bills.AcknowledgmentRequestInfoTypePaymentDocumentAck { Amount = c.TotalPayable * 100, Item = c.ServiceType.GUID, ItemElementName = Bills.ItemChoiceType3.HSType, PaymentDocumentID = document.PaymentDocumentID }
					}).ToArray()
				} } } }
			};
		}
	}
}

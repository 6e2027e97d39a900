// Stand-in for the GIS GKH SOAP API, its bills and payment services: the payment documents that the export
// "ГИС ЖКХ (АПИ)" places (importPaymentDocumentData, with the charter's services edited first by importCharterData
// EditCharter) and the notifications of order execution with their acknowledgments
// (importSupplierNotificationsOfOrderExecution, answered through getState, then importAcknowledgment). What is
// sent is kept per house and account and given back by exportPaymentDocumentData and
// exportNotificationsOfOrderExecution; each item is answered with a GUID, an unknown account, house, payment
// document or notification gets the service's ErrorMessage. Each request is printed on one line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using HMS = GisGkhApi.HouseManagementService;
using Bills = GisGkhApi.BillsService;
using Payment = GisGkhApi.PaymentServiceAsync;

namespace GisGkhApiServer
{
	public static partial class Program
	{
		class PaymentDocument
		{
			public string Fias, AccountNumber;
			public int Month;
			public short Year;
			public Bills.exportPaymentDocumentResultTypePaymentDocument Document;
		}

		// Charters as placed or last edited, by house GUID: their files and the owners' meeting protocol.
		static readonly Dictionary<string, HMS.CharterType> charterDocuments = new Dictionary<string, HMS.CharterType>();
		static readonly List<PaymentDocument> paymentDocuments = new List<PaymentDocument>();
		// Notifications of order execution by their GUID, each with the payment document it pays.
		static readonly Dictionary<string, KeyValuePair<PaymentDocument, Bills.exportNotificationsOfOrderExecutionResultTypeNotificationOfOrderExecutionWithStatus>> notifications
			= new Dictionary<string, KeyValuePair<PaymentDocument, Bills.exportNotificationsOfOrderExecutionResultTypeNotificationOfOrderExecutionWithStatus>>();

		static string Invariant(decimal value)
		{
			return value.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>The charter block (PlacingCharter or EditCharter) of an importCharterData request.</summary>
		static HMS.CharterType Charter(XmlElement block)
		{
			if (block.LocalName != "PlacingCharter") return ReadAs<HMS.importCharterRequestEditCharter>(block);
			var placing = ReadAs<HMS.importCharterRequestPlacingCharter>(block);
			return new HMS.CharterType { AttachmentCharter = placing.AttachmentCharter, Date = placing.Date, MeetingProtocol = placing.MeetingProtocol };
		}

		/// <summary>The house's charter as placed or last edited (its files and protocol, given back by exportCAChData).</summary>
		static HMS.CharterType HeldCharter(string fias)
		{
			HMS.CharterType held;
			return charterDocuments.TryGetValue(fias, out held) ? held : new HMS.CharterType();
		}

		static HMS.CharterExportTypeMeetingProtocol HeldProtocol(string fias)
		{
			var protocol = HeldCharter(fias).MeetingProtocol;
			return protocol == null ? null : new HMS.CharterExportTypeMeetingProtocol { Items = protocol.Items };
		}

		/// <summary>importCharterData EditCharter: the charter of the house it names gets the files and services sent.</summary>
		static object EditCharter(XmlElement element)
		{
			var block = element.GetElementsByTagName("EditCharter", element.NamespaceURI).OfType<XmlElement>().FirstOrDefault();
			if (block == null) throw new NotSupportedException("importCharterData without PlacingCharter or EditCharter");
			var edit = (HMS.importCharterRequestEditCharter)Charter(block);
			var result = new List<object>();
			foreach (var item in (edit.ContractObject ?? new HMS.importCharterRequestEditCharterContractObject[0]).Select(o => o.Item).OfType<HMS.importCharterRequestEditCharterContractObjectEdit>())
			{
				string guid;
				Log("importCharterData(EditCharter)", "FIASHouseGuid=" + item.FIASHouseGuid, "AttachmentCharter=" + (edit.AttachmentCharter ?? new HMS.AttachmentType[0]).Length,
					"HouseService=" + (item.HouseService ?? new HMS.importCharterRequestEditCharterContractObjectEditHouseService[0]).Length, "AddService=" + (item.AddService ?? new HMS.importCharterRequestEditCharterContractObjectEditAddService[0]).Length);
				if (!charters.TryGetValue(item.FIASHouseGuid ?? "", out guid)) { result.Add(NotFound("устав дома " + item.FIASHouseGuid)); continue; }
				charterDocuments[item.FIASHouseGuid] = edit;
				result.Add(new HMS.ImportResultCommonResult { GUID = guid });
			}
			return new HMS.ImportResult { Items = result.ToArray() };
		}

		/// <summary>importPaymentDocumentData: each document of the period is kept for the house of its account.</summary>
		static object ImportPaymentDocuments(XmlElement element)
		{
			var request = Read<Bills.importPaymentDocumentRequest>(element);
			var items = request.Items ?? new object[0];
			int month = items.OfType<int>().FirstOrDefault();
			short year = items.OfType<short>().FirstOrDefault();
			var information = items.OfType<Bills.importPaymentDocumentRequestPaymentInformation>().ToList();
			var result = new List<object>();
			foreach (var sent in items.OfType<Bills.importPaymentDocumentRequestPaymentDocument>())
			{
				var house = accounts.FirstOrDefault(h => h.Value.Any(a => a.AccountGUID == sent.AccountGuid));
				var account = house.Value?.First(a => a.AccountGUID == sent.AccountGuid);
				var bank = information.FirstOrDefault(i => i.TransportGUID == sent.PaymentInformationKey);
				Log("importPaymentDocumentData", "FIASHouseGuid=" + house.Key, "AccountNumber=" + account?.AccountNumber, "PaymentDocumentNumber=" + sent.PaymentDocumentNumber,
					"Period=" + month + "." + year, (sent.Item ? sent.ItemElementName.ToString() : "Draft"), "BankBIK=" + bank?.BankBIK,
					"Charges=" + string.Join("|", (sent.Items ?? new object[0]).OfType<Bills.PaymentDocumentTypeChargeInfo>().Select(c => c.Item as Bills.ServicePDType)
						.Select(c => c == null ? "?" : c.ServiceType?.Name + ":" + Invariant(c.TotalPayable))));
				if (account == null) { result.Add(new Bills.ErrorMessageType { ErrorCode = "INT002012", Description = "Лицевой счет " + sent.AccountGuid + " не найден" }); continue; }
				var held = paymentDocuments.FirstOrDefault(d => d.Document.PaymentDocumentID == sent.PaymentDocumentID && sent.PaymentDocumentID != null)
					?? paymentDocuments.FirstOrDefault(d => d.Fias == house.Key && d.Month == month && d.Year == year && d.Document.PaymentDocumentNumber == sent.PaymentDocumentNumber);
				if (held == null) paymentDocuments.Add(held = new PaymentDocument { Document = new Bills.exportPaymentDocumentResultTypePaymentDocument { PaymentDocumentID = Guid.NewGuid().ToString("N").Substring(0, 18).ToUpperInvariant() } });
				held.Fias = house.Key; held.AccountNumber = account.AccountNumber; held.Month = month; held.Year = year;
				held.Document.PaymentDocumentNumber = sent.PaymentDocumentNumber;
				held.Document.DebtPreviousPeriods = sent.DebtPreviousPeriods;
				held.Document.AdvanceBllingPeriod = sent.AdvanceBllingPeriod;
				held.Document.totalPiecemealPaymentSum = sent.totalPiecemealPaymentSum;
				held.Document.PaymentInformation = bank == null ? null : new Bills.PaymentInformationExportType { BankBIK = bank.BankBIK, operatingAccountNumber = bank.operatingAccountNumber };
				result.Add(new Bills.ImportResultCommonResult { GUID = held.Document.PaymentDocumentID, TransportGUID = sent.TransportGUID });
			}
			return new Bills.ImportResult { Items = result.ToArray() };
		}

		/// <summary>The documents of an export request's criteria (year, month, house GUID, a document or account number), by their names.</summary>
		static List<PaymentDocument> Documents(object[] items, Array names, out string said)
		{
			var criteria = Named(items ?? new object[0], names ?? new object[0]);
			said = string.Join(" ", criteria.Select(c => c.Key + "=" + c.Value));
			Func<string, string> value = name => { string v; return criteria.TryGetValue(name, out v) ? v : null; };
			return paymentDocuments.Where(d => d.Year.ToString() == value("Year") && d.Month.ToString() == value("Month") && d.Fias == value("FIASHouseGuid")
				&& (value("PaymentDocumentNumber") ?? d.Document.PaymentDocumentNumber) == d.Document.PaymentDocumentNumber && (value("AccountNumber") ?? d.AccountNumber) == d.AccountNumber).ToList();
		}

		static object ExportPaymentDocuments(XmlElement element)
		{
			var request = Read<Bills.exportPaymentDocumentRequest>(element);
			string said;
			var found = Documents(request.Items, request.ItemsElementName, out said);
			// Without placed documents: those of the stand-in's own accounts (Payments.cs).
			if (found.Count == 0) return ExportAccountPaymentDocuments(element);
			Log("exportPaymentDocumentData", said);
			return new Bills.exportPaymentDocumentResult { Items = found.Select(d => (object)new Bills.exportPaymentDocumentResultType { Item = d.Document }).ToArray() };
		}

		static object ExportNotifications(XmlElement element)
		{
			var request = Read<Bills.exportNotificationsOfOrderExecutionRequest>(element).SupplierIDs;
			string said;
			var found = Documents(request.Items, request.ItemsElementName, out said);
			var held = notifications.Values.Where(n => found.Contains(n.Key)).Select(n => n.Value).ToArray();
			// Without notifications sent: the payments on the documents of the stand-in's own accounts (Payments.cs).
			if (held.Length == 0) return ExportPaymentNotifications(element);
			Log("exportNotificationsOfOrderExecution", said);
			return new Bills.exportNotificationsOfOrderExecutionResult { Items = new object[] { new Bills.exportNotificationsOfOrderExecutionResultType { NotificationOfOrderExecutionWithStatus = held } } };
		}

		/// <summary>importSupplierNotificationsOfOrderExecution: each notification of a known payment document is kept; the
		/// answer (a GUID or an error per notification) waits for getState.</summary>
		static object ImportNotifications(XmlElement element)
		{
			var sent = Read<Payment.importSupplierNotificationsOfOrderExecutionRequest>(element).SupplierNotificationOfOrderExecution ?? new Payment.importSupplierNotificationsOfOrderExecutionRequestSupplierNotificationOfOrderExecution[0];
			var result = new List<object>();
			foreach (var notification in sent)
			{
				var id = notification.Item as string;
				Log("importSupplierNotificationsOfOrderExecution(async)", "PaymentDocumentID=" + id, "Amount=" + Invariant(notification.Amount), "OrderDate=" + notification.OrderDate.ToString("yyyy-MM-dd"),
					"OrderPeriod=" + notification.OrderPeriod?.Month + "." + notification.OrderPeriod?.Year);
				var document = paymentDocuments.FirstOrDefault(d => d.Document.PaymentDocumentID == id);
				if (document == null) { result.Add(new Payment.ErrorMessageType { ErrorCode = "INT002012", Description = "Платежный документ " + id + " не найден" }); continue; }
				var guid = Guid.NewGuid().ToString();
				notifications[guid] = new KeyValuePair<PaymentDocument, Bills.exportNotificationsOfOrderExecutionResultTypeNotificationOfOrderExecutionWithStatus>(document,
					new Bills.exportNotificationsOfOrderExecutionResultTypeNotificationOfOrderExecutionWithStatus
					{
						OrderInfo = new Bills.NotificationOfOrderExecutionTypeOrderInfo { Amount = notification.Amount * 100, OrderDate = notification.OrderDate, Month = document.Month, Year = document.Year, PaymentDocumentNumber = document.Document.PaymentDocumentNumber }
					});
				result.Add(new Payment.CommonResultType { GUID = guid, TransportGUID = notification.TransportGUID });
			}
			var ack = Guid.NewGuid().ToString();
			asyncResults[ack] = new Payment.getStateResult { RequestState = 3, Items = result.ToArray() };
			return new Payment.AckRequest { Ack = new Payment.AckRequestAck { MessageGUID = ack, RequestState = 1 } };
		}

		/// <summary>importAcknowledgment: each share of a notification is matched to its service and payment document.</summary>
		static object ImportAcknowledgments(XmlElement element)
		{
			var sent = Read<Bills.importAcknowledgmentRequest>(element).AcknowledgmentRequestInfo ?? new Bills.importAcknowledgmentRequestAcknowledgmentRequestInfo[0];
			var result = new List<object>();
			foreach (var info in sent)
			{
				var guid = (info.Items ?? new string[0]).FirstOrDefault();
				var share = info.Item;
				Log("importAcknowledgment", "NotificationsOfOrderExecutionGUID=" + guid, "PaymentDocumentID=" + share?.PaymentDocumentID, "Service=" + share?.Item, "Amount=" + (share == null ? "" : Invariant(share.Amount)));
				KeyValuePair<PaymentDocument, Bills.exportNotificationsOfOrderExecutionResultTypeNotificationOfOrderExecutionWithStatus> notification;
				if (guid == null || !notifications.TryGetValue(guid, out notification) || notification.Key.Document.PaymentDocumentID != share?.PaymentDocumentID)
				{
					result.Add(new Bills.ErrorMessageType { ErrorCode = "INT002012", Description = "Извещение " + guid + " не найдено" });
					continue;
				}
				result.Add(new Bills.ImportResultCommonResult { GUID = Guid.NewGuid().ToString(), TransportGUID = info.TransportGUID });
			}
			return new Bills.ImportResult { Items = result.ToArray() };
		}
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Threading;
using System.Text;
using XmlRpc;

namespace TalveVex
{
	public class Controller
	{
		
		PGPWorker pGPWorker;
		WebServiceConnection webServiceConnection;

		public Controller(PGPWorker pGPWorker, string uri) 
		{
			this.pGPWorker = pGPWorker;
			webServiceConnection = new WebServiceConnection();
			webServiceConnection.Attempts = 10;
			// Получился URL такого типа  https://DOMEN/PATH/PATH/FINGERPRINT
			webServiceConnection.Url = uri + this.pGPWorker.encryptionKeys.FingerPrint;
		}

		#region Export

		/// <summary>
		/// Экспорт посреднических договоров
		/// </summary>
		/// <param name="agent">Посредник</param>
		public string ExportAgents(int agent)
		{
			var result = SendXmlRpcRequest("export.agents", 
									agent);
			return result.GetString();
		}

		/// <summary>
		/// Экспорт предоставляемых услуг
		/// </summary>
		/// <param name="agent">Посредник</param>
		public string ExportServices(int agent)
		{
			
			var result = SendXmlRpcRequest("export.services", 
									agent);
			return result.GetString();
			
		}

		/// <summary>
		/// Экспорт классов обслуживания
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="servergroup">Класс обслуживания</param>
		public string ExportServgroups(int agent, int? servergroup = null)
		{
			var result = SendXmlRpcRequest("export.servgroups", 
				agent, 
				servergroup);
			return result.GetString();
		}

		/// <summary>
		/// Экспорт данных о посреднике и его дочерних организациях
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="org_id">Организация или филиал</param>
		public string ExportOrgs(int agent, int year, int month, int? org_id = null)
		{
			var result = SendXmlRpcRequest("export.orgs", 
				agent, 
				year, 
				month, 
				org_id);

			return result.GetString();
		}

		/// <summary>
		/// Экспорт лицевых счетов
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		/// <param name="acctype">Тип лицевого счета. 1 - основной, 2 - субспп, 3 - субгрп, 0 - не определен</param>
		public string ExportAccounts(int agent, int year, int month, string[] accounts = null, int? acctype = null)
		{
			var result = SendXmlRpcRequest("export.accounts", 
				agent, 
				year, 
				month, 
				accounts, 
				acctype);

			return result.GetString();
		}

		/// <summary>
		/// Экспорт начислений за расчетный период
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		public string ExportCalculations(int agent, int year, int month, string[] accounts = null)
		{
			var result = SendXmlRpcRequest("export.calculations", 
				agent, 
				year, 
				month, 
				accounts);

			return result.GetString();
		}

		/// <summary>
		/// Экспорт ДЗ/КЗ
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		public string ExportAccresellers(int agent, int year, int month, string[] accounts = null)
		{
			var result = SendXmlRpcRequest("export.accresellers", 
				agent, 
				year, 
				month,
				accounts);

			return result.GetString();
		}

		/// <summary>
		/// Экспорт оплат
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		public string ExportPayments(int agent, int year, int month, string[] accounts = null)
		{
			var result = SendXmlRpcRequest("export.payments", 
				agent, 
				year, 
				month,
				accounts);

			return result.GetString();
		}

		/// <summary>
		/// Экспорт перерасчётов
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		public string ExportRecalcs(int agent, int year, int month, string[] accounts = null)
		{
			var result = SendXmlRpcRequest("export.recalcs", 
				agent, 
				year, 
				month, 
				accounts);

			return result.GetString();
		}

		/// <summary>
		/// Экспорт штрафов
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		public string ExportDbtstorn(int agent, int year, int month, string[] accounts = null)
		{
			var result = SendXmlRpcRequest("export.dbtstorn", 
				agent, 
				year, 
				month,
				accounts);

			return result.GetString();
		}

		/// <summary>
		/// Экспорт возвратов денежных средств
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		public string ExportPaymentstorn(int agent, int year, int month, string[] accounts = null)
		{
			var result = SendXmlRpcRequest("export.paymentstorn", 
				agent, 
				year, 
				month,
				accounts );

			return result.GetString();
		}

		/// <summary>
		/// Экспорт перерасчетов по дополнительным услугам
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		public string ExportPucalcs(int agent, int year, int month, string[] accounts = null)
		{
			var result = SendXmlRpcRequest("export.pucalcs", 
				agent, 
				year, 
				month, 
				accounts );

			return result.GetString();
		}

		/// <summary>
		/// Экспорт тарифов
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		public string ExportTarifs(int agent, int year, int month, string[] accounts = null)
		{
			var result = SendXmlRpcRequest("export.tarifs", 
				agent, 
				year, 
				month, 
				accounts );

			return result.GetString();
		}

		/// <summary>
		/// Экспорт актов
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		public string ExportAkts(int agent, int year, int month, string[] accounts = null)
		{
			var result = SendXmlRpcRequest("export.akts", 
				agent, 
				year, 
				month, 
				accounts );

			return result.GetString();
		}

		/// <summary>
		/// Экспорт корректировок задолженности (Актов КЗ)
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="document_id">Идентификатор корректировки задолженности (Акта КЗ)</param>
		public string ExportDebtCorrectAkts(int agent, int? document_id = null)
		{
			var result = SendXmlRpcRequest("export.debt_correct_akts", agent, document_id);
			return result.GetString();
		}

		/// <summary>
		/// Экспорт привилегированных лиц
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		public string ExportPersons(int agent, int year, int month, string[] accounts = null)
		{
			var result = SendXmlRpcRequest("export.persons", 
				agent, 
				year, 
				month, 
				accounts );

			return result.GetString();
		}

		/// <summary>
		/// Экспорт индивидуальных фиксированных начислений
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		public string ExportIpucplug(int agent, int year, int month, string[] accounts = null)
		{
			var result = SendXmlRpcRequest("export.ipucplug", 
				agent, 
				year, 
				month,
				accounts );

			return result.GetString();
		}

		/// <summary>
		/// Экспорт проверок индивидуальных фиксированных начислений
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		public string ExportIpucpcheck(int agent, int year, int month, string[] accounts = null)
		{
			var result = SendXmlRpcRequest("export.ipucpcheck", 
				agent, 
				year, 
				month, 
				accounts );

			return result.GetString();
		}

		/// <summary>
		/// Экспорт выборки индивидуальных фиксированных начислений
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		public string ExportIpucval(int agent, int year, int month, string[] accounts = null)
		{
			var result = SendXmlRpcRequest("export.ipucval", 
				agent, 
				year, 
				month, 
				accounts);

			return result.GetString();
		}

		/// <summary>
		/// Экспорт коллективных фиксированных начислений
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		public string ExportKpuplug(int agent, int year, int month, string[] accounts = null)
		{
			var result = SendXmlRpcRequest("export.kpucplug", 
				agent, 
				year, 
				month, 
				accounts);

			return result.GetString();
		}

		/// <summary>
		/// Экспорт выборки коллективных фиксированных начислений
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		public string ExportKpucval(int agent, int year, int month, string[] accounts = null)
		{
			var result = SendXmlRpcRequest("export.kpucval", 
				agent, 
				year, 
				month, 
				accounts);

			return result.GetString();
		}

		/// <summary>
		/// Экспорт проверок коллективных фиксированных начислений
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		public string ExportKpucpcheck(int agent, int year, int month, string[] accounts = null)
		{
			var result = SendXmlRpcRequest("export.kpucpcheck", 
				agent, 
				year, 
				month, 
				accounts);

			return result.GetString();
		}

		/// <summary>
		/// Экспорт групповых дополнительных услуг по квартирам
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		public string ExportGpufgrpcplug(int agent, int year, int month, string[] accounts = null)
		{
			var result = SendXmlRpcRequest("export.gpufgrpcplug", 
				agent, 
				year, 
				month, 
				accounts);

			return result.GetString();
		}

		/// <summary>
		/// Экспорт выборки групповых дополнительных услуг по квартирам
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		public string ExportGpufgrpcval(int agent, int year, int month, string[] accounts = null)
		{
			var result = SendXmlRpcRequest("export.gpufgrpcval",
				agent, 
				year, 
				month, 
				accounts);

			return result.GetString();
		}

		/// <summary>
		/// Экспорт проверок групповых дополнительных услуг по квартирам
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		public string ExportGpufgrpcpcheck(int agent, int year, int month, string[] accounts = null)
		{
			var result = SendXmlRpcRequest("export.gpufgrpcpcheck", 
				agent, 
				year, 
				month, 
				accounts);

			return result.GetString();
		}

		/// <summary>
		/// Экспорт групповых дополнительных услуг по домам
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		public string ExportGpuhousecplug(int agent, int year, int month, string[] accounts = null)
		{
			var result = SendXmlRpcRequest("export.gpuhousecplug", 
				agent, 
				year, 
				month, 
				accounts);

			return result.GetString();
		}

		/// <summary>
		/// Экспорт выборки групповых дополнительных услуг по домам
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		public string ExportGpuhousecval(int agent, int year, int month, string[] accounts = null)
		{
			var result = SendXmlRpcRequest("export.gpuhousecval", 
				agent, 
				year, 
				month, 
				accounts);

			return result.GetString();
		}

		/// <summary>
		/// Экспорт проверок групповых дополнительных услуг по домам
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		public string ExportGpuhousecpcheck(int agent, int year, int month, string[] accounts = null)
		{
			var result = SendXmlRpcRequest("export.gpuhousecpcheck", 
				agent, 
				year, 
				month, 
				accounts);

			return result.GetString();
		}

		/// <summary>
		/// Экспорт групповых дополнительных услуг по группам домов
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		public string ExportGpuhgrpcplug(int agent, int year, int month, string[] accounts = null)
		{
			var result = SendXmlRpcRequest("export.gpuhgrpcplug", 
				agent, 
				year, 
				month, 
				accounts);

			return result.GetString();
		}

		/// <summary>
		/// Экспорт выборки групповых дополнительных услуг по группам домов
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		public string ExportGpuhgrpcval(int agent, int year, int month, string[] accounts = null)
		{
			var result = SendXmlRpcRequest("export.gpuhgrpcval", 
				agent, 
				year, 
				month, 
				accounts);

			return result.GetString();
		}

		/// <summary>
		/// Экспорт проверок групповых дополнительных услуг по группам домов
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="accounts">Лицевые счета</param>
		public string ExportGpuhgrpcpcheck(int agent, int year, int month, string[] accounts = null)
		{
			var result = SendXmlRpcRequest("export.gpuhgrpcpcheck", 
				agent, 
				year, 
				month, 
				accounts);

			return result.GetString();
		}

		/// <summary>
		/// Экспорт журналирования добавлений, удалений изменений JUR_B_LSKIND и JUR_B_RESELLER
		/// </summary>
		/// <param name="agent">Посредник</param>
		public string ExportJornalobjtypes(int agent)
		{
			var result = SendXmlRpcRequest("export.jornalobjtypes", 
				agent);

			return result.GetString();
		}

		/// <summary>
		/// Экспорт организаций и филиалов
		/// </summary>
		/// <param name="agent">Посредник</param>
		/// <param name="year">Год выгрузки данных</param>
		/// <param name="month">Месяц выгрузки данных</param>
		/// <param name="reseller_id">Идентификационный номер организации или филиала</param>
		public string ExportResellers(int agent, int year, int month, int? reseller_id = null)
		{
			var result = SendXmlRpcRequest("export.resellers", 
				agent, 
				year, 
				month, 
				reseller_id);

			return result.GetString();
		}
		#endregion Export

		#region Cursor

		/// <summary>
		/// Получить код завершения последнего запроса на операции выборки данных
		/// </summary>
		/// <param name="cursor_id">Идентификатор курсора выборки данных</param>
		/// <returns>0 - данные успешно подготовлены к выборке</returns>
		public int CursorStatus(string cursor_id)
		{
			var result = SendXmlRpcRequest("cursor.status", 
				cursor_id);

			return result.GetInt();
		}

		/// <summary>
		/// Получить количество строк в результирующей выборке
		/// </summary>
		/// <param name="cursor_id">Идентификатор курсора выборки данных</param>
		public int CursorRowcount(string cursor_id)
		{
			var result = SendXmlRpcRequest("cursor.rowcount", 
				cursor_id);

			return result.GetInt();
		}

		/// <summary>
		/// Получить список документов из результирующей выборки
		/// </summary>
		/// <param name="cursor_id">Идентификатор курсора выборки данных</param>
		/// <param name="offset">Смещение в результирующей выборке. Если не указано - 0</param>
		/// <param name="limit">Количество элементов в результирующей выборке. 
		/// Если не указано - возвращаются все элементы.</param>
		/// <param name="columns_lst">Список названий полей которые необходимо выбрать. 
		/// Если не указано - возвращаются все поля.</param>
		public List<T> CursorFetch<T>(string cursor_id, int? offset = null, int? limit = null, string[] columns_lst = null)
		{
			var result = SendXmlRpcRequest("cursor.fetch", 
				cursor_id, 
				offset, 
				limit, 
				columns_lst);

			return result.GetObject<T>();
		}

		/// <summary>
		/// Закрыть курсор выборки данных
		/// </summary>
		/// <param name="cursor_id">Идентификатор курсора</param>
		public void CursorClose(string cursor_id)
		{
			var result = SendXmlRpcRequest("cursor.close", 
				cursor_id);
		}
		#endregion Cursor

		#region Вспомогательные методы

		protected XmlRpcResponse SendXmlRpcRequest(string methodName, params object[] list)
		{
			var waitTime = 10;
			XmlRpcRequest xmlRpcRequest = new XmlRpcRequest();
			xmlRpcRequest.MethodName = methodName;

			// Незаданные параметры в конце не передаются; незаданный перед заданным уходит как nil, чтобы следующие не сдвинулись
			Array.Resize(ref list, Array.FindLastIndex(list, item => item != null) + 1);
			foreach (var item in list)
			{
				xmlRpcRequest.AddParams(item);
			}

			int attempt = 1;
			var response = SendXmlRpcRequest(xmlRpcRequest);
			while (response.IsFault() && attempt <= waitTime)
			{
				System.Threading.Thread.Sleep(1500);
				response = SendXmlRpcRequest(xmlRpcRequest);
				attempt++;
			}
			return response;
		}

		protected XmlRpcResponse SendXmlRpcRequest(XmlRpcRequest xmlRpcRequest) 
		{
			var workDir = "FENVATIA";
			var workDir2 = workDir + "\\" + xmlRpcRequest.MethodName;
			var xmlDoc = RequestFactory.BuildRequest(xmlRpcRequest);

			if (!Directory.Exists(workDir))
				Directory.CreateDirectory(workDir);
			if (!Directory.Exists(workDir2))
				Directory.CreateDirectory(workDir2);

			var req = XmlToString(xmlDoc);
			var encryptedRequest = pGPWorker.EncryptAndSign(req);

			var responce = webServiceConnection.SendRequestPGP(encryptedRequest) ?? string.Empty;

			if (!responce.StartsWith("-----BEGIN PGP MESSAGE-----")) 
			{
				File.WriteAllText(workDir2 + "\\fenvatia-res-" + DateTime.Now.ToString("yyyy.MM.dd hh.mm.ss") + ".xml", responce);
				throw new Exception("Ошибка получения данных");
			}

			var decryptedResponce = pGPWorker.Decrypt(responce);
			
			decryptedResponce = new StringBuilder(decryptedResponce).Replace("\n", string.Empty).Replace("\r", string.Empty).Replace("\t", string.Empty).Replace("\0", string.Empty).ToString();

			XmlDocument input = new XmlDocument();
			input.LoadXml(decryptedResponce);

			var x = ResponseFactory.BuildResponse(input);
			return x;
		}
		protected string XmlToString(XmlDocument xmlDoc)
		{
			using (var writer = new StringWriter())
			{
				using (XmlWriter xmlTextWriter = XmlWriter.Create(writer))
				{
					xmlDoc.WriteTo(xmlTextWriter);
					xmlTextWriter.Flush();
					return writer.GetStringBuilder().ToString();
				}
			}
		}
		#endregion
	}
}

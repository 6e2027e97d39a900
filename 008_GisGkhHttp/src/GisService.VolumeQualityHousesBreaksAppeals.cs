using GisGkhHttp.Helpers.Data;
using GisGkhHttp.Resource;
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhHttp
{
	public partial class GisService
	{
		/// <summary>
		/// Получение информации об объемах и качестве ком. услуг
		/// для выбранных домов
		/// </summary>
		/// <param name="publicServiceVolumeAndQualityInformationGuid">GUID информации об объемах и качестве ком.услуг</param>
		/// <param name="registrationPeriodGuid">GUID периода</param>
		/// <param name="page">Номер страницы</param>
		/// <param name="itemsPerPage">Количество элементов на странице</param>
		public GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods.Houses.HouseInfo[] GetVolumeQualityHouses(string publicServiceVolumeAndQualityInformationGuid, string registrationPeriodGuid, int page, int itemsPerPage = GisResourceDefines.GET_LIMIT)
		{
			// Page and page size go into the URL, while the filter GUIDs travel in the JSON body.
			string url = httpHelper.GetFullUri(VolumeQualityInfoService.findVolumeQualityHousesResource, page, itemsPerPage);
			// The body is built as a dictionary, so these key names are exactly the JSON field
			// names the endpoint receives.
			var req = new Dictionary<string, object>
			{
				["volumeQualityInfoGuid"] = publicServiceVolumeAndQualityInformationGuid,
				["registrationPeriodGuid"] = registrationPeriodGuid
			};
			// The referer points at the periods page of the same volume and quality record, so the
			// GUID has to be the record's GUID, not a period's.
			string referer = "/volumequality/edit/" + publicServiceVolumeAndQualityInformationGuid + "/periods";
			string response = httpHelper.DoPost(url, referer, req.ToJsonData());
			OnLog(response, "httptest", FenveVik.Logging.LogLevel.None, true);
			// The endpoint answers with a bare JSON array rather than a wrapper object, which is
			// why the result deserializes straight into HouseInfo[].
			return JsonConvert.DeserializeObject<GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods.Houses.HouseInfo[]>(response);
		}

		/// <summary>
		/// Добавите информации об объемах и качестве ком. услуг
		/// для выбранных домов
		/// </summary>
		/// <param name="publicServiceVolumeAndQualityInformationGuid">GUID информации об объемах и качестве ком.услуг</param>
		/// <param name="houses">Информация о домах</param>
		public void EditVolumeQualityHouse(string publicServiceVolumeAndQualityInformationGuid, GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods.Houses.HouseEdit houses)
		{
			// This overload and the next one post to the same save resource and differ only in the
			// model serialized as the body.
			string url = httpHelper.GetFullUri(VolumeQualityInfoService.saveVolumeQualityHousesResource);
			string referer = "/volumequality/edit/" + publicServiceVolumeAndQualityInformationGuid + "/periods";
			string response = httpHelper.DoPut(url, referer, houses.ToJsonData());
		}

		/// <summary>
		/// Добавите информации об объемах и качестве ком. услуг
		/// для выбранных домов
		/// </summary>
		/// <param name="publicServiceVolumeAndQualityInformationGuid">GUID информации об объемах и качестве ком.услуг</param>
		/// <param name="houses">Информация о домах</param>
		public void EditVolumeQualityHouse(string publicServiceVolumeAndQualityInformationGuid, GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods.Houses.HouseEditInfo houses)
		{
			string url = httpHelper.GetFullUri(VolumeQualityInfoService.saveVolumeQualityHousesResource);
			string referer = "/volumequality/edit/" + publicServiceVolumeAndQualityInformationGuid + "/periods";
			string response = httpHelper.DoPut(url, referer, houses.ToJsonData());
		}

		/// <summary>
		/// Очистить информацию об объемах и качестве ком. услуг по дому
		/// </summary>
		/// <param name="publicServiceVolumeAndQualityInformationGuid">GUID информации об объемах и качестве ком услуг</param>
		/// <param name="houseGuid">GUID дома</param>
		public void ClearVolumeQualityHouseData(string publicServiceVolumeAndQualityInformationGuid, string houseGuid)
		{
			// The house GUID goes into the URL. The request has no body, and the referer points at
			// the houses page rather than the periods page.
			string url = httpHelper.GetFullUri(VolumeQualityInfoService.deleteVolumeQualityInfoByHouseResource, houseGuid);
			string referer = "/volumequality/edit/" + publicServiceVolumeAndQualityInformationGuid + "/houses";
			string status = httpHelper.DoPut(url, referer);
		}

		#region Периоды регистрации / перерывы
		/// <summary>
		/// Получить список метаданных периодов и перерывов
		/// объемов и качества ком. услуг
		/// </summary>
		/// <param name="publicServiceVolumeAndQualityInformationGuid">GUID информации об объемах и качестве ком. услуг</param>
		/// <param name="itemsPerPage">Количество элементов на странице</param>
		public RegistrationPeriodBreakInfo[] GetRegistrationPeriodBreaks(string publicServiceVolumeAndQualityInformationGuid, int itemsPerPage = GisResourceDefines.GET_LIMIT)
		{
			// Gathers every interval page; termination follows the same rule as the work list
			// loops, so a total that is a multiple of itemsPerPage costs one extra empty request.
			List<RegistrationPeriodBreakInfo> breaks = new List<RegistrationPeriodBreakInfo>();
			int page = 1;
			RegistrationPeriodBreakInfo[] loaded;
			do
			{
				loaded = GetRegistrationPeriodBreaks(publicServiceVolumeAndQualityInformationGuid, page, itemsPerPage);
				breaks.AddRange(loaded);
				page++;
			}
			while (loaded.Count() == itemsPerPage);

			return breaks.ToArray();
		}

		/// <summary>
		/// Получить список метаданных периодов и перерывов
		/// объемов и качества ком. услуг
		/// </summary>
		/// <param name="publicServiceVolumeAndQualityInformationGuid">GUID информации об объемах и качестве ком. услуг</param>
		/// <param name="page">Номер страницы</param>
		/// <param name="itemsPerPage">Количество элементов на странице</param>
		public RegistrationPeriodBreakInfo[] GetRegistrationPeriodBreaks(string publicServiceVolumeAndQualityInformationGuid, int page, int itemsPerPage = GisResourceDefines.GET_LIMIT)
		{
			string url = httpHelper.GetFullUri(VolumeQualityInfoService.searchIntervalsResource, page, itemsPerPage);
			var req = new Dictionary<string, object>
			{
				["volumeQualityInfoGuid"] = publicServiceVolumeAndQualityInformationGuid
			};
			// The named referer argument sits before a positional data argument, which C# 7.2+
			// allows only because referer is in its own position.
			string response = httpHelper.DoPost(url, referer: "/volumequality/edit/" + publicServiceVolumeAndQualityInformationGuid + "/periods", req.ToJsonData());
			return JsonConvert.DeserializeObject<RegistrationPeriodBreakInfo[]>(response);
		}

		/// <summary>
		/// Добавить информацию об интервале ввода информации об объемах и качестве ком.услуг
		/// </summary>
		/// <param name="publicServiceVolumeAndQualityInformationGuid">GUID информации об объемах и качестве ком. услуг</param>
		/// <param name="registrationPeriodBreak">Информация об интервале</param>
		public string AddRegistrationPeriodBreak(string publicServiceVolumeAndQualityInformationGuid, RegistrationPeriodBreakAdd registrationPeriodBreak)
		{
			// Adding and editing an interval share the save resource; the server tells them apart
			// by the body sent.
			string url = httpHelper.GetFullUri(VolumeQualityInfoService.saveIntervalResource);
			string response = httpHelper.DoPost(
				uri: url,
				referer: "/volumequality/edit/" + publicServiceVolumeAndQualityInformationGuid + "/periods",
				data: registrationPeriodBreak.ToJsonData()
			);
			// The raw response text is returned as is, for the caller to read.
			return response;
		}

		/// <summary>
		/// Изменение информации об интервале ввода информации об объемах и качестве ком. услуг
		/// </summary>
		/// <param name="publicServiceVolumeAndQualityInformationGuid">GUID информации об объемах и качестве ком. услуг</param>
		/// <param name="registrationPeriodBreak">Информация об интервале</param>
		public void EditRegistrationPeriodBreak(string publicServiceVolumeAndQualityInformationGuid, RegistrationPeriodBreakEdit registrationPeriodBreak)
		{
			// Unlike the overload that takes RegistrationPeriodBreakAdd, this edit discards the
			// response.
			string url = httpHelper.GetFullUri(VolumeQualityInfoService.saveIntervalResource);
			string response = httpHelper.DoPost(url, referer: "/volumequality/edit/" + publicServiceVolumeAndQualityInformationGuid + "/periods",
				registrationPeriodBreak.ToJsonData());
		}

		/// <summary>
		/// Изменение информации об интервале ввода информации об объемах и качестве ком. услуг
		/// </summary>
		/// <param name="publicServiceVolumeAndQualityInformationGuid">GUID информации об объемах и качестве ком. услуг</param>
		/// <param name="registrationPeriodBreak">Информация об интервале</param>
		public string EditRegistrationPeriodBreak(string publicServiceVolumeAndQualityInformationGuid, RegistrationPeriodBreakAdd registrationPeriodBreak)
		{
			string url = httpHelper.GetFullUri(VolumeQualityInfoService.saveIntervalResource);
			string response = httpHelper.DoPost(
				uri: url,
				referer: "/volumequality/edit/" + publicServiceVolumeAndQualityInformationGuid + "/periods",
				data: registrationPeriodBreak.ToJsonData()
			);
			return response;
		}

		/// <summary>
		/// Удалить интервал ввода информации об объемах и качестве ком. услуг
		/// </summary>
		/// <param name="publicServiceVolumeAndQualityInformationGuid">GUID информации об объемах и качестве ком. услуг</param>
		/// <param name="registrationPeriodBreakGuid">GUID интервала</param>
		public void RemoveRegistrationPeriodBreak(string publicServiceVolumeAndQualityInformationGuid, string registrationPeriodBreakGuid)
		{
			string url = httpHelper.GetFullUri(VolumeQualityInfoService.deleteIntervalResource, registrationPeriodBreakGuid);
			// Deletion sends an explicit empty JSON body (EmptyJson), while approval below sends
			// no body at all.
			string response = httpHelper.DoPut(url, referer: "/volumequality/edit/" + publicServiceVolumeAndQualityInformationGuid + "/periods", EmptyJson);
		}

		/// <summary>
		/// Утвердить интервал ввода информации об объемах и качестве ком. услуг
		/// </summary>
		/// <param name="publicServiceVolumeAndQualityInformationGuid">GUID информации об объемах и качестве ком. услуг</param>
		/// <param name="registrationPeriodBreakGuid">GUID интервала</param>
		public void ApproveRegistrationPeriodBreak(string publicServiceVolumeAndQualityInformationGuid, string registrationPeriodBreakGuid)
		{
			string url = httpHelper.GetFullUri(VolumeQualityInfoService.approveIntervalResource, registrationPeriodBreakGuid);
			string response = httpHelper.DoPut(url, referer: "/volumequality/edit/" + publicServiceVolumeAndQualityInformationGuid + "/periods");
		}

		/// <summary>
		/// Аннулировать интервал ввода информации об объемах и качестве ком.услуг
		/// </summary>
		/// <param name="publicServiceVolumeAndQualityInformationGuid">GUID информации об объемах и качестве ком. услуг</param>
		/// <param name="registrationPeriodBreakGuid">GUID интервала</param>
		/// <param name="terminationReason">Причина аннулирования</param>
		public void TerminateRegistrationPeriodBreak(string publicServiceVolumeAndQualityInformationGuid, string registrationPeriodBreakGuid, string terminationReason)
		{
			// Termination takes the interval GUID in the body instead of the URL, together with
			// the reason text.
			string url = httpHelper.GetFullUri(VolumeQualityInfoService.terminateIntervalResource);
			// The keys intervalGuid and reason are the field names the terminate endpoint
			// receives.
			var req = new Dictionary<string, object>
			{
				["intervalGuid"] = registrationPeriodBreakGuid,
				["reason"] = terminationReason
			};
			string response = httpHelper.DoPut(url, referer: "/volumequality/edit/" + publicServiceVolumeAndQualityInformationGuid + "/periods", req.ToJsonData());
		}
		#endregion

		#region Добавление объема предоставляемой коммунальной услуги по договорам
		/// <summary>
		/// Получить список домов УО по договору для добавления объемов коммун. услуг
		/// </summary>
		/// <param name="guid">GUID договора УО</param>
		/// <param name="itemsPerPage">Количество записей на странице</param>
		public AgreementHousesResult GetAgreementHouses(string guid, int itemsPerPage = GisResourceDefines.GET_LIMIT)
		{
			// Collects all houses of a management agreement across pages.
			List<Item> houses = new List<Item>();
			int page = 1;
			Item[] loaded;
			do
			{
				// A null result or null Items is treated as an empty page, which ends the loop
				// instead of adding nothing and repeating.
				loaded = GetAgreementHouses(guid, page, itemsPerPage)?.Items ?? new Item[0];
				houses.AddRange(loaded);
				page++;
			}
			while (loaded.Count() == itemsPerPage);
			return new AgreementHousesResult() { Items = houses.ToArray() };
		}

		/// <summary>
		/// Получить список домов УО по договору для добавления объемов коммун. услуг
		/// </summary>
		/// <param name="guid">GUID договора УО</param>
		/// <param name="page">Номер страницы</param>
		/// <param name="itemsPerPage">Количество записей на странице</param>
		public AgreementHousesResult GetAgreementHouses(string guid, int page, int itemsPerPage = GisResourceDefines.GET_LIMIT)
		{
			string url = httpHelper.GetFullUri(VolumeQualityAgreementService.housesResource, page, itemsPerPage);

			AgreementHouseRequest request = new AgreementHouseRequest
			{
				Agreement = new Agreement() { AgreementType = "MANAGEMENT", Guid = guid }
			};
			// The referer is the volume and quality root page, not a page of a particular record.
			string response = httpHelper.DoPost(url, referer: "/volumequality", request.ToJsonData());
			return JsonConvert.DeserializeObject<AgreementHousesResult>(response);
		}
		#endregion

		#region Обращения граждан

		/// <summary>
		/// Получить список обращений граждан
		/// </summary>
		/// <param name="publicServiceVolumeAndQualityInformationGuid">GUID информации об объемах и качестве ком. услуг</param>
		/// <param name="itemsPerPage">Количество записей на странице</param>
		public GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.ConsumerAppeals.ConsumerAppealInfo[] GetConsumerAppeals(string publicServiceVolumeAndQualityInformationGuid, int itemsPerPage = GisResourceDefines.GET_LIMIT)
		{
			List<GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.ConsumerAppeals.ConsumerAppealInfo> consumerAppeals = new List<GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.ConsumerAppeals.ConsumerAppealInfo>();
			int page = 1;
			// The initial empty array is overwritten by the first request before it is ever read.
			GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.ConsumerAppeals.ConsumerAppealInfo[] loaded = new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.ConsumerAppeals.ConsumerAppealInfo[] { };
			do
			{
				loaded = GetConsumerAppeals(publicServiceVolumeAndQualityInformationGuid, page, itemsPerPage);
				consumerAppeals.AddRange(loaded);
				page++;
			}
			while (loaded.Count() == itemsPerPage);
			return consumerAppeals.ToArray();
		}

		/// <summary>
		/// Получить список обращений граждан
		/// </summary>
		/// <param name="publicServiceVolumeAndQualityInformationGuid">GUID информации об объемах и качестве ком. услуг</param>
		/// <param name="page">Номер страницы</param>
		/// <param name="itemsPerPage">Количество записей на странице</param>
		public GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.ConsumerAppeals.ConsumerAppealInfo[] GetConsumerAppeals(string publicServiceVolumeAndQualityInformationGuid, int page, int itemsPerPage = GisResourceDefines.GET_LIMIT)
		{
			string url = httpHelper.GetFullUri(VolumeQualityInfoService.searchAppealsResource, page, itemsPerPage);
			var req = new Dictionary<string, object>
			{
				["volumeQualityInfoGuid"] = publicServiceVolumeAndQualityInformationGuid
			};
			// Appeals are searched with the periods page as referer, while the appeal write calls
			// below use the houses page.
			string response = httpHelper.DoPost(url, referer: "/volumequality/edit/" + publicServiceVolumeAndQualityInformationGuid + "/periods", req.ToJsonData());
			return JsonConvert.DeserializeObject<GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.ConsumerAppeals.ConsumerAppealInfo[]>(response);
		}


		/// <summary>
		/// Добавить обращение граждан об объемах коммун. ресурсов
		/// </summary>
		/// <param name="publicServiceVolumeAndQualityInformationGuid">GUID информации об объемах и качестве ком. услуг</param>
		/// <param name="consumerAppeal">Информация об обращении</param>
		public string AddConsumerAppeal(string publicServiceVolumeAndQualityInformationGuid, GisGkhHttp.Model.PublicServiceVolumeAndQualityInformation.Appeal.Appeal consumerAppeal)
		{
			string url = httpHelper.GetFullUri(VolumeQualityInfoService.saveAppealResource);
			string referer = "/volumequality/edit/" + publicServiceVolumeAndQualityInformationGuid + "/houses";
			// Unlike the overload that takes ConsumerAppealAdd, this one returns the server's
			// response text to the caller.
			return httpHelper.DoPost(url, referer, consumerAppeal.ToJsonData()).ToString();
		}

		/// <summary>
		/// Добавить обращение граждан об объемах коммун. ресурсов
		/// </summary>
		/// <param name="publicServiceVolumeAndQualityInformationGuid">GUID информации об объемах и качестве ком. услуг</param>
		/// <param name="consumerAppeal">Информация об обращении</param>
		public void AddConsumerAppeal(string publicServiceVolumeAndQualityInformationGuid, GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.ConsumerAppeals.ConsumerAppealAdd consumerAppeal)
		{
			// Add and edit use the same save resource; the body model determines which operation
			// the server performs.
			string url = httpHelper.GetFullUri(VolumeQualityInfoService.saveAppealResource);
			string referer = "/volumequality/edit/" + publicServiceVolumeAndQualityInformationGuid + "/houses";
			string response = httpHelper.DoPost(url, referer, consumerAppeal.ToJsonData());
		}

		/// <summary>
		/// Изменение обращений с жалобами на объемы и качества коммуналные ресурсов
		/// </summary>
		/// <param name="publicServiceVolumeAndQualityInformationGuid">GUID информации об объемах и качестве ком. услуг</param>
		/// <param name="consumerAppeal">Информация об обращении</param>
		public void EditConsumerAppeal(string publicServiceVolumeAndQualityInformationGuid, GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.ConsumerAppeals.ConsumerAppealEdit consumerAppeal)
		{
			string url = httpHelper.GetFullUri(VolumeQualityInfoService.saveAppealResource);
			string referer = "/volumequality/edit/" + publicServiceVolumeAndQualityInformationGuid + "/houses";
			string response = httpHelper.DoPost(url, referer, consumerAppeal.ToJsonData());
		}

		/// <summary>
		/// Удалить обращение граждан об объемах и качестве ком.услуг
		/// </summary>
		/// <param name="publicServiceVolumeAndQualityInformationGuid">GUID информации об объемах и качестве ком. услуг</param>
		/// <param name="consumerAppealGuid">GUID обращения</param>
		public void RemoveConsumerAppeal(string publicServiceVolumeAndQualityInformationGuid, string consumerAppealGuid)
		{
			// The appeal GUID goes into the URL and no body is sent.
			string url = httpHelper.GetFullUri(VolumeQualityInfoService.deleteAppealResource, consumerAppealGuid);
			string referer = "/volumequality/edit/" + publicServiceVolumeAndQualityInformationGuid + "/houses";
			string response = httpHelper.DoPut(url, referer);
		}

		/// <summary>
		/// Утвердить обращение граждан об объемах и качестве ком. услуг
		/// </summary>
		/// <param name="publicServiceVolumeAndQualityInformationGuid">GUID информации об объемах и качестве ком. услуг</param>
		/// <param name="consumerAppealGuid">GUID обращения</param>
		public void ApproveConsumerAppeal(string publicServiceVolumeAndQualityInformationGuid, string consumerAppealGuid)
		{
			string url = httpHelper.GetFullUri(VolumeQualityInfoService.approveAppealResource, consumerAppealGuid);
			// string.Empty is passed in the referer position, so this request carries no page
			// path, and the information GUID parameter is not used.
			string response = httpHelper.DoPut(url, string.Empty);
		}

		/// <summary>
		/// Аннулировать обращение граждан об объемах и качестве ком. услуг
		/// </summary>
		/// <param name="publicServiceVolumeAndQualityInformationGuid">GUID информации об объемах и качестве ком. услуг</param>
		/// <param name="consumerAppealGuid">GUID обращения</param>
		/// <param name="terminationReason">Причина аннулирования</param>
		public void TerminateConsumerAppeal(string publicServiceVolumeAndQualityInformationGuid, string consumerAppealGuid, string terminationReason)
		{
			string url = httpHelper.GetFullUri(VolumeQualityInfoService.terminateAppealResource);
			string referer = "/volumequality/edit/" + publicServiceVolumeAndQualityInformationGuid + "/houses";
			// The body uses the same intervalGuid and reason keys as interval termination, with
			// the appeal GUID as the value.
			var req = new Dictionary<string, object>
			{
				["intervalGuid"] = consumerAppealGuid,
				["reason"] = terminationReason
			};
			string response = httpHelper.DoPut(url, referer, req.ToJsonData());
		}
		#endregion
	}
}

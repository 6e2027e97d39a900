/*
 * Wraps the work planning endpoints in a GisService partial: reading one work list, searching work
 * lists, saving, approving, cancelling, deleting and terminating a list, and reading or saving
 * work plans and completed works. Each method builds a URL through httpHelper.GetFullUri, sends a
 * GET, POST or PUT with a referer path and a JSON body from ToJsonData, and deserializes the reply
 * with Newtonsoft.Json when it returns a result. The overloads without a page argument call their
 * single-page counterparts from page 1 upward and merge the Items of every page into one
 * WorkListSearchResult.
 */
using GisGkhHttp.Helpers.Data;
using GisGkhHttp.Resource;
using GisGkhHttp.Model.HouseManagment;

using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhHttp
{
	public partial class GisService
	{
		/// <summary>
		/// Получение списка работ для МКД по выбранному дому.
		/// </summary>
		/// <param name="guid">UUID</param>
		public WorkList GetWorkList(string guid)
		{
			// The guid goes into the URL through GetFullUri, so this request sends no body, only a
			// GET with the referer.
			string url = httpHelper.GetFullUri(WorkPlanningService.findWorkListResource, guid);
			string referer = "/org-nsi/MunicipalService";
			string response = httpHelper.DoGet(url, referer);
			return JsonConvert.DeserializeObject<WorkList>(response);
		}

		public WorkListSearchResult GetWorkLists(string houseGuid, int page, int itemsPerPage = GisResourceDefines.GET_LIMIT)
		{
			string url = httpHelper.GetFullUri(WorkPlanningService.findWorkListsResource, page, itemsPerPage);
			string referer = "/workplanning";

			// Period is set to a new, empty Period object, so the request carries only the house
			// guid and a default period.
			WorkListSearchRequest request = new WorkListSearchRequest()
			{
				HouseGuid = houseGuid,
				Period = new Period()
			};
			string response = httpHelper.DoPost(url, referer, request.ToJsonData());
			// The raw reply is passed to OnLog under the "httptest" name before deserialization,
			// so logging happens even if parsing later fails.
			OnLog(response, "httptest", FenveVik.Logging.LogLevel.None, true);
			return JsonConvert.DeserializeObject<WorkListSearchResult>(response);
		}
		public WorkListSearchResult GetWorkLists(string houseGuid, int itemsPerPage = GisResourceDefines.GET_LIMIT)
		{
			// Paging starts at 1 and stops after the first page holding fewer than itemsPerPage
			// items; with itemsPerPage 100 and pages of 100, 100 and 37, three requests give 237
			// items, and a total of exactly 200 takes a third request that returns 0.
			int page = 1;
			List<WorkList> workLists = new List<WorkList>();
			WorkList[] loaded;
			do
			{
				// If a page reply has null Items, AddRange throws ArgumentNullException, since
				// nothing here replaces null with an empty array.
				loaded = GetWorkLists(houseGuid, page, itemsPerPage).Items;
				workLists.AddRange(loaded);
				page++;
			}
			while (loaded.Count() == itemsPerPage);
			return new WorkListSearchResult() { Items = workLists.ToArray() };
		}

		public WorkListSearchResult GetWorkLists(WorkListSearchRequest workSearchRequest, int page, int itemsPerPage = GisResourceDefines.GET_LIMIT)
		{
			string url = httpHelper.GetFullUri(WorkPlanningService.findWorkListsResource, page, itemsPerPage);
			string referer = "/workplanning";

			string response = httpHelper.DoPost(url, referer, workSearchRequest.ToJsonData());
			return JsonConvert.DeserializeObject<WorkListSearchResult>(response);
		}
		public WorkListSearchResult GetWorkLists(WorkListSearchRequest workSearchRequest, int itemsPerPage = GisResourceDefines.GET_LIMIT)
		{
			// The same request object is sent for every page; only the page number in the URL
			// changes between calls.
			int page = 1;
			List<WorkList> workLists = new List<WorkList>();
			WorkList[] loaded;
			do
			{
				loaded = GetWorkLists(workSearchRequest, page, itemsPerPage).Items;
				workLists.AddRange(loaded);
				page++;
			}
			while (loaded.Count() == itemsPerPage);
			return new WorkListSearchResult() { Items = workLists.ToArray() };
		}

		/// <summary>
		/// Добавить или редактировать перечень работ
		/// </summary>
		public void WorkListAddOrEdit(WorkList createOrEditData)
		{
			string url = httpHelper.GetFullUri(WorkPlanningService.saveWorkListResource);
			string referer = "/workplanning/worklist/card/formation/";
			// The list is wrapped in WorkListRequest so its JSON sits under that wrapper's
			// WorkList property.
			WorkListRequest request = new WorkListRequest()
			{
				WorkList = createOrEditData
			};
			string response = httpHelper.DoPost(url, referer, request.ToJsonData());
		}

		public void WorkListApprove(WorkList workList)
		{
			string url = httpHelper.GetFullUri(WorkPlanningService.approveWorkListResource);
			string referer = "/workplanning";

			WorkListRequest request = new WorkListRequest()
			{
				WorkList = workList
			};
			string response = httpHelper.DoPut(url, referer, request.ToJsonData());
		}

		public void WorkListCancel(WorkList workList)
		{
			// GetFullUri gets the Resource property of the cancel resource object here, as do the
			// delete and terminate calls below.
			string url = httpHelper.GetFullUri(WorkPlanningService.cancelWorkListResource.Resource);
			string referer = "/workplanning";
			WorkListCancelRequest request = new WorkListCancelRequest()
			{
				WorkListGuid = workList.Guid
			};
			string response = httpHelper.DoPut(url, referer, request.ToJsonData());
		}
		public bool WorkListDelete(WorkList workList)
		{
			string url = httpHelper.GetFullUri(WorkPlanningService.deleteWorkListResource.Resource);
			string referer = "/workplanning";
			// Delete reuses the cancel request type and sets only the work list guid.
			WorkListCancelRequest request = new WorkListCancelRequest()
			{
				WorkListGuid = workList.Guid
			};
			string response = httpHelper.DoPut(url, referer, request.ToJsonData());
			// Returns true only when the reply body is null or empty; any text in the reply gives
			// false.
			return string.IsNullOrEmpty(response);
		}
		public void WorkListTerminate(WorkList workList)
		{
			string url = httpHelper.GetFullUri(WorkPlanningService.terminateWorkListResource.Resource);
			string referer = "/workplanning";
			// The termination reason is a fixed string set here, not a value the caller can
			// supply.
			WorkListCancelRequest request = new WorkListCancelRequest()
			{
				Reason = "Аннулирование недействительного перечня работ",
				WorkListGuid = workList.Guid
			};
			string response = httpHelper.DoPut(url, referer, request.ToJsonData());
		}

		public WorkPlanResult GetWorkPlans(WorkPlanRequest request)
		{
			string url = httpHelper.GetFullUri(WorkPlanningService.findWorkPlansResource);
			string referer = "/workplanning";
			string response = httpHelper.DoPost(url, referer, request.ToJsonData());
			OnLog(response, "httptest", FenveVik.Logging.LogLevel.None, true);
			return JsonConvert.DeserializeObject<WorkPlanResult>(response);
		}

		public WorkPlan WorkPlanAddOrEdit(WorkPlan createOrEditData)
		{
			string url = httpHelper.GetFullUri(WorkPlanningService.saveWorkPlanResource);
			string referer = "/workplanning";
			WorkPlanSaveOrEditRequest request = new WorkPlanSaveOrEditRequest()
			{
				WorkPlanData = createOrEditData
			};
			// Saving a plan is a PUT, and the reply is deserialized into a WorkPlan that is
			// returned to the caller.
			string response = httpHelper.DoPut(url, referer, request.ToJsonData());
			return JsonConvert.DeserializeObject<WorkPlan>(response);
		}

		/// <summary>
		/// Получить список зафиксированных работ
		/// </summary>
		public WorkFixingResult GetFixingWorks(string periodGuid)
		{
			string url = httpHelper.GetFullUri(WorkPlanningService.findCompletedWorksResource);
			string referer = "/workplanning";
			// Only the fixation period guid is set in the request; no paging is added to this URL.
			WorkFixingRequest request = new WorkFixingRequest()
			{
				WorkFixationPeriodGuid = periodGuid
			};
			string response = httpHelper.DoPost(url, referer, request.ToJsonData());
			OnLog(response, "httptest", FenveVik.Logging.LogLevel.None, true);
			return JsonConvert.DeserializeObject<WorkFixingResult>(response);
		}
	}
}

/*
 * Synchronises a house's completed works and services with the GIS GKH house-management service in
 * both directions. Works come either from the MKDCOMPLETEWORK table, by house id, or from the
 * service's working-list and working-plan exports, and are held in Works together with the shared
 * exportHouse data. When sending, CreateWorkingList imports one approved working list per distinct
 * period of the works. CreateWorkingPlan then imports plan items tied to the WorkListGUIDs the
 * service returns. Lists are exported for the house's FIAS GUID over a fixed month range, and
 * lists with status C are dropped whenever plans are built or read back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DBSetExtension;
using GisGkhApi.ServicesService;

namespace GisGkhApi.Data
{
	public class DataWorkingListBase : DataBase
	{
		/// <summary>
		/// Данные многоквартирного дома (квартиры) - ФИАС
		/// </summary>
		public HouseManagementService.exportHouseResult exportHouse;

		/// <summary>
		/// Replaced by FillFromDB or FillFromApi; the one-argument CreateWorkingList and
		/// CreateWorkingPlan overloads read it, so a fill method must run first or works.Count
		/// throws on null.
		/// </summary>
		public List<DataCompleteWork> Works { get; set; }

		public DataWorkingListBase(ProfileDataHelper dataHelper, object rowData) : base(dataHelper, rowData)
		{
		}

		public DataWorkingListBase(ProfileDataHelper dataHelper) : base(dataHelper, true)
		{
		}

		public override void FillFromDB()
		{
			// The query depends on the loaded row, so without one this throws before the database
			// is touched.
			if (RowData == null)
			{
				throw new Exception("RowData не может быть null");
			}
			Works = new List<DataCompleteWork>();

			var query = new StringBuilder();
			// DISTINCT over all columns collapses rows that are identical in every field.
			query.Append("SELECT DISTINCT MKDCOMPLETEWORK.* FROM ");
			query.Append("MKDCOMPLETEWORK ");
			query.Append($"WHERE MKDCOMPLETEWORK.MKD_ID = {MKD_ID}");

			string WORKING_LIST_QUERY = query.ToString();

			DBTable works = Client.set.GetView(WORKING_LIST_QUERY, null);

			// Each selected row becomes one DataCompleteWork, replacing the empty list set above.
			Works = works.Select(workRow => new DataCompleteWork(DataHelper, workRow)).ToList();
		}

		public override void CreateOrUpdate()
		{
			// This export runs before anything is sent and serves the list stage. If it returns an
			// error, null is passed on, so every period group is sent with no WorkListGUID.
			var workingListApiData = GetWorkingListApiData(RowData);
			GisGkhApiClient.ErrorMessage error = GisGkhApiClient.GetErrorMessage(workingListApiData);
			CreateWorkingList(error == null ? workingListApiData : null);

			workingListApiData = GetWorkingListApiData(RowData);
			error = GisGkhApiClient.GetErrorMessage(workingListApiData);

			// If the second export fails, the plan stage is skipped without any log entry.
			if (error == null)
			{
				// The plan stage uses a list export taken after the import above, so plan items
				// are also built for lists created by it. Lists with status C are also requested
				// and are dropped in CreateWorkingPlan.
				var workingPlanApiData = GetWorkingPlanApiData(RowData, workingListApiData.Items.Cast<exportWorkingListResultType>().ToArray());
				GisGkhApiClient.ErrorMessage errorWorkingPlan = GisGkhApiClient.GetErrorMessage(workingPlanApiData);
				CreateWorkingPlan(error == null ? workingListApiData : null, errorWorkingPlan == null ? workingPlanApiData : null);
			}
		}

		public void CreateWorkingPlan(object workingListApiData, object workingPlanApiData)
		{
			CreateWorkingPlan(Works, workingListApiData, workingPlanApiData);
		}

		public void CreateWorkingPlan(List<DataCompleteWork> works, object workingListApiData, object workingPlanApiData)
		{
			exportWorkingListResultType[] workingListApiItems = new exportWorkingListResultType[0];
			exportWorkingPlanResultType[] workingPlanApiItems = new exportWorkingPlanResultType[0];

			// When null is passed, or the data has another type, the array stays empty and no
			// plans are built, but an import request with an empty WorkingPlan array is still sent
			// below.
			if (workingListApiData is exportWorkingListResult workingListResult)
			{
				workingListApiItems = workingListResult.Items
					.Cast<exportWorkingListResultType>()
					.Where(l => l.WorkingList.WorkListStatus != WorkListStatus.C)
					.ToArray();
			}

			if (workingPlanApiData is exportWorkingPlanResult workingPlanResult)
			{
				workingPlanApiItems = workingPlanResult.Items
					.Cast<exportWorkingPlanResultType>()
					.Where(wp => workingListApiItems.Any(ai => ai.WorkingList.WorkListGUID == wp.WorkingPlan.WorkListGUID))
					.ToArray();
			}

			Client.OnLog($"	Импортируем план работ и услуг", true);
			if (works.Count == 0)
			{
				Client.OnLog($"		Работы и услуги не найдены", true);
			}
			// Every work receives the same exportHouse reference.
			foreach (var work in works)
			{
				work.exportHouse = exportHouse;
			}

			var workingPlanGroups = works.GroupBy(w => new { From = w.PeriodFrom, To = w.PeriodTo });

			var workingPlans = new List<WorkingPlanType>();
			// One WorkingPlanType is made per kept list, even when no item matches; its
			// WorkPlanItem is then empty.
			foreach (var workingList in workingListApiItems)
			{
				var workingPlanItems = new List<WorkingPlanTypeWorkPlanItem>();
				foreach (var workingListItem in workingList.WorkingList.WorkListItem)
				{
					// A list item matches a work in Works when the work's start and end fall in
					// the list's start and end months and WorkName equals the item's NSI name.
					// Only the first match is used, so a second work with the same name and period
					// is ignored. Example: a list covering months 1 to 6 with item "A" takes the
					// first work named "A" whose period is also months 1 to 6.
					var work = Works.FirstOrDefault(wr => wr.PeriodFrom.Value.Year == workingList.WorkingList.MonthYearFrom.Year &&
						wr.PeriodFrom.Value.Month == workingList.WorkingList.MonthYearFrom.Month &&
						wr.PeriodTo.Value.Year == workingList.WorkingList.MonthYearTo.Year &&
						wr.PeriodTo.Value.Month == workingList.WorkingList.MonthYearTo.Month &&
						wr.WorkName == workingListItem.WorkItemNSI.Name);
					if (work == null)
					{
						continue;
					}
					// The planned count is sent as text, and Month and Year come from the work's
					// start, so the item lands in the first month of its period.
					WorkingPlanTypeWorkPlanItem workingPlanItem = new WorkingPlanTypeWorkPlanItem
					{
						Items = new object[] { Convert.ToString(work.PlanCount) },
						Month = work.PeriodFrom.Value.Month,
						Year = (short)work.PeriodFrom.Value.Year,
						WorkListItemGUID = workingListItem.WorkListItemGUID,
						TransportGUID = ServiceHelper.GenerateGUID()
					};
					workingPlanItems.Add(workingPlanItem);
				}
				// The plan year is the list's start year, even for a list that spans two years.
				var workingPlan = new WorkingPlanType
				{
					WorkListGUID = workingList.WorkingList.WorkListGUID,
					TransportGUID = ServiceHelper.GenerateGUID(),
					Year = workingList.WorkingList.MonthYearFrom.Year,
					WorkPlanItem = workingPlanItems.ToArray()
				};
				workingPlans.Add(workingPlan);
			}
			var requestPlan = new importWorkingPlanRequest
			{
				WorkingPlan = workingPlans.ToArray()
			};

			// Unlike CreateWorkingList, errors here are only logged and not thrown; a null
			// response is logged separately.
			ImportResult resultPlan = Client.SendRequest(() => Service.importWorkingPlan(requestPlan));
			if (resultPlan != null)
			{
				GisGkhApiClient.ErrorMessage error2 = GisGkhApiClient.GetErrorMessage(resultPlan);
				if (error2 != null)
				{
					Client.OnLog(error2.Description, true);
				}
				else
				{
					Client.OnLog($"	Импорт плана работ и услуг прошел успешно", true);
				}
			}
			else
			{
				Client.OnLog($"	Ответ от сервера не получен", true);
			}
		}

		public void CreateWorkingList(object apiData)
		{
			CreateWorkingList(Works, apiData);
		}

		public void CreateWorkingList(List<DataCompleteWork> works, object apiData)
		{
			exportWorkingListResultType[] workingListApiItems = new exportWorkingListResultType[0];
			if (apiData is exportWorkingListResult workingListResult)
			{
				workingListApiItems = workingListResult.Items.Cast<exportWorkingListResultType>().ToArray();
			}

			Client.OnLog($"	Импортируем работы и услуги", true);
			if (works.Count == 0)
			{
				Client.OnLog($"		Работы и услуги не найдены", true);
			}
			foreach (var work in works)
			{
				work.exportHouse = exportHouse;
			}

			// The key uses the full nullable start and end values. Works with the same months but
			// different days form separate groups, yet both match the same exported list below. A
			// work with a null period throws at .Value.
			var workingListGroups = works.GroupBy(w => new { From = w.PeriodFrom, To = w.PeriodTo });
			foreach (var workingList in workingListGroups)
			{
				// The existing list is matched on month and year only. If none matches, the
				// request carries a null WorkListGUID.
				var workingListApiItem = workingListApiItems.FirstOrDefault(awl => awl.WorkingList.MonthYearFrom.Month == workingList.Key.From.Value.Month &&
					awl.WorkingList.MonthYearFrom.Year == workingList.Key.From.Value.Year &&
					awl.WorkingList.MonthYearTo.Month == workingList.Key.To.Value.Month &&
					awl.WorkingList.MonthYearTo.Year == workingList.Key.To.Value.Year);

				var MKD_ADDRESS_HOME_FIAS = GetDBValue<string>("HOME_FIAS");

				// The contract is read once per group. When none is found the method returns,
				// skipping this group and all later ones; groups already imported stay on the
				// service.
				var exportContractData = DataHelper.GetExportContractData(false);
				if (exportContractData == null)
				{
					Client.OnLog("Не найден действующий договор! Попробуйте его создать!", true);
					return;
				}
				var CONTRACT_GUID = exportContractData.ContractGUID;

				// Files are uploaded again for every group, before its request is built.
				Client.UploadFiles<AttachmentType>(ServiceHelper.FileService.homemanagement, DataHelper.FileHelper.GetMKDWorkingListBasePath(DataHelper.HomeRow));

				// The counter is declared inside the loop, so numbering restarts for each list.
				// Three works give Index "1", "2", "3". ToArray runs the Select at once, so each
				// work increments the counter only once.
				int index = 0;
				var workItems = workingList
					.Select(w => new importWorkingListRequestApprovedWorkingListDataWorkListItem
					{
						Index = (++index).ToString(),
						Items = w.GetItems(),
						ItemsElementName = w.GetItemsKind(),
						TransportGUID = ServiceHelper.GenerateGUID(),
						WorkItemNSI = Nsi.GetNsi<nsiRef>("59", w.WorkName)
					})
					.ToArray();

				var workingListData = new importWorkingListRequestApprovedWorkingListData
				{
					WorkListGUID = workingListApiItem?.WorkingList?.WorkListGUID,
					ContractGUID = CONTRACT_GUID,
					FIASHouseGuid = MKD_ADDRESS_HOME_FIAS,
					TransportGUID = ServiceHelper.GenerateGUID(),
					MonthYearFrom = new WorkingListBaseTypeMonthYearFrom
					{
						Month = workingList.Key.From.Value.Month,
						Year = (short)workingList.Key.From.Value.Year
					},
					MonthYearTo = new WorkingListBaseTypeMonthYearTo
					{
						Month = workingList.Key.To.Value.Month,
						Year = (short)workingList.Key.To.Value.Year
					},
					WorkListItem = workItems
				};

				var request = new importWorkingListRequest
				{
					Item = workingListData
				};
				ImportResult result = Client.SendRequest(() => Service.importWorkingList(request));
				// An error throws here and stops the remaining groups.
				GisGkhApiClient.ThrowErrorIfExists(result);

				Client.OnLog($"	Импорт работ и услуг прошел успешно", true);
			}
		}

		/// <summary>
		/// Intentionally empty; this class sends data through CreateOrUpdate instead.
		/// </summary>
		public override void Update(object apiData)
		{
		}

		public override void FillFromApi()
		{
			Client.OnLog("Получаем с сайта ГИС информацию о планах работ и услуг...", true);

			Works = new List<DataCompleteWork>();

			var workingListApiData = GetWorkingListApiData();
			GisGkhApiClient.ErrorMessage error = GisGkhApiClient.GetErrorMessage(workingListApiData);
			if (error != null)
			{
				// This code is treated as "no data": it is logged and the method returns with
				// Works empty. Any other error is thrown.
				if (error.ErrorCode == "INT002012")
				{
					Client.OnLog($"{error}", true);
					return;
				}

				GisGkhApiClient.ThrowErrorIfExists(workingListApiData);
			}

			exportWorkingListResultType[] workingListApiItems = new exportWorkingListResultType[0];
			if (workingListApiData is exportWorkingListResult workingListResult)
			{
				workingListApiItems = workingListResult.Items
					.Cast<exportWorkingListResultType>()
					.Where(l => l.WorkingList.WorkListStatus != WorkListStatus.C)
					.ToArray();
			}

			if (workingListApiItems != null && workingListApiItems.Length > 0)
			{
				// Plans are requested for all exported lists, status C included, and narrowed to
				// the kept lists just below.
				var workingPlanApiData = GetWorkingPlanApiData((workingListApiData as exportWorkingListResult)?.Items?.Cast<exportWorkingListResultType>().ToArray());
				GisGkhApiClient.ErrorMessage errorWorkingPlan = GisGkhApiClient.GetErrorMessage(workingPlanApiData);
				if (errorWorkingPlan != null)
				{
					// The same code on the plan export returns silently, leaving Works empty.
					if (errorWorkingPlan.ErrorCode == "INT002012")
					{
						return;
					}

					GisGkhApiClient.ThrowErrorIfExists(workingPlanApiData);
				}

				exportWorkingPlanResultType[] workingPlanApiItems = new exportWorkingPlanResultType[0];
				if (workingPlanApiData is exportWorkingPlanResult workingPlanResult)
				{
					workingPlanApiItems = workingPlanResult.Items
						.Cast<exportWorkingPlanResultType>()
						.Where(wp => workingListApiItems.Any(ai => ai.WorkingList.WorkListGUID == wp.WorkingPlan.WorkListGUID))
						.ToArray();
				}

				if (workingPlanApiItems != null && workingPlanApiItems.Length > 0)
				{
					foreach (var planItem in workingPlanApiItems)
					{
						// Plans were already narrowed to the GUIDs of kept lists using ordinal
						// string equality, so this lookup finds the plan's list.
						var workingListApiItem = workingListApiItems
							.Where(wl => string.CompareOrdinal(wl.WorkingList.WorkListGUID, planItem.WorkingPlan?.WorkListGUID) == 0)
							.FirstOrDefault();

						var workingListWorkListItems = workingListApiItem?.WorkingList?.WorkListItem;
						if (workingListWorkListItems != null && workingListWorkListItems.Length > 0)
						{
							// One work is added per list item, each carrying the same plan. For
							// example, a list with three items yields three works, while a list
							// with no items yields one work with a null item.
							foreach (var workingListWorkListItem in workingListWorkListItems)
							{
								Works.Add(new DataCompleteWork(DataHelper, HomeFIAS, planItem, workingListApiItem, workingListWorkListItem, true));
							}
						}
						else
						{
							Works.Add(new DataCompleteWork(DataHelper, HomeFIAS, planItem, workingListApiItem, null, true));
						}
					}
					Client.OnLog("Информация о планах работ и услуг получена", true);
				}
				else
				{
					Client.OnLog("На сайте ГИС отстствует информация о планах работ и услуг", true);
				}
			}
			else
			{
				Client.OnLog("На сайте ГИС отстствует информация о работах и услугах", true);
			}
		}

		public void SaveToDB()
		{
			Client.OnLog("Сохраняем информацию о планах работ и услуг в базу данных...", true);

			// The condition is false both for null and for an empty list.
			if (Works?.Count > 0)
			{
				foreach (DataCompleteWork work in Works)
				{
					work.SaveToDB();
				}

				Client.OnLog("Сохранение планов работ и услуг в базу данных завершено", true);
			}
			else
			{
				Client.OnLog("Не найдено ни одного плана работ и услуг", true);
			}
		}

		/// <summary>
		/// <para>GetWorkingListApiData</para>
		/// Служит для получения данных о работах на сервере ГИС
		/// </summary>
		public exportWorkingListResult GetWorkingListApiData()
		{
			return GetWorkingListApiData(RowData);
		}

		private exportWorkingListResult GetWorkingListApiData(object rowData)
		{
			// The loaded HomeFIAS is preferred. The value read from rowData is used only when
			// HomeFIAS is empty and a row exists; otherwise the empty value is sent.
			var MKD_ADDRESS_HOME_FIAS = HomeFIAS;
			if (string.IsNullOrEmpty(MKD_ADDRESS_HOME_FIAS) && rowData != null)
			{
				MKD_ADDRESS_HOME_FIAS = GetDBValue<string>("HOME_FIAS", rowData);
			}

			// Items and ItemsElementName are parallel arrays: the kind at each position names the
			// value at the same position, so reordering one without the other mislabels the
			// request. The range covers January 2000 to January 2050.
			var request = new exportWorkingListRequest
			{
				Items = new object[]
				{
					new exportWorkingListRequestMonthYearFrom()
					{
						Month = 1,
						Year = 2000
					},
					new exportWorkingListRequestMonthYearTo()
					{
						Month = 1,
						Year = 2050
					},
					MKD_ADDRESS_HOME_FIAS
				},
				ItemsElementName = new ItemsChoiceType3[]
				{
							ItemsChoiceType3.MonthYearFrom,
							ItemsChoiceType3.MonthYearTo,
							ItemsChoiceType3.FIASHouseGuid
				}
			};

			return Client.SendRequest(() => Service.exportWorkingList(request));
		}

		/// <summary>
		/// <para>GetWorkingPlanApiData</para>
		/// Служит для получения данных о плане выполнения работ на сервере ГИС
		/// </summary>
		public exportWorkingPlanResult GetWorkingPlanApiData(exportWorkingListResultType[] apiItems)
		{
			return GetWorkingPlanApiData(RowData, apiItems);
		}

		private exportWorkingPlanResult GetWorkingPlanApiData(object rowData, exportWorkingListResultType[] apiItems)
		{
			var mkdAddressHomeFias = GetDBValue<string>("HOME_FIAS");

			// One work entry is requested per list, keyed by its GUID and the year the list
			// starts.
			var request = new exportWorkingPlanRequest
			{
				work = apiItems.Select(ai => new exportWorkingPlanRequestWork
				{
					WorkListGUID = ai.WorkingList.WorkListGUID,
					Year = ai.WorkingList.MonthYearFrom.Year
				}).ToArray()
			};

			return Client.SendRequest(() => Service.exportWorkingPlan(request));
		}

		private class ProtocolRequest
		{
			public HouseManagementService.importVotingProtocolRequestProtocol Protocol;
			public string GUID;
		}
	}
}

// Stand-in for the GIS GKH SOAP API, its lists of works and work plans (services service): exportWorkingList,
// exportWorkingPlan, importWorkingList and importWorkingPlan, as the import "АПИ ГИС ЖКХ" (plan of works) and the
// export "ГИС ЖКХ (АПИ)" (lists of works, then their plans) send them, read and written with 007's proxy types.
// Its small data: a list of works of the first house for 2024 with its plan for that year, and a third house that the
// organisation manages by a management contract (Contracts.cs; lists are placed for a contract). What
// importWorkingList and importWorkingPlan send is kept and given back by exportWorkingList and exportWorkingPlan; an
// unknown house, contract or list GUID gets the service's ErrorMessage.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using HMS = GisGkhApi.HouseManagementService;
using SS = GisGkhApi.ServicesService;

namespace GisGkhApiServer
{
	public static partial class Program
	{
		// The lists of works of all houses; importWorkingList adds to them.
		static readonly List<SS.exportWorkingListResultType> workLists = new List<SS.exportWorkingListResultType>
		{
			WorkList("0c5b2444-70a0-4932-980c-b4dc0d3f02b5", "d4e5f6a7-0000-4000-8000-000000002001", 2024, 1, 2024, 12,
				Work("1", "Уборка лестничных клеток", SS.ItemsChoiceType4.Price, 350m, SS.ItemsChoiceType4.TotalCost, 4200m),
				Work("2", "Вывоз твердых бытовых отходов", SS.ItemsChoiceType4.Amount, 120m, SS.ItemsChoiceType4.Price, 25m, SS.ItemsChoiceType4.TotalCost, 3000m))
		};

		// The plans of works: list GUID and year -> the plan (how many times each work is done a month).
		static readonly Dictionary<string, SS.exportWorkingPlanResultTypeWorkingPlan> workPlans = new Dictionary<string, SS.exportWorkingPlanResultTypeWorkingPlan>
		{
			{ "d4e5f6a7-0000-4000-8000-000000002001/2024", new SS.exportWorkingPlanResultTypeWorkingPlan
			{
				WorkListGUID = "d4e5f6a7-0000-4000-8000-000000002001",
				ReportingPeriod = new[] { new SS.exportWorkingPlanResultTypeWorkingPlanReportingPeriod
				{
					MonthYear = new SS.exportWorkingPlanResultTypeWorkingPlanReportingPeriodMonthYear { Year = 2024, Month = 1 },
					WorkPlanItem = new[]
					{
						new SS.exportWorkingPlanResultTypeWorkingPlanReportingPeriodWorkPlanItem { WorkGUID = new SS.nsiRef { Name = "Уборка лестничных клеток" }, sortIndex = "1", Items = new object[] { "4" } },
						new SS.exportWorkingPlanResultTypeWorkingPlanReportingPeriodWorkPlanItem { WorkGUID = new SS.nsiRef { Name = "Вывоз твердых бытовых отходов" }, sortIndex = "2", Items = new object[] { "8" } }
					}
				} }
			} }
		};

		static SS.exportWorkingListResultType WorkList(string fias, string guid, short yearFrom, int monthFrom, short yearTo, int monthTo, params SS.exportWorkingListResultTypeWorkingListWorkListItem[] works)
		{
			return new SS.exportWorkingListResultType { WorkingList = new SS.exportWorkingListResultTypeWorkingList
			{
				WorkListGUID = guid, FIASHouseGuid = fias, ModificationDate = DateTime.Now, WorkListStatus = SS.WorkListStatus.A, WorkListItem = works,
				MonthYearFrom = new SS.WorkingListBaseTypeMonthYearFrom { Year = yearFrom, Month = monthFrom }, MonthYearTo = new SS.WorkingListBaseTypeMonthYearTo { Year = yearTo, Month = monthTo }
			} };
		}

		/// <summary>A work of a list: its index, its name in the organisation's registry 59, then pairs of a value's kind and the value.</summary>
		static SS.exportWorkingListResultTypeWorkingListWorkListItem Work(string index, string name, params object[] values)
		{
			return new SS.exportWorkingListResultTypeWorkingListWorkListItem
			{
				WorkListItemGUID = Guid.NewGuid().ToString(), Index = index, WorkItemNSI = new SS.nsiRef { Code = index, GUID = Guid.NewGuid().ToString(), Name = name },
				ItemsElementName = values.Where((v, i) => i % 2 == 0).Cast<SS.ItemsChoiceType4>().ToArray(), Items = values.Where((v, i) => i % 2 == 1).ToArray()
			};
		}

		/// <summary>A plan item's values as text (007's proxy leaves their type open: they are read as XML nodes, their xsi:type among them).</summary>
		static object[] Values(object[] items)
		{
			return (items ?? new object[0]).Select(v => (object)(v is XmlNode[] ? string.Concat(((XmlNode[])v).Where(n => !(n is XmlAttribute)).Select(n => n.InnerText)) : Convert.ToString(v, CultureInfo.InvariantCulture))).ToArray();
		}

		static SS.ErrorMessageType WorksNotFound(string what)
		{
			return new SS.ErrorMessageType { ErrorCode = "INT002012", Description = "Нет объектов для экспорта: " + what };
		}

		/// <summary>exportWorkingList: the lists of the house (or the list) named whose period lies in the months asked for.</summary>
		static object ExportWorkingList(XmlElement element)
		{
			var request = Read<SS.exportWorkingListRequest>(element);
			var named = request.Items.Select((item, i) => new { Kind = request.ItemsElementName[i], Item = item }).ToList();
			var fias = named.Where(n => n.Kind == SS.ItemsChoiceType3.FIASHouseGuid).Select(n => (string)n.Item).FirstOrDefault();
			var guid = named.Where(n => n.Kind == SS.ItemsChoiceType3.WorkListGUID).Select(n => (string)n.Item).FirstOrDefault();
			var from = named.Select(n => n.Item).OfType<SS.exportWorkingListRequestMonthYearFrom>().Select(m => m.Year * 12 + m.Month - 1).DefaultIfEmpty(0).First();
			var to = named.Select(n => n.Item).OfType<SS.exportWorkingListRequestMonthYearTo>().Select(m => m.Year * 12 + m.Month - 1).DefaultIfEmpty(int.MaxValue).First();
			Log("exportWorkingList", "FIASHouseGuid=" + fias, "WorkListGUID=" + guid);
			var found = workLists.Where(l => (fias == null || l.WorkingList.FIASHouseGuid == fias) && (guid == null || l.WorkingList.WorkListGUID == guid)
				&& l.WorkingList.MonthYearFrom.Year * 12 + l.WorkingList.MonthYearFrom.Month - 1 >= from && l.WorkingList.MonthYearTo.Year * 12 + l.WorkingList.MonthYearTo.Month - 1 <= to).ToArray();
			if (found.Length == 0) return new SS.exportWorkingListResult { Items = new object[] { WorksNotFound("перечни работ дома " + (fias ?? guid)) } };
			return new SS.exportWorkingListResult { Items = found };
		}

		/// <summary>exportWorkingPlan: the plan of each list for the year asked for.</summary>
		static object ExportWorkingPlan(XmlElement element)
		{
			var works = Read<SS.exportWorkingPlanRequest>(element).work ?? new SS.exportWorkingPlanRequestWork[0];
			Log("exportWorkingPlan", string.Join(" ", works.Select(w => "WorkListGUID=" + w.WorkListGUID + " Year=" + w.Year)));
			var unknown = works.FirstOrDefault(w => !workLists.Any(l => l.WorkingList.WorkListGUID == w.WorkListGUID));
			if (unknown != null) return new SS.exportWorkingPlanResult { Items = new object[] { WorksNotFound("перечень работ " + unknown.WorkListGUID) } };
			var plans = works.Select(w => w.WorkListGUID + "/" + w.Year).Where(workPlans.ContainsKey).Select(key => new SS.exportWorkingPlanResultType { WorkingPlan = workPlans[key] }).ToArray();
			if (plans.Length == 0) return new SS.exportWorkingPlanResult { Items = new object[] { WorksNotFound("планы работ") } };
			return new SS.exportWorkingPlanResult { Items = plans };
		}

		/// <summary>importWorkingList: a list placed for the house's management contract is kept (or replaces the one with its GUID).</summary>
		static object ImportWorkingList(XmlElement element)
		{
			var data = Read<SS.importWorkingListRequest>(element).Item;
			var items = data.WorkListItem ?? new SS.importWorkingListRequestApprovedWorkingListDataWorkListItem[0];
			Log("importWorkingList", "FIASHouseGuid=" + data.FIASHouseGuid, "ContractGUID=" + data.ContractGUID, "MonthYearFrom=" + data.MonthYearFrom.Month + "." + data.MonthYearFrom.Year,
				"MonthYearTo=" + data.MonthYearTo.Month + "." + data.MonthYearTo.Year, "WorkListGUID=" + data.WorkListGUID,
				"WorkListItem=" + string.Join("|", items.Select(w => w.Index + ":" + w.WorkItemNSI?.Name + ":" + string.Join(",", (w.Items ?? new object[0]).Select((v, i) => w.ItemsElementName[i] + "=" + Convert.ToString(v, CultureInfo.InvariantCulture))))));
			HMS.exportCAChResultTypeContract contract;
			if (!managementContracts.TryGetValue(data.FIASHouseGuid ?? "", out contract)) return new HMS.ImportResult { Items = new object[] { NotFound("договор управления дома " + data.FIASHouseGuid) } };
			if (contract.ContractGUID != data.ContractGUID) return new HMS.ImportResult { Items = new object[] { NotFound("договор управления " + data.ContractGUID) } };
			if (data.WorkListGUID != null && workLists.RemoveAll(l => l.WorkingList.WorkListGUID == data.WorkListGUID && l.WorkingList.FIASHouseGuid == data.FIASHouseGuid) == 0)
				return new HMS.ImportResult { Items = new object[] { NotFound("перечень работ " + data.WorkListGUID) } };
			var list = WorkList(data.FIASHouseGuid, data.WorkListGUID ?? Guid.NewGuid().ToString(), data.MonthYearFrom.Year, data.MonthYearFrom.Month, data.MonthYearTo.Year, data.MonthYearTo.Month,
				items.Select(w => new SS.exportWorkingListResultTypeWorkingListWorkListItem { WorkListItemGUID = Guid.NewGuid().ToString(), Index = w.Index, WorkItemNSI = w.WorkItemNSI, Items = w.Items, ItemsElementName = w.ItemsElementName }).ToArray());
			list.WorkingList.ContractGUID = data.ContractGUID;
			workLists.Add(list);
			return new HMS.ImportResult { Items = new object[] { new HMS.ImportResultCommonResult { GUID = list.WorkingList.WorkListGUID } } };
		}

		/// <summary>importWorkingPlan: the plan of a list for a year (how many times each of its works is done a month) is kept, replacing the one held.</summary>
		static object ImportWorkingPlan(XmlElement element)
		{
			var sent = Read<SS.importWorkingPlanRequest>(element).WorkingPlan ?? new SS.WorkingPlanType[0];
			foreach (var plan in sent)
			{
				var items = plan.WorkPlanItem ?? new SS.WorkingPlanTypeWorkPlanItem[0];
				Log("importWorkingPlan", "WorkListGUID=" + plan.WorkListGUID, "Year=" + plan.Year, "WorkPlanItem=" + string.Join("|", items.Select(i => i.Month + "." + i.Year + ":" + string.Join(",", Values(i.Items)))));
				var works = workLists.Where(l => l.WorkingList.WorkListGUID == plan.WorkListGUID).SelectMany(l => l.WorkingList.WorkListItem ?? new SS.exportWorkingListResultTypeWorkingListWorkListItem[0]).ToList();
				var unknown = items.FirstOrDefault(i => !works.Any(w => w.WorkListItemGUID == i.WorkListItemGUID));
				if (works.Count == 0 || unknown != null) return new HMS.ImportResult { Items = new object[] { NotFound("перечень работ " + plan.WorkListGUID + (unknown != null ? " с работой " + unknown.WorkListItemGUID : "")) } };
				workPlans[plan.WorkListGUID + "/" + plan.Year] = new SS.exportWorkingPlanResultTypeWorkingPlan
				{
					WorkListGUID = plan.WorkListGUID,
					ReportingPeriod = items.GroupBy(i => new { i.Year, i.Month }).Select(g => new SS.exportWorkingPlanResultTypeWorkingPlanReportingPeriod
					{
						MonthYear = new SS.exportWorkingPlanResultTypeWorkingPlanReportingPeriodMonthYear { Year = g.Key.Year, Month = g.Key.Month },
						WorkPlanItem = g.Select(i =>
						{
							var work = works.First(w => w.WorkListItemGUID == i.WorkListItemGUID);
							return new SS.exportWorkingPlanResultTypeWorkingPlanReportingPeriodWorkPlanItem { WorkGUID = work.WorkItemNSI, sortIndex = work.Index, Items = Values(i.Items) };
						}).ToArray()
					}).ToArray()
				};
			}
			return Imported(sent.Length);
		}
	}
}

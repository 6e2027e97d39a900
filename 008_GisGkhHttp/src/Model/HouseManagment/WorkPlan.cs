/*
 * Maps the JSON of a yearly work plan and the requests around it. WorkPlanRequest names a plan by
 * workListGuid and year, and WorkPlanResult returns it under workPlan. WorkPlanSaveOrEditRequest
 * wraps a WorkPlan under the same key, so a plan taken from a result can be placed in it
 * unchanged. A WorkPlan holds WorkPlanItem entries, each linking a Work, WorkType and Okei with
 * its MonthlyWork array. Every property ignores nulls, so members left unset are simply not
 * written.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.HouseManagment
{
	public class WorkPlanItem
	{
		[JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
		public string Guid { get; set; }

		/// <summary>
		/// The members typed object take any JSON value as it comes, with a number boxed as long,
		/// so callers must check the runtime type before using them.
		/// </summary>
		[JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
		public object LastUpdateUnixTime { get; set; }

		[JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
		public string LastUpdateDate { get; set; }

		[JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
		public object CreateDate { get; set; }

		[JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
		public object ReadOnly { get; set; }

		[JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
		public object Active { get; set; }

		/// <summary>
		/// This array stays null when the key is absent, so it must be checked before iterating.
		/// </summary>
		[JsonProperty("monthlyWorks", NullValueHandling = NullValueHandling.Ignore)]
		public MonthlyWork[] MonthlyWorks { get; set; }

		[JsonProperty("unit", NullValueHandling = NullValueHandling.Ignore)]
		public string Unit { get; set; }

		[JsonProperty("countInWorkList", NullValueHandling = NullValueHandling.Ignore)]
		public int? CountInWorkList { get; set; }

		[JsonProperty("isCompletedWork", NullValueHandling = NullValueHandling.Ignore)]
		public object IsCompletedWork { get; set; }

		/// <summary>
		/// Nullable, so items without a sortIndex keep null. This property only reads and writes
		/// the value and does no ordering itself.
		/// </summary>
		[JsonProperty("sortIndex", NullValueHandling = NullValueHandling.Ignore)]
		public int? SortIndex { get; set; }

		[JsonProperty("work", NullValueHandling = NullValueHandling.Ignore)]
		public Work Work { get; set; }

		[JsonProperty("workType", NullValueHandling = NullValueHandling.Ignore)]
		public WorkType WorkType { get; set; }

		[JsonProperty("okei", NullValueHandling = NullValueHandling.Ignore)]
		public Okei Okei { get; set; }
	}

	public class WorkPlan
	{
		[JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
		public string Guid { get; set; }

		[JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
		public object LastUpdateUnixTime { get; set; }

		[JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
		public string LastUpdateDate { get; set; }

		[JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
		public object CreateDate { get; set; }

		/// <summary>
		/// On the plan this flag is a bool?, while WorkPlanItem and WorkPlanResult keep readOnly as
		/// object.
		/// </summary>
		[JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
		public bool? ReadOnly { get; set; }

		[JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
		public object Active { get; set; }

		[JsonProperty("workListGuid", NullValueHandling = NullValueHandling.Ignore)]
		public string WorkListGuid { get; set; }

		[JsonProperty("year", NullValueHandling = NullValueHandling.Ignore)]
		public int? Year { get; set; }

		/// <summary>
		/// This array stays null when the key is absent or null.
		/// </summary>
		[JsonProperty("workPlanItems", NullValueHandling = NullValueHandling.Ignore)]
		public WorkPlanItem[] WorkPlanItems { get; set; }

		[JsonProperty("address", NullValueHandling = NullValueHandling.Ignore)]
		public object Address { get; set; }
	}

	public class WorkPlanResult
	{
		[JsonProperty("responseTimestamp", NullValueHandling = NullValueHandling.Ignore)]
		public object ResponseTimestamp { get; set; }
		
		[JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
		public object ReadOnly { get; set; }
		
		[JsonProperty("workPlan", NullValueHandling = NullValueHandling.Ignore)]
		public WorkPlan WorkPlan { get; set; }
	}

	/// <summary>
	/// Leaving either field null removes that key from the request body. For example, setting only
	/// Year to 2023 writes just {"year":2023}.
	/// </summary>
	public class WorkPlanRequest
	{
		[JsonProperty("workListGuid", NullValueHandling = NullValueHandling.Ignore)]
		public string WorkListGuid { get; set; }

		[JsonProperty("year", NullValueHandling = NullValueHandling.Ignore)]
		public int? Year { get; set; }
	}

	/// <summary>
	/// The property is named WorkPlanData, but its JSON key is workPlan.
	/// </summary>
	public class WorkPlanSaveOrEditRequest
	{
		[JsonProperty("workPlan", NullValueHandling = NullValueHandling.Ignore)]
		public WorkPlan WorkPlanData { get; set; }
	}
}

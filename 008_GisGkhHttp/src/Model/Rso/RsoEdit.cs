/*
 * Carries an edit request for one agreement. AgreementGuid names the target and has no
 * null-skipping setting of its own, while LastUpdate, the RsoNew agreement body,
 * PlannedVolumesAndFeedMode and QualityMetrics are each left out of serialized JSON when null. The
 * request therefore holds only the parts that are set.
 */
using System.Collections.Generic;
using System.Reflection;
using GisGkhHttp.Model.Person;
using GisGkhHttp.Model.Rso.Metric;
using GisGkhHttp.Model.Rso.PVAFM;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Rso
{
	[Obfuscation(Feature = "trigger", Exclude = false)]
	public class RsoEdit
	{
		[JsonProperty("agreementGuid")]
		public string AgreementGuid { get; set; }

		[JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
		public long? LastUpdate { get; set; }

		[JsonProperty("agreement", NullValueHandling = NullValueHandling.Ignore)]
		public RsoNew Agreement { get; set; }

		[JsonProperty("plannedVolumesAndFeedMode", NullValueHandling = NullValueHandling.Ignore)]
		public PlannedVolumesAndFeedMode PlannedVolumesAndFeedMode { get; set; }

		[JsonProperty("qualityMetrics", NullValueHandling = NullValueHandling.Ignore)]
		public List<RsoMetricData> QualityMetrics { get; set; }
	}
}

/*
 * One metric attached to a house and agreement. It ties a service and resource to a metric with
 * start and end values, a measure and a value type. Guid, lastUpdate, sortIndex, booleanValue,
 * valueEnd and the house root guid are dropped from written JSON when null. The rest are always
 * written.
 */
using System;
using GisGkhHttp.Model.Rso.Enums;
using GisGkhHttp.Model.Rso.PVAFM;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Rso.Metric
{
  [System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
  public class RsoMetricData
  {
    /// <summary>
    /// Omitted when null, so a new metric can be sent without an identity.
    /// </summary>
    [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
    public string Guid { get; set; }
		
    [JsonProperty("lastUpdate", NullValueHandling = NullValueHandling.Ignore)]
    public int? LastUpdate { get; set; }

    [JsonProperty("agreementGuid")]
    public string AgreementGuid { get; set; }

    [JsonProperty("municipalService")]
    public CommunalService MunicipalService { get; set; }

    [JsonProperty("municipalResource")]
    public CommunalResource MunicipalResource { get; set; }

    [JsonProperty("metric")]
    public PVAFM.Metric Metric { get; set; }

    /// <summary>
    /// Values are strings whatever the value type, so numeric ones must be parsed by the caller.
    /// </summary>
    [JsonProperty("valueStart")]
    public string ValueStart { get; set; }

    [JsonProperty("measure")]
    public Measure Measure { get; set; }

    [JsonProperty("metricType")]
    public string MetricType { get; set; }

    /// <summary>
    /// Written as the enum member name. Not nullable, so an unset value sends the default member.
    /// </summary>
    [JsonProperty("valueType")]
    [JsonConverter(typeof(StringEnumConverter))]
    public DRsoFieldType ValueType { get; set; }

    [JsonProperty("additionalInfo")]
    public string AdditionalInfo { get; set; }

    [JsonProperty("sortIndex", NullValueHandling = NullValueHandling.Ignore)]
    public int? SortIndex { get; set; }

	[JsonProperty("booleanValue", NullValueHandling = NullValueHandling.Ignore)]
	public bool? BooleanValue { get; set; }

	[JsonProperty("valueEnd", NullValueHandling = NullValueHandling.Ignore)]
	public string ValueEnd { get; set; }

	[JsonProperty("rsoHouseRootGuid", NullValueHandling = NullValueHandling.Ignore)]  
	public string RsoHouseRootGuid { get; set; }
	}
}

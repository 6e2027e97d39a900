/*
 * Shapes a house payload written as JSON by Newtonsoft.Json, with NullValueHandling.Ignore on
 * every member. Any member left null is omitted from the output rather than sent as null, so
 * callers set only the keys they mean to send. On reading, a JSON null leaves the member at its
 * current value. Types largely follow HouseData, except that TotalSquare is a string and the
 * read-only flags are nullable, so values copied across may need conversion.
 */
using GisGkhHttp.Model.Houses.AdditionalClasses;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Houses
{
  public class HouseNew
  {
    /// <summary>
    /// HouseGuid is a public field rather than a property, and JsonProperty applies to it the same
    /// way. Because it is typed object, its JSON form follows the assigned runtime type: a string
    /// or a System.Guid is written as a JSON string, and null drops the key.
    /// </summary>
    [JsonProperty("houseGuid", NullValueHandling = NullValueHandling.Ignore)]
    public object HouseGuid;

    [JsonProperty("rosreestrRootGuid", NullValueHandling = NullValueHandling.Ignore)]
    public string RosreestrRootGuid { get; set; }

    [JsonProperty("cadastreNumber", NullValueHandling = NullValueHandling.Ignore)]
    public string CadastreNumber { get; set; }

    /// <summary>
    /// Because the member is a string, TotalSquare is written as a JSON string rather than a
    /// number. For example, assigning 54.3.ToString(CultureInfo.InvariantCulture) produces
    /// "totalSquare":"54.3".
    /// </summary>
    [JsonProperty("totalSquare", NullValueHandling = NullValueHandling.Ignore)]
    public string TotalSquare { get; set; }

    /// <summary>
    /// Leaving a flag null omits its key entirely, whereas false is still written as false.
    /// </summary>
    [JsonProperty("totalSquareReadOnly", NullValueHandling = NullValueHandling.Ignore)]
    public bool? TotalSquareReadOnly { get; set; }

    [JsonProperty("houseCondition", NullValueHandling = NullValueHandling.Ignore)]
    public HouseCondition HouseCondition { get; set; }

    [JsonProperty("operationYear", NullValueHandling = NullValueHandling.Ignore)]
    public int? OperationYear { get; set; }

    [JsonProperty("operationYearReadOnly", NullValueHandling = NullValueHandling.Ignore)]
    public bool? OperationYearReadOnly { get; set; }

    [JsonProperty("houseManagementType", NullValueHandling = NullValueHandling.Ignore)]
    public HouseManagementType HouseManagementType { get; set; }

    [JsonProperty("floorCount", NullValueHandling = NullValueHandling.Ignore)]
    public string FloorCount { get; set; }

    [JsonProperty("floorCountReadOnly", NullValueHandling = NullValueHandling.Ignore)]
    public bool? FloorCountReadOnly { get; set; }

    [JsonProperty("undergroundFloorCount", NullValueHandling = NullValueHandling.Ignore)]
    public string UndergroundFloorCount { get; set; }

    [JsonProperty("undergroundFloorCountReadOnly", NullValueHandling = NullValueHandling.Ignore)]
    public bool? UndergroundFloorCountReadOnly { get; set; }

    [JsonProperty("olsonTZ", NullValueHandling = NullValueHandling.Ignore)]
    public OlsonTZ OlsonTZ { get; set; }

    [JsonProperty("culturalHeritage", NullValueHandling = NullValueHandling.Ignore)]
    public bool? CulturalHeritage { get; set; }

    [JsonProperty("culturalHeritageReadOnly", NullValueHandling = NullValueHandling.Ignore)]
    public bool? CulturalHeritageReadOnly { get; set; }

    [JsonProperty("cadastreNumberIsAbsent", NullValueHandling = NullValueHandling.Ignore)]
    public bool? CadastreNumberIsAbsent { get; set; }

    [JsonProperty("oktmo", NullValueHandling = NullValueHandling.Ignore)]
    public Oktmo Oktmo { get; set; }

    /// <summary>
    /// A null Params omits the key, while an empty array is still written as [].
    /// </summary>
    [JsonProperty("params", NullValueHandling = NullValueHandling.Ignore)]
    public Param[] Params { get; set; }

    [JsonProperty("houseType", NullValueHandling = NullValueHandling.Ignore)]
    public HouseType HouseType { get; set; }

    [JsonProperty("address", NullValueHandling = NullValueHandling.Ignore)]
    public Address Address { get; set; }

    [JsonProperty("blockedHouse", NullValueHandling = NullValueHandling.Ignore)]
    public bool? BlockedHouse { get; set; }

    [JsonProperty("lifeCycleStage", NullValueHandling = NullValueHandling.Ignore)]
    public LifeCycleStageInfo LifeCycleStage { get; set; }

    /// <summary>
    /// Typed object, so the written JSON follows the assigned value: true writes a boolean and a
    /// string writes a string.
    /// </summary>
    [JsonProperty("createNonResidentialApartments", NullValueHandling = NullValueHandling.Ignore)]
    public object CreateNonResidentialApartments { get; set; }
  }
}

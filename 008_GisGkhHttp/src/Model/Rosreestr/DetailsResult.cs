/*
 * Plain JSON models for a realty-details lookup, mapped through Newtonsoft JSON property names.
 * DetailsSearch is the request body: a list of root guids. DetailsResult is the reply. It holds an
 * array of RealtyList records. Each record nests an Address, an ApartmentAssignation, a
 * CadastralCost and a Register. The Register in turn wraps a RegisterNumber with its array of
 * OldNumberList entries. No type holds logic. Every value arrives as the JSON gives it: dates stay
 * strings and loosely typed fields stay as object.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace GisGkhHttp.Model.Rosreestr
{
	/// <summary>
	/// Root of the details reply. Any property whose key is absent from the JSON stays null,
	/// including the realty array, so callers must null-check before iterating.
	/// </summary>
	[System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
	public class DetailsResult
	{
		/// <summary>
		/// Null when the key is missing or set to null. It is an empty array only when the JSON
		/// sends [].
		/// </summary>
		[JsonProperty("realtyList")]
		public RealtyList[] RealtyList { get; set; }

		[JsonProperty("responseTimestamp")]
		public string ResponseTimestamp { get; set; }

		/// <summary>
		/// Fields typed object take whatever JSON shape arrives: a string, a number, a bool, or a
		/// JObject/JArray token. Code reading them has to test the runtime type.
		/// </summary>
		[JsonProperty("sourceType")]
		public object SourceType { get; set; }
	}

	/// <summary>
	/// Address of one realty record. Its parts come as separate name and type pairs, such as city
	/// name and city type, and are not combined here.
	/// </summary>
	[System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
	public class Address
	{
		[JsonProperty("apartmentNumber")]
		public string ApartmentNumber { get; set; }

		[JsonProperty("apartmentType")]
		public string ApartmentType { get; set; }

		[JsonProperty("buildingNumber")]
		public object BuildingNumber { get; set; }

		[JsonProperty("buildingType")]
		public object BuildingType { get; set; }

		[JsonProperty("cityName")]
		public string CityName { get; set; }

		[JsonProperty("cityType")]
		public string CityType { get; set; }

		/// <summary>
		/// Date fields are plain strings, with no parsing or format check. Comparing them as dates
		/// needs explicit conversion by the caller.
		/// </summary>
		[JsonProperty("createDate")]
		public string CreateDate { get; set; }

		[JsonProperty("districtName")]
		public object DistrictName { get; set; }

		[JsonProperty("districtType")]
		public object DistrictType { get; set; }

		[JsonProperty("guid")]
		public string Guid { get; set; }

		[JsonProperty("houseNumber")]
		public string HouseNumber { get; set; }

		[JsonProperty("houseType")]
		public string HouseType { get; set; }

		/// <summary>
		/// The classifier codes here and below are kept as strings, so leading zeros survive.
		/// </summary>
		[JsonProperty("kladrCode")]
		public string KladrCode { get; set; }

		[JsonProperty("lastEventDate")]
		public string LastEventDate { get; set; }

		[JsonProperty("localityName")]
		public object LocalityName { get; set; }

		[JsonProperty("localityType")]
		public object LocalityType { get; set; }

		[JsonProperty("notes")]
		public string Notes { get; set; }

		[JsonProperty("okatoCode")]
		public string OkatoCode { get; set; }

		[JsonProperty("other")]
		public object Other { get; set; }

		[JsonProperty("postalCode")]
		public object PostalCode { get; set; }

		[JsonProperty("regionCode")]
		public string RegionCode { get; set; }

		[JsonProperty("regionName")]
		public string RegionName { get; set; }

		[JsonProperty("regionType")]
		public string RegionType { get; set; }

		[JsonProperty("rootGuid")]
		public string RootGuid { get; set; }

		[JsonProperty("sovietVillageName")]
		public object SovietVillageName { get; set; }

		[JsonProperty("sovietVillageType")]
		public object SovietVillageType { get; set; }

		[JsonProperty("streetName")]
		public string StreetName { get; set; }

		[JsonProperty("streetType")]
		public string StreetType { get; set; }

		[JsonProperty("structNumber")]
		public object StructNumber { get; set; }

		[JsonProperty("structType")]
		public object StructType { get; set; }

		[JsonProperty("urbanDistrictName")]
		public object UrbanDistrictName { get; set; }

		[JsonProperty("urbanDistrictType")]
		public object UrbanDistrictType { get; set; }

		[JsonProperty("versionNumber")]
		public string VersionNumber { get; set; }
	}

	/// <summary>
	/// Assignation block of a realty record. TotalAssets is untyped, so it may come as a number or
	/// a string.
	/// </summary>
	[System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
	public class ApartmentAssignation
	{
		[JsonProperty("apartmentAssignationType")]
		public string ApartmentAssignationType { get; set; }

		[JsonProperty("apartmentType")]
		public string ApartmentType { get; set; }

		[JsonProperty("totalAssets")]
		public object TotalAssets { get; set; }
	}

	/// <summary>
	/// Every field is object-typed, so Value may be a JSON number or a string. Unit is needed to
	/// read Value correctly.
	/// </summary>
	[System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
	public class CadastralCost
	{
		[JsonProperty("approvalAct")]
		public object ApprovalAct { get; set; }

		[JsonProperty("approvalDate")]
		public object ApprovalDate { get; set; }

		[JsonProperty("enteringDate")]
		public object EnteringDate { get; set; }

		[JsonProperty("unit")]
		public object Unit { get; set; }

		[JsonProperty("valuationDate")]
		public object ValuationDate { get; set; }

		[JsonProperty("value")]
		public object Value { get; set; }
	}

	/// <summary>
	/// Despite the plural name, this is one entry; RegisterNumber holds an array of them.
	/// </summary>
	[System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
	public class OldNumberList
	{
		[JsonProperty("authority")]
		public object Authority { get; set; }

		[JsonProperty("date")]
		public object Date { get; set; }

		[JsonProperty("number")]
		public string Number { get; set; }

		[JsonProperty("numberType")]
		public string NumberType { get; set; }
	}

	/// <summary>
	/// Registration numbers of a realty record. The parent cadastral number links it to an
	/// enclosing object, and the old numbers are kept as an array.
	/// </summary>
	[System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
	public class RegisterNumber
	{
		[JsonProperty("cadastralNumber")]
		public string CadastralNumber { get; set; }

		[JsonProperty("cadastralNumberParent")]
		public string CadastralNumberParent { get; set; }

		[JsonProperty("oldNumberList")]
		public OldNumberList[] OldNumberList { get; set; }

		[JsonProperty("regDate")]
		public object RegDate { get; set; }

		[JsonProperty("status")]
		public string Status { get; set; }

		[JsonProperty("unregDate")]
		public object UnregDate { get; set; }
	}

	/// <summary>
	/// Thin wrapper, so a realty record reaches its numbers through Register.RegisterNumber; both
	/// levels may be null.
	/// </summary>
	[System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
	public class Register
	{
		[JsonProperty("registerNumber")]
		public RegisterNumber RegisterNumber { get; set; }
	}

	/// <summary>
	/// Despite the name, one realty record; DetailsResult holds an array of these.
	/// </summary>
	[System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
	public class RealtyList
	{
		/// <summary>
		/// A non-nullable bool is false when the key is missing. A JSON null here makes Newtonsoft
		/// throw during deserialization.
		/// </summary>
		[JsonProperty("actual")]
		public bool Actual { get; set; }

		[JsonProperty("address")]
		public Address Address { get; set; }

		[JsonProperty("apartmentAssignation")]
		public ApartmentAssignation ApartmentAssignation { get; set; }

		/// <summary>
		/// Nullable, so a missing or null area stays null rather than becoming 0; code must tell
		/// "unknown" from "zero".
		/// </summary>
		[JsonProperty("area")]
		public double? Area { get; set; }

		[JsonProperty("baseType")]
		public object BaseType { get; set; }

		[JsonProperty("buildingCadastralNumber")]
		public string BuildingCadastralNumber { get; set; }

		[JsonProperty("cadastralCost")]
		public CadastralCost CadastralCost { get; set; }

		/// <summary>
		/// List fields are arrays of untyped items; each element is whatever token the JSON
		/// carried.
		/// </summary>
		[JsonProperty("contactorList")]
		public object[] ContactorList { get; set; }

		[JsonProperty("createDate")]
		public string CreateDate { get; set; }

		[JsonProperty("culturalHeritage")]
		public object CulturalHeritage { get; set; }

		[JsonProperty("dateUpload")]
		public object DateUpload { get; set; }

		[JsonProperty("encumbranceList")]
		public object[] EncumbranceList { get; set; }

		[JsonProperty("flatCadastralNumber")]
		public object FlatCadastralNumber { get; set; }

		[JsonProperty("guid")]
		public string Guid { get; set; }

		[JsonProperty("houseRegistryGuids")]
		public object[] HouseRegistryGuids { get; set; }

		[JsonProperty("kkCadastralNumber")]
		public object KkCadastralNumber { get; set; }

		[JsonProperty("lastEventDate")]
		public string LastEventDate { get; set; }

		[JsonProperty("name")]
		public string Name { get; set; }

		[JsonProperty("notes")]
		public object Notes { get; set; }

		[JsonProperty("numberFloor")]
		public object NumberFloor { get; set; }

		[JsonProperty("ownerContactsList")]
		public object[] OwnerContactsList { get; set; }

		[JsonProperty("position")]
		public object Position { get; set; }

		[JsonProperty("register")]
		public Register Register { get; set; }

		[JsonProperty("rightList")]
		public object[] RightList { get; set; }

		[JsonProperty("rootGuid")]
		public string RootGuid { get; set; }

		[JsonProperty("storeyList")]
		public object[] StoreyList { get; set; }

		[JsonProperty("subApartmentList")]
		public object[] SubApartmentList { get; set; }

		[JsonProperty("versionNumber")]
		public string VersionNumber { get; set; }
	}

	/// <summary>
	/// Request body for the details lookup. With no null handling set, an unset list is written as
	/// "realtyRootGuidList": null, not omitted.
	/// </summary>
	[System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
	public class DetailsSearch
	{
		[JsonProperty("realtyRootGuidList")]
		public List<string> RealtyRootGuidList { get; set; }
	}

}

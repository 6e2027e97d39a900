/*
 * NonResidentialPremise maps one premise record from JSON, with a nested ApartmentCategory, an
 * array of Param entries and mostly nullable value types. Its flags and totalSquare are bool? and
 * double?, so a null or missing key stays null rather than becoming false or 0. Four keys are
 * marked NullValueHandling.Ignore and are left out when written as null, while the others still
 * write explicit nulls under default settings.
 */
using Newtonsoft.Json;
using System;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
	[Obfuscation(Feature = "trigger", Exclude = false)]
	public class NonResidentialPremise
	{
		[JsonProperty("apartmentCategory")]
		public ApartmentCategory ApartmentCategory { get; set; }

		[JsonProperty("apartmentUid")]
		public string ApartmentUid { get; set; }

		[JsonProperty("cadastreNumber")]
		public string CadastreNumber { get; set; }

		[JsonProperty("cadastreNumberIsAbsent")]
		public bool? CadastreNumberIsAbsent { get; set; }

		[JsonProperty("commonProperty")]
		public bool? CommonProperty { get; set; }

		[JsonProperty("commonPropertyReadOnly", NullValueHandling = NullValueHandling.Ignore)]
		public bool? CommonPropertyReadOnly { get; set; }

		[JsonProperty("confirmedBySupplier")]
		public bool? ConfirmedBySupplier { get; set; }

		[JsonProperty("flatNumber")]
		public string FlatNumber { get; set; }

		[JsonProperty("flatNumberReadOnly", NullValueHandling = NullValueHandling.Ignore)]
		public bool? FlatNumberReadOnly { get; set; }

		/// <summary>
		/// Guid is object here while HouseGuid is a string, so the premise's own guid may come back
		/// as any JSON token.
		/// </summary>
		[JsonProperty("guid")]
		public object Guid { get; set; }

		[JsonProperty("houseGuid")]
		public string HouseGuid { get; set; }

		[JsonProperty("params")]
		public Param[] Params { get; set; }

		[JsonProperty("parentCadastreNumber")]
		public object ParentCadastreNumber { get; set; }

		[JsonProperty("rosreestrRootGuid", NullValueHandling = NullValueHandling.Ignore)]
		public string RosreestrRootGuid { get; set; }

		[JsonProperty("totalSquare")]
		public double? TotalSquare { get; set; }

		[JsonProperty("totalSquareReadOnly", NullValueHandling = NullValueHandling.Ignore)]
		public bool? TotalSquareReadOnly { get; set; }
	}
}

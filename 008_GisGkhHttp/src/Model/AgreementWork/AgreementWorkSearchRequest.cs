/*
 * Builds the JSON body of an agreement search that can be narrowed to one house, where every
 * criterion left null is left out of the output.
 */
using System.Reflection;

using Newtonsoft.Json;
namespace GisGkhHttp.Model.AgreementWork
{
	[Obfuscation(Feature = "trigger", Exclude = false)]
	public class AddressSearchCriteria
	{
		/// <summary>
		/// Only HouseRef is filled by AgreementWorkSearchRequest. The other three stay null and so
		/// are not written.
		/// </summary>
		[JsonProperty("regionRef", NullValueHandling = NullValueHandling.Ignore)]
		public Ref RegionRef { get; set; }

		[JsonProperty("cityRef", NullValueHandling = NullValueHandling.Ignore)]
		public Ref CityRef { get; set; }

		[JsonProperty("streetRef", NullValueHandling = NullValueHandling.Ignore)]
		public Ref StreetRef { get; set; }

		[JsonProperty("houseRef", NullValueHandling = NullValueHandling.Ignore)]
		public Ref HouseRef { get; set; }
	}

	[Obfuscation(Feature = "trigger", Exclude = false)]
	public class AgreementWorkSearchRequest
	{
		[JsonProperty("addressSearchCriteria", NullValueHandling = NullValueHandling.Ignore)]
		public AddressSearchCriteria AddressSearchCriteria { get; set; }


		/// <summary>
		/// A null or empty fias leaves AddressSearchCriteria null, so the body serializes as {}.
		/// Any other value produces addressSearchCriteria holding only houseRef, with its Code set
		/// to that value.
		/// </summary>
		public AgreementWorkSearchRequest(
			string fias)
		{
			if (!string.IsNullOrEmpty(fias))
			{
				this.AddressSearchCriteria = new AddressSearchCriteria
				{
					HouseRef = new Ref
					{
						Code = fias
					}
				};
			}
		}
	}
}

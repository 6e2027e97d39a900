/*
 * Request body for creating houses: an agreement guid plus a wrapped list of elements. Each
 * element holds a FIAS address and its house services.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GisGkhHttp.Model.Rso.House
{
	[System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
	public class RsoHouseCreate
	{
		/// <summary>
		/// The extra ManagedObjectList level yields JSON of the form
		/// {"managedObjectList":{"elementList":[...]}}.
		/// </summary>
		[JsonProperty("managedObjectList")]
		public ManagedObjectList ManagedObjectList { get; set; }

		[JsonProperty("agreementGuid")]
		public string AgreementGuid { get; set; }
	}

	[System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
	public class ManagedObjectList
	{
		[JsonProperty("elementList")]
		public List<ElementList> ElementList { get; set; }
	}

	[System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
	public class ElementList
	{
		[JsonProperty("fiasHouseAddress")]
		public FiasHouseAddress FiasHouseAddress { get; set; }

		[JsonProperty("rsoHouseServiceList")]
		public List<RsoHouseServiceList> RsoHouseServiceList { get; set; }
	}
}

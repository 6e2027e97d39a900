/*
 * One house record as returned by the house list. It holds the FIAS address, the services, the
 * house type, flags, the optional room and apartment numbers and general metrics. Update refreshes
 * the record in place by fetching the list again and copying the entry with the same Guid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GisGkhHttp.Model.Rso.Metric;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Rso.House
{
	[System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
	public class RsoHouseData
	{
		[JsonProperty("guid")]
		public string Guid { get; set; }

		/// <summary>
		/// Non-nullable; a missing key reads as 0.
		/// </summary>
		[JsonProperty("lastUpdate")]
		public int LastUpdate { get; set; }

		[JsonProperty("rootEntityGuid")]
		public string RootEntityGuid { get; set; }

		[JsonProperty("fiasHouseAddress")]
		public FiasHouseAddress FiasHouseAddress { get; set; }

		[JsonProperty("rsoHouseServiceList")]
		public List<RsoHouseServiceList> RsoHouseServiceList { get; set; }

		[JsonProperty("roomNumberManual")]
		public bool RoomNumberManual { get; set; }

		[JsonProperty("apartmentNumberManual")]
		public bool ApartmentNumberManual { get; set; }

		[JsonProperty("houseType")]
		public HouseType HouseType { get; set; }

		[JsonProperty("annuledInHomeManagement")]
		public bool AnnuledInHomeManagement { get; set; }

		/// <summary>
		/// Nullable and omitted when null, unlike the plain bool flags around it, which are always
		/// written.
		/// </summary>
		[JsonProperty("terracedHouse", NullValueHandling = NullValueHandling.Ignore)]
		public bool? TerracedHouse { get; set; }

		[JsonProperty("differentMetrics")]
		public bool DifferentMetrics { get; set; }

		/// <summary>
		/// Nullable but with no ignore setting, so null is written explicitly.
		/// </summary>
		[JsonProperty("aggregatesOrAggregated")]
		public bool? AggregatesOrAggregated { get; set; }

		[JsonProperty("roomNumber", NullValueHandling = NullValueHandling.Ignore)]
		public string RoomNumber { get; set; }

		[JsonProperty("apartmentNumber", NullValueHandling = NullValueHandling.Ignore)]
		public string ApartmentNumber { get; set; }
		[JsonProperty("generalMetrics", NullValueHandling = NullValueHandling.Ignore)]
		public List<RsoMetricData> GeneralMetrics { get; set; }
		[JsonProperty("puInfoPlacedByRso", NullValueHandling = NullValueHandling.Ignore)]
		public bool? PuInfoPlacedByRso { get; set; }


		/// <summary>
		/// Loads the house list for the given version guid and picks the element whose Guid equals
		/// this one, by ordinal ==. It then passes that element and this object to CopyProperties.
		/// With no match, FirstOrDefault passes null as the source. A null ElementList makes Where
		/// throw ArgumentNullException.
		/// </summary>
		public void Update(ProfileDataHelper pdf, string versionInfoDTOGuid)
		{
			Helpers.Extensions.CopyProperties(pdf.Service.GetRsoHouseList(versionInfoDTOGuid).ElementList.Where(p=>p.Guid==Guid).FirstOrDefault(),this);
		}
	}
}

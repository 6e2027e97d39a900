using GisGkhHttp.Model;

namespace GisGkhHttp.Fias
{
    /// <summary>
    /// A house with the address levels above it, as found in the portal's address register.
    /// </summary>
    public class FiasHouse
    {
        public GisSearch.Region Region { get; set; }
        public GisSearch.Area Area { get; set; }
        public GisSearch.City City { get; set; }
        public GisSearch.Settlement Settlement { get; set; }
        public GisSearch.PlanningStructureElement PlanningStructureElement { get; set; }
        public GisSearch.Street Street { get; set; }
        public GisSearch.House House { get; set; }

        /// <summary>
        /// Takes the address levels of a house found in the house register; the house itself is
        /// looked up afterwards.
        /// </summary>
        public void FiasHouseConvert(Address address)
        {
            if (address == null) return;
            if (address.Region != null) Region = new GisSearch.Region { AoGuid = address.Region.AoGuid ?? address.Region.Code, Guid = address.Region.Guid };
            if (address.Area != null) Area = new GisSearch.Area { AoGuid = address.Area.AoGuid ?? address.Area.Code, Code = address.Area.Code, Guid = address.Area.Guid };
            if (address.City != null) City = new GisSearch.City { AoGuid = address.City.AoGuid ?? address.City.Code, Guid = address.City.Guid };
            if (address.Settlement != null) Settlement = new GisSearch.Settlement { AoGuid = address.Settlement.AoGuid ?? address.Settlement.Code, Guid = address.Settlement.Guid };
            if (address.PlanningStructureElement != null) PlanningStructureElement = new GisSearch.PlanningStructureElement { AoGuid = address.PlanningStructureElement.AoGuid ?? address.PlanningStructureElement.Code, Guid = address.PlanningStructureElement.Guid };
            if (address.Street != null) Street = new GisSearch.Street { AoGuid = address.Street.AoGuid ?? address.Street.Code, Guid = address.Street.Guid };
        }
    }
}

/*
 * Builds endpoint paths as a service root followed by an endpoint path. ResourceBase joins the two
 * once in its constructor and exposes the result through Resource, whose private setter keeps it
 * fixed afterwards. Each subclass holds one root of the form "/<service>/api/rest/services" and
 * passes it along with the caller's path, e.g. new NsiResource("/items") gives
 * "/nsi/api/rest/services/items".
 */
namespace GisGkhHttp.Resource
{
    public class ResourceBase
    {
        public string Resource { get; private set; }

        /// <summary>
        /// Plain concatenation with no separator added, so url must begin with "/"; a null part
        /// counts as empty in C# string concatenation.
        /// </summary>
        public ResourceBase(string url, string baseUrl)
        {
            Resource = baseUrl + url;
        }
    }

    /// <summary>
    /// Every subclass below has the same shape and differs only in the value of its static BaseUrl.
    /// </summary>
    class OrgNsiResource : ResourceBase
    {
        static string BaseUrl = "/orgnsi/api/rest/services";
        public OrgNsiResource(string Url) : base(Url, BaseUrl) { }
    }

    class NsiResource : ResourceBase
    {
        static string BaseUrl = "/nsi/api/rest/services";
        public NsiResource(string Url) : base(Url, BaseUrl) { }
    }

    class WorkPlanningResource : ResourceBase
    {
        static string BaseUrl = "/workplanning/api/rest/services";
        public WorkPlanningResource(string Url) : base(Url, BaseUrl) { }
    }

    class OrganizationRegistryResource : ResourceBase
    {
        static string BaseUrl = "/organizationregistry/api/rest/services";
        public OrganizationRegistryResource(string Url) : base(Url, BaseUrl) { }
    }

    class HomeManagementResource : ResourceBase
    {
        static string BaseUrl = "/homemanagement/api/rest/services";
        public HomeManagementResource(string Url) : base(Url, BaseUrl) { }
    }

    class VotingResource : ResourceBase
    {
        static string BaseUrl = "/voting/api/rest/services";
        public VotingResource(string Url) : base(Url, BaseUrl) { }
    }

    class VolumeQualityResource : ResourceBase
    {
        static string BaseUrl = "/volumequality/api/rest/services";
        public VolumeQualityResource(string Url) : base(Url, BaseUrl) { }
    }

    class AgreementResource : ResourceBase
    {
        static string BaseUrl = "/agreements/api/rest/services";
        public AgreementResource(string Url) : base(Url, BaseUrl) { }
    }

    class PpaResource : ResourceBase
    {
        static string BaseUrl = "/ppa/api/rest/services";
        public PpaResource(string Url) : base(Url, BaseUrl) { }
    }
    class PersonRegistryResource : ResourceBase
    {
        static string BaseUrl = "/personregistry/api/rest/services";
        public PersonRegistryResource(string Url) : base(Url, BaseUrl) { }
    }
    class TechStateResource : ResourceBase
    {
        static string BaseUrl = "/techstate/api/rest/services";
        public TechStateResource(string Url) : base(Url, BaseUrl) { }
    }
    class HoaMembersResource : ResourceBase
    {
        static string BaseUrl = "/hoamembers/api/rest/services";
        public HoaMembersResource(string Url) : base(Url, BaseUrl) { }
    }
    class RosreestrResource : ResourceBase
    {
        static string BaseUrl = "/rosreestr/api/rest/services";
        public RosreestrResource(string Url) : base(Url, BaseUrl) { }
    }
    class CapitalRepairProgramsResource : ResourceBase
    {
        static string BaseUrl = "/capital-repair-programs/api/rest/services";
        public CapitalRepairProgramsResource(string Url) : base(Url, BaseUrl) { }
    }
    class RateConsumptionResource : ResourceBase
    {
        static string BaseUrl = "/rate-consumption/api/rest/services";
        public RateConsumptionResource(string Url) : base(Url, BaseUrl) { }
    }

    /// <summary>
    /// The tariff root is combined with the "/public-tariffs/…" paths passed in from the tariff
    /// endpoint list.
    /// </summary>
    class TariffResource : ResourceBase
    {
        static string BaseUrl = "/tariff/api/rest/services";
        public TariffResource(string Url) : base(Url, BaseUrl) { }
    }
}

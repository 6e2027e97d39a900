/*
 * Declares organization-registry endpoint templates as static OrganizationRegistryResource fields,
 * with ToUrl adding the "/organizationregistrysearch" prefix to each path. The field names and
 * suffixes match those in OrganizationRegistryService, and only the prefix differs.
 */
namespace GisGkhHttp.Resource
{
	internal static class OrganizationRegistrySearchService
	{
		private static string ToUrl(string part)
		{
			return "/organizationregistrysearch" + part;
		}

		/// <summary>
		/// The page and itemsPerPage tokens are carried as semicolon matrix parameters:
		/// "/organizationregistrysearch/search;page=:page;itemsPerPage=:itemsPerPage".
		/// </summary>
		public static OrganizationRegistryResource OrganizationsSearchResource = new OrganizationRegistryResource(ToUrl("/search;page=:page;itemsPerPage=:itemsPerPage"));

		/// <summary>
		/// An empty part makes ToUrl return the bare prefix "/organizationregistrysearch".
		/// </summary>
		public static OrganizationRegistryResource OrganizationResource = new OrganizationRegistryResource(ToUrl(""));

		public static OrganizationRegistryResource ActualPublishedOrganizationResource = new OrganizationRegistryResource(ToUrl("/actualRegistryOrganization"));

		public static OrganizationRegistryResource FindDetailedOrganizationsResource = new OrganizationRegistryResource(ToUrl("/registryOrganizationDetail"));

		public static OrganizationRegistryResource FindRegistryOrganizationDetailWithHighestPriority = new OrganizationRegistryResource(ToUrl("/registryOrganizationWithHighestPriority"));

		public static OrganizationRegistryResource OrganizationRegistrySettingsResource = new OrganizationRegistryResource(ToUrl("/organizationRegistrySettings"));

		/// <summary>
		/// The root-entity guid token fills a whole path segment after "/okopf/".
		/// </summary>
		public static OrganizationRegistryResource OrganizationRegistryOkopfByRootGuidResource = new OrganizationRegistryResource(ToUrl("/okopf/:registryOrganizationRootEntityGuid"));

		public static OrganizationRegistryResource findLatestRegistryOrganizationDetail = new OrganizationRegistryResource(ToUrl("/registryOrganizationDetail/latest"));
	}
}

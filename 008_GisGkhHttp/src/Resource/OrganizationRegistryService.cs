/*
 * Declares organization-registry endpoint templates as static OrganizationRegistryResource fields,
 * with ToUrl placing each under "/organizationregistry". The suffixes repeat those of
 * OrganizationRegistrySearchService field for field, so choosing the class chooses which prefix a
 * request path gets.
 */
using GisGkhHttp.Model;

namespace GisGkhHttp.Resource
{
	/// <summary>
	/// Сервис реестра организаций
	/// </summary>
	internal static class OrganizationRegistryService
	{
		/// <summary>
		/// Joins without a separator, so "" gives "/organizationregistry" and "/search" gives
		/// "/organizationregistry/search".
		/// </summary>
		private static string ToUrl(string part)
		{
			return "/organizationregistry" + part;
		}

		/// <summary>
		/// Поиск 
		/// </summary>
		public static OrganizationRegistryResource OrganizationsSearchResource = new OrganizationRegistryResource(ToUrl("/search;page=:page;itemsPerPage=:itemsPerPage"));

		public static OrganizationRegistryResource OrganizationResource = new OrganizationRegistryResource(ToUrl(""));

		public static OrganizationRegistryResource ActualPublishedOrganizationResource = new OrganizationRegistryResource(ToUrl("/actualRegistryOrganization"));

		public static OrganizationRegistryResource FindDetailedOrganizationsResource = new OrganizationRegistryResource(ToUrl("/registryOrganizationDetail"));

		public static OrganizationRegistryResource FindRegistryOrganizationDetailWithHighestPriority = new OrganizationRegistryResource(ToUrl("/registryOrganizationWithHighestPriority"));

		public static OrganizationRegistryResource OrganizationRegistrySettingsResource = new OrganizationRegistryResource(ToUrl("/organizationRegistrySettings"));

		/// <summary>
		/// Resolves to "/organizationregistry/okopf/:registryOrganizationRootEntityGuid", where the
		/// token stands for a whole segment.
		/// </summary>
		public static OrganizationRegistryResource OrganizationRegistryOkopfByRootGuidResource = new OrganizationRegistryResource(ToUrl("/okopf/:registryOrganizationRootEntityGuid"));

		/// <summary>
		/// Extends the registryOrganizationDetail path with "/latest", giving
		/// "/organizationregistry/registryOrganizationDetail/latest".
		/// </summary>
		public static OrganizationRegistryResource findLatestRegistryOrganizationDetail = new OrganizationRegistryResource(ToUrl("/registryOrganizationDetail/latest"));
	}
}

/*
 * Holds two person-registry endpoint templates under "/personregistry": a search path with :page
 * and :itemsPerPage matrix tokens, and the bare prefix.
 */
using GisGkhHttp.Model;

namespace GisGkhHttp.Resource
{
	/// <summary>
	/// Сервис реестра физических лиц
	/// </summary>
	internal static class PersonRegistryService
	{
		private static string ToUrl(string part)
		{
			return "/personregistry" + part;
		}

		/// <summary>
		/// Поиск 
		/// </summary>
		public static PersonRegistryResource PersonsSearchResource = new PersonRegistryResource(ToUrl("/search;page=:page;itemsPerPage=:itemsPerPage"));

		/// <summary>
		/// ToUrl("") returns "/personregistry" unchanged.
		/// </summary>
		public static PersonRegistryResource PersonResource = new PersonRegistryResource(ToUrl(""));

	}
}

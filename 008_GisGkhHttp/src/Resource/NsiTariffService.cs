/*
 * Catalogues tariff-related reference-data endpoint templates as static NsiResource fields. Fields
 * built through ToUrl fall under "/nsi/tariffs", so ToUrl("/types") gives "/nsi/tariffs/types".
 * Fields given a literal path, such as the consumer group, seasonality and apartment category
 * entries, stay outside that prefix and start with "/nsi" directly.
 */
namespace GisGkhHttp.Resource
{
	/// <summary>
	/// Регистр НСИ для тарифов
	/// </summary>
	internal static class NsiTariffService
	{

		/// <summary>
		/// The part needs a leading slash, because the prefix is joined to it without one.
		/// </summary>
		private static string ToUrl(string part)
		{
			return "/nsi/tariffs" + part;
		}

		#region Без учёта ОКТМО
		public static NsiResource TariffTypesResource = new NsiResource(ToUrl("/types"));

		public static NsiResource TariffStructuresResource = new NsiResource(ToUrl("/structures"));

		public static NsiResource TariffZoneIntervalsResource = new NsiResource(ToUrl("/zone/intervals"));

		public static NsiResource ConsumerClassificationResource = new NsiResource("/nsi/infrastructure/consumer/groups");

		public static NsiResource ApplicabilitiesResource = new NsiResource(ToUrl("/applicabilities"));

		/// <summary>
		/// Resolves to "/nsi/tariffs/applicabilities/with/oktmo", a sub-path of the applicabilities
		/// field above it.
		/// </summary>
		public static NsiResource ApplicabilitiesWithOktmoResource = new NsiResource(ToUrl("/applicabilities/with/oktmo"));

		public static NsiResource StandartPersonTypesResource = new NsiResource("/nsi/person/for/whom/approved/standard/costs");
		#endregion

		#region Тарифы с учётом ОКТМО

		/// <summary>
		/// Сезонности
		/// </summary>
		public static NsiResource SeasonallityResource = new NsiResource("/nsi/municipal/service/consumation/normatives/seasonalities");

		/// <summary>
		/// Получить справочник соц.демографических групп
		/// </summary>
		public static NsiResource SocioDemographicGroupsResource = new NsiResource("/nsi/msp/citizen/social/demographic/groups");

		public static NsiResource ApartmentCategoriesResource = new NsiResource("/nsi/apartments/categories");


		public static NsiResource FindPaidResourceMunicipalServiceOkeiLinkResource = new NsiResource("/nsi/contracts/paid/resources/municipal/services/links");
		#endregion

	}
}

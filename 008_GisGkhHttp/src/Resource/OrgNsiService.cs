namespace GisGkhHttp.Resource
{

	internal static class OrgNsiService
	{

		/// <summary>
		/// Paths here start with "/organizations", which is different from the "/org/nsi" path
		/// named in the recordRestoreResource comment.
		/// </summary>
		private static string ToUrl(string part)
		{
			return "/organizations" + part;
		}

		public static OrgNsiResource AdditionalService = new OrgNsiResource(ToUrl("/additional/services;forceSaveOnSpellErrors=:forceSaveOnSpellErrors"));

		public static OrgNsiResource AdditionalServiceType = new OrgNsiResource(ToUrl("/additional/service/types;forceSaveOnSpellErrors=:forceSaveOnSpellErrors"));

		public static OrgNsiResource MainMunicipalService = new OrgNsiResource(ToUrl("/main/municipal/services;forceSaveOnSpellErrors=:forceSaveOnSpellErrors"));

		public static OrgNsiResource TechnicalMunicipalService = new OrgNsiResource(ToUrl("/technical/municipal/services;forceSaveOnSpellErrors=:forceSaveOnSpellErrors"));

		public static OrgNsiResource OrganizationWork = new OrgNsiResource(ToUrl("/organization/work;forceSaveOnSpellErrors=:forceSaveOnSpellErrors"));

		public static OrgNsiResource CapitalRepairWorkType = new OrgNsiResource(ToUrl("/capital/repair/work/type;forceSaveOnSpellErrors=:forceSaveOnSpellErrors"));

		public static OrgNsiResource AdministrationViolationSubject = new OrgNsiResource(ToUrl("/administration/violation/subjects;forceSaveOnSpellErrors=:forceSaveOnSpellErrors"));

		public static OrgNsiResource MunicipalInfrastructureSystem = new OrgNsiResource(ToUrl("/municipal/infrastructure/systems;forceSaveOnSpellErrors=:forceSaveOnSpellErrors"));

		public static OrgNsiResource CitizenSocialSupportLevelDecisionReason = new OrgNsiResource(ToUrl("/msp/citizen/social/support/level/decision/reasons;forceSaveOnSpellErrors=:forceSaveOnSpellErrors"));

		#region Для загрузки в гис гкх

		/// <summary>
		/// Загрузка 
		/// </summary>
		public static OrgNsiResource recordResource = new OrgNsiResource(ToUrl("/standard/dictionaries"));

		/// <summary>
		/// Загрузка заголовков
		/// </summary>
		public static OrgNsiResource headerResource = new OrgNsiResource(ToUrl("/dictionaries/references"));

		/// <summary>
		/// Копирование записи в рамках одной организации для организаций.
		/// </summary>
		public static OrgNsiResource copyRequest = new OrgNsiResource(ToUrl("/organization/works/copy"));


		/// <summary>
		/// Получить код для значения справочника с учётом иерархии
		/// </summary>
		public static OrgNsiResource nextHierarchyCodeResource = new OrgNsiResource(ToUrl("/next/hierarchy/code"));

		/// <summary>
		/// Получить список дочернего справочника для иерархического справочника
		/// </summary>
		public static OrgNsiResource hierarchyChildsResource = new OrgNsiResource(ToUrl("/hierarchy/children"));

		/// <summary>
		/// Удаление записи для организаций.
		/// </summary>
		public static OrgNsiResource recordDeleteResource = new OrgNsiResource(ToUrl("/hierarchical/dictionaries/removal"));

		/// <summary>
		/// Восстановление записи для организаций. Используется только для иерархических справочников. Для не иерархических справочников используется PATCH /org/nsi/standard/dictionaries/recovery
		/// </summary>
		public static OrgNsiResource recordRestoreResource = new OrgNsiResource(ToUrl("/hierarchical/dictionaries/recovery"));

		/// <summary>
		/// Получить код для значения справочника без учёта иерархии
		/// </summary>
		public static OrgNsiResource nextCodeResource = new OrgNsiResource(ToUrl("/next/code"));

		/// <summary>
		/// Получить код для значения в виде строки для справочника, код которого не является последовательностью цифр. Работает только для своих 
		/// </summary>
		public static OrgNsiResource nextCodeResourceAsString = new OrgNsiResource(ToUrl("/next/code/as/string"));
		#endregion

		/// <summary>
		/// Полнотекстовый поиск по справочнику с пагинацией для организаций.
		/// </summary>
		public static OrgNsiResource searchReferenceResource = new OrgNsiResource(ToUrl("/dictionaries/references"));

		/// <summary>
		/// These literal paths equal what ToUrl would produce, for example
		/// "/organizations/hierarchical/dictionaries/nodes/roots".
		/// </summary>
		public static OrgNsiResource rootResource = new OrgNsiResource("/organizations/hierarchical/dictionaries/nodes/roots");

		public static OrgNsiResource searchResource = new OrgNsiResource("/organizations/hierarchical/dictionaries/nodes/search");

		public static OrgNsiResource childrenResource = new OrgNsiResource("/organizations/hierarchical/dictionaries/nodes/children");

		public static OrgNsiResource ReferencesResource = new OrgNsiResource(ToUrl("/dictionaries/references"));

		public static OrgNsiResource ReferencesHeaders = new OrgNsiResource(ToUrl("/hierarchical/dictionaries/headers"));


		/// <summary>
		/// Получить коммунальные услуги
		/// </summary>
		public static OrgNsiResource techMunicipalServices = new OrgNsiResource(ToUrl("/technical/municipal/services?guid=:guid"));

		/// <summary>
		/// Получить основные коммунальные услуги
		/// </summary>
		public static OrgNsiResource mainMunicipalServices = new OrgNsiResource(ToUrl("/main/municipal/services?guid=:guid"));

		/// <summary>
		///  Получить работы организации
		/// </summary>
		public static OrgNsiResource worksResource = new OrgNsiResource(ToUrl("/works?guid=:guid&code=:code"));

		/// <summary>
		/// This path is the same as worksResource but without a query, so the request has no guid
		/// or code filter.
		/// </summary>
		public static OrgNsiResource worksResource_ALL = new OrgNsiResource(ToUrl("/works"));

		public static OrgNsiResource TechMunicipalServicesResource = new OrgNsiResource(ToUrl("/technical/municipal/services"));

		public static OrgNsiResource AdditionalServicesResource = new OrgNsiResource(ToUrl("/additional/services"));

		/// <summary>
		/// История изменений справочника организации
		/// </summary>
		public static OrgNsiResource historyResource = new OrgNsiResource(ToUrl("/entities/:nsiObjectName/:guid/history"));

		/// <summary>
		/// Перечень видов работ по капитальному ремонту
		/// </summary>
		public static OrgNsiResource CapitalRepairWorkTypeResource = new OrgNsiResource(ToUrl("/capital/repair/work/type"));

		public static OrgNsiResource administrationViolationSubjectSearch = new OrgNsiResource(ToUrl("/administration/violation/subjects/search"));

		public static OrgNsiResource municipalInfrastructureSystemSearch = new OrgNsiResource(ToUrl("/municipal/infrastructure/systems/search"));

		/// <summary>
		/// Справочник 4820 "Перечень оснований принятия органом социальной защиты населения следующих решений: «Да», «Нет»" всех записей, в том числе и закрытых, включая несогласованных
		/// </summary>
		public static OrgNsiResource getCitizenSocialSupportLevelDecisionReason = new OrgNsiResource(ToUrl("/msp/citizen/social/support/level/decision/reasons/all"));

		public static OrgNsiResource citizenSocialSupportLevelDecisionReason = new OrgNsiResource(ToUrl("/msp/citizen/social/support/level/decision/reasons;forceSaveOnSpellErrors=:forceSaveOnSpellErrors"));



		#region Получение данных из ГИС ЖКХ
		/// <summary>
		/// This path is the same as worksResource but takes only the ":guid" placeholder.
		/// </summary>
		public static OrgNsiResource worksResourceTest = new OrgNsiResource(ToUrl("/works?guid=:guid"));

		/// <summary>
		/// This literal path has no "/organizations" or "/nsi" prefix, so it resolves to
		/// "/hierarchical/dictionaries/nodes/search" as given.
		/// </summary>
		public static OrgNsiResource searchResourceTest = new OrgNsiResource("/hierarchical/dictionaries/nodes/search");


		#endregion
	}
}

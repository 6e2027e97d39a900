/*
 * Holds a fixed catalogue of reference-data endpoint templates, each a public static NsiResource
 * built from a path string when the class is initialized. Every field goes through one of two
 * helpers: all but two use ToUrl, which prepends "/nsi", and those two use ToPublicContent, which
 * prepends "/nsi/public/content". Colon-prefixed tokens such as :guid or :forceSaveOnSpellErrors,
 * and the semicolon or query parameters that carry them, are kept in the template as written;
 * nothing in this class fills them in. The helpers keep no state, so the order in which the fields
 * are initialized does not change any path.
 */
namespace GisGkhHttp.Resource
{
	/// <summary>
	/// Сервис НСИ
	/// </summary>
	internal static class NsiService
	{

		/// <summary>
		/// This is plain concatenation with no separator check, so the part must begin with a
		/// slash: "/references" gives "/nsi/references", while "references" would give
		/// "/nsireferences". An empty part yields just "/nsi".
		/// </summary>
		private static string ToUrl(string part)
		{
			return "/nsi" + part;
		}

		/// <summary>
		/// Gives the same string as ToUrl with "/public/content" put in front of the part, so
		/// ToPublicContent("/x") equals ToUrl("/public/content/x"). Both forms appear below.
		/// </summary>
		private static string ToPublicContent(string part)
		{
			return "/nsi/public/content" + part;
		}

		public static NsiResource LifeCycleStageResource = new NsiResource(ToUrl("/life/cycle/stages"));

		public static NsiResource ReferencesResource = new NsiResource(ToUrl("/references"));

		public static NsiResource AllReferencesResource = new NsiResource(ToUrl("/all/references"));

		/// <summary>
		/// The template ends in a semicolon matrix parameter whose value is the
		/// :forceSaveOnSpellErrors token, giving
		/// "/nsi/standard/dictionaries;forceSaveOnSpellErrors=:forceSaveOnSpellErrors". The
		/// recovery and removal entries below extend the same base path without the parameter.
		/// </summary>
		public static NsiResource StandartDictionariesResource = new NsiResource(ToUrl("/standard/dictionaries;forceSaveOnSpellErrors=:forceSaveOnSpellErrors"));

		public static NsiResource StandartDictionariesRecoveryResource = new NsiResource(ToUrl("/standard/dictionaries/recovery"));

		public static NsiResource StandartDictionariesRemovalResource = new NsiResource(ToUrl("/standard/dictionaries/removal"));

		/// <summary>
		/// Uses the same "/nsi/dictionaries/table/data" base as the next field, but it carries two
		/// query-string tokens, :actual and :nsiObjectName, in place of the semicolon parameter.
		/// </summary>
		public static NsiResource DictionariesTableDataResourceTest = new NsiResource(ToUrl("/dictionaries/table/data?actual=:actual&nsiObjectName=:nsiObjectName"));

		public static NsiResource DictionariesTableDataResource = new NsiResource(ToUrl("/dictionaries/table/data;forceSaveOnSpellErrors=:forceSaveOnSpellErrors"));

		public static NsiResource DictionariesPositionDataResource = new NsiResource(ToUrl("/dictionaries/positions/data;forceSaveOnSpellErrors=:forceSaveOnSpellErrors"));

		public static NsiResource HierarchicalDictionariesNodesChildrenResource = new NsiResource(ToUrl("/hierarchical/dictionaries/nodes/children"));

		public static NsiResource HierarchicalDictionariesNodesSearchResource = new NsiResource(ToUrl("/hierarchical/dictionaries/nodes/search"));

		public static NsiResource HierarchicalDictionariesNodesRootResource = new NsiResource(ToUrl("/hierarchical/dictionaries/nodes/roots"));

		public static NsiResource AdditionalServicesResource = new NsiResource(ToUrl("/additional/services"));

		public static NsiResource MunicipalServices = new NsiResource(ToUrl("/municipal/services"));

		public static NsiResource MunicipalResourceAndMeteringDeviceOkeiUnitLink = new NsiResource(ToUrl("/municipal/resource/metering/device/okei/unit/links"));

		public static NsiResource OperationPrincipleTypes = new NsiResource(ToUrl("/operation/principle/types;forceSaveOnSpellErrors=:forceSaveOnSpellErrors"));

		public static NsiResource NextCodeResource = new NsiResource(ToUrl("/next/code"));

		public static NsiResource nextHierarchyCodeResource = new NsiResource(ToUrl("/next/hierarchy/code"));

		/// <summary>
		/// Unlike the semicolon and query forms, these two tokens fill whole path segments, giving
		/// "/nsi/entities/:nsiObjectName/:guid/history".
		/// </summary>
		public static NsiResource historyResource = new NsiResource(ToUrl("/entities/:nsiObjectName/:guid/history"));

		/// <summary>
		/// This path is "/nsi/general/meeting/decisions/types". NsiVotingService has a field with
		/// the same suffix under "/nsi/votings", so the two are different addresses.
		/// </summary>
		public static NsiResource generalMeetingDecisionsType = new NsiResource(ToUrl("/general/meeting/decisions/types"));

		#region Классификаторы

		/// <summary>
		/// The full path is "/nsi/classifiers/intermediate/load/protocols", and the field after it
		/// adds "/last" to that path.
		/// </summary>
		public static NsiResource loadProtocolsResource = new NsiResource(ToUrl("/classifiers/intermediate/load/protocols"));

		/// <summary>
		/// Перезагрузить справочники
		/// </summary>
		public static NsiResource loadProtocolLastResource = new NsiResource(ToUrl("/classifiers/intermediate/load/protocols/last"));


		#endregion Классификаторы

		public static NsiResource administrationViolationSubjectSearch = new NsiResource(ToUrl("/administrative/violation/administration/violation/subjects"));

		public static NsiResource ResourceProvidingRegulatedActivitySearch = new NsiResource(ToUrl("/administrative/violation/resource/providing/regulated/activities"));

		public static NsiResource CancellingInformationBasesResource = new NsiResource(ToUrl("/administrative/violation/adding/cancelling/information/bases"));

		/// <summary>
		/// Passes through ToUrl with "/public/content" written out, which gives the same prefix
		/// that ToPublicContent would add: "/nsi/public/content/document/rubrics".
		/// </summary>
		public static NsiResource getPublicContentDocumentRubrics = new NsiResource(ToUrl("/public/content/document/rubrics"));

		public static NsiResource getPublicContentUserCategories = new NsiResource(ToUrl("/public/content/user/categories"));

		/// <summary>
		/// Получить справочник 4820 "Перечень оснований принятия органом социальной защиты населения следующих решений: «Да», «Нет»"
		/// </summary>
		public static NsiResource getCitizenSocialSupportLevelDecisionReason = new NsiResource(ToUrl("/citizen/social/support/level/decision/reasons"));

		/// <summary>
		/// Получить 4821 "Перечень решений, выносимых органом социальной защиты населения по предоставлению гражданину мер социальной поддержки (социальному обслуживанию)"
		/// </summary>
		public static NsiResource getCitizenSocialSupportLevelDecisionType = new NsiResource(ToUrl("/msp/citizen/social/support/level/decision/types"));

		/// <summary>
		/// Differs from the 4820 field above only by the "/msp" segment:
		/// "/nsi/msp/citizen/social/support/level/decision/reasons" against
		/// "/nsi/citizen/social/support/level/decision/reasons".
		/// </summary>
		public static NsiResource getCitizenSocialSupportLevelDecisionReasonMsp = new NsiResource(ToUrl("/msp/citizen/social/support/level/decision/reasons"));

		public static NsiResource getPublicContentQuestionCategory = new NsiResource(ToUrl("/public/content/question/categories"));


		/// <summary>
		/// 3011 Перечень категорий граждан, имеющих право на получение мер социальной поддержки - при экспорте
		/// </summary>
		public static NsiResource certainCitizensCategoryWithCompensationRightResource = new NsiResource(ToUrl("/certain/citizens/category/with/compensation/rights;forceSaveOnSpellErrors=:forceSaveOnSpellErrors"));

		/// <summary>
		/// Справочник тем обращений граждан
		/// </summary>
		public static NsiResource citizenAppealSubjectResource = new NsiResource(ToUrl("/citizen/appeal/subjects;forceSaveOnSpellErrors=:forceSaveOnSpellErrors"));

		/// <summary>
		/// Справочник тем обращений поставщиков информации
		/// </summary>
		public static NsiResource providerAppealSubjectResource = new NsiResource(ToUrl("/provider/appeal/subjects;forceSaveOnSpellErrors=:forceSaveOnSpellErrors"));

		/// <summary>
		/// Paired with the next field. This one resolves to "/nsi/law/and/normative/act/types" plus
		/// the forceSaveOnSpellErrors parameter. The next one resolves to
		/// "/nsi/public/content/law/and/normative/act/types" with no parameter.
		/// </summary>
		public static NsiResource lawAndNormativeActType = new NsiResource(ToUrl("/law/and/normative/act/types;forceSaveOnSpellErrors=:forceSaveOnSpellErrors"));

		public static NsiResource lawAndNormativeActTypes = new NsiResource(ToPublicContent("/law/and/normative/act/types"));


		/// <summary>
		/// 2027 Справочник населенных пунктов без выхода в интернет
		/// </summary>
		public static NsiResource settlementWithoutInternet = new NsiResource(ToPublicContent("/settlements/without/internet/abstract"));

		/// <summary>
		/// 3029 Перечень видов категорий объектов накопления ТКО 
		/// </summary>
		public static NsiResource wasteGenerationObjectCategory = new NsiResource(ToUrl("/waste/generation/object/category;forceSaveOnSpellErrors=:forceSaveOnSpellErrors"));

		/// <summary>
		/// NsiTariffService.StandartPersonTypesResource targets
		/// "/nsi/person/for/whom/approved/standard/costs" without a parameter. This field adds
		/// ";forceSaveOnSpellErrors=:forceSaveOnSpellErrors" to the same path.
		/// </summary>
		public static NsiResource personForWhomApprovedStandartCostsResource = new NsiResource(ToUrl("/person/for/whom/approved/standard/costs;forceSaveOnSpellErrors=:forceSaveOnSpellErrors"));
	}
}

using GisGkhHttp.Resource.ServiceResources;

namespace GisGkhHttp.Resource
{
    /// <summary>
    ///     Сервис общения собственников быстро, удобно и эффективно
    /// </summary>
    static class VotingService
    {
        /// <summary>
        /// Every address in this class passes through here, so a common prefix for the voting
        /// service can be added in one place without touching each field.
        /// </summary>
        private static string ToUrl(string part)
        {
            // The part is returned unchanged, so "/protocol/:votingGuid" stays exactly that.
            // Placeholders such as ":votingGuid" and the
            // ";pageIndex=:pageIndex;elementsPerPage=:elementsPerPage" segment are left for the
            // resource type to fill in.
            return part;
        }

        /// <summary>
        ///     Поиск протоколов собраний (GET /protocol/search)
        /// </summary>
        public static VotingResource findVotingProtocolResource = new VotingResource(ToUrl("/protocol/search;pageIndex=:pageIndex;elementsPerPage=:elementsPerPage"));
        /// <summary>
        ///     Поиск сообщений (GET /message/search)
        /// </summary>
        public static VotingResource findVotingMessageResource = new VotingResource(ToUrl("/message/search;pageIndex=:pageIndex;elementsPerPage=:elementsPerPage"));
        /// <summary>
        ///     Поиск вопросов (GET /question/search)
        /// </summary>
        public static VotingResource findVotingQuestionResource = new VotingResource(ToUrl("/question/search;pageIndex=:pageIndex;elementsPerPage=:elementsPerPage"));
        /// <summary>
        ///     Поиск одной версии протокола (GET /protocol/version/{guid})
        /// </summary>
        public static VotingResource findVotingVersionResource = new VotingResource(ToUrl("/protocol/version/:votingVersionGuid"));
        /// <summary>
        ///     Поиск протокола (GET /protocol/{guid})
        /// </summary>
        public static VotingResource findVotingResource = new VotingResource(ToUrl("/protocol/:votingGuid"));
        /// <summary>
        ///     Поиск версий протокола (POST /search/versions)
        /// </summary>
        public static VotingResource findVotingVersionsResource = new VotingResource(ToUrl("/search/versions"));
        /// <summary>
        ///     Метод удаления протокола (POST /protocol/deleting)
        /// </summary>
        public static VotingResource deleteVotingProtocolResource = new VotingResource(ToUrl("/protocol/deleting"));
        /// <summary>
        ///     Метод размещения и подписания протокола согласования (POST /protocol/signing)
        /// </summary>
        public static VotingResource signVotingProtocolResource = new VotingResource(ToUrl("/protocol/signing"));
        /// <summary>
        ///     Метод аннулирования протокола согласования (POST /protocol/canceling)
        /// </summary>
        public static VotingResource cancelVotingProtocolChangeResource = new VotingResource(ToUrl("/protocol/canceling"));
        /// <summary>
        ///     Метод создания протокола для согласования (POST /protocol)
        /// </summary>
        public static VotingResource addVotingProtocolResource = new VotingResource(ToUrl("/protocol/"));
        /// <summary>
        ///     Метод заполнения протокола (POST /protocol)
        /// </summary>
        public static VotingResource updateVotingProtocolResource = new VotingResource(ToUrl("/protocol/"));
        /// <summary>
        ///     Метод внесения изменений в протокол (POST /protocol/changing)
        /// </summary>
        public static VotingResource changeVotingProtocolResource = new VotingResource(ToUrl("/protocol/changing"));
        /// <summary>
        ///     Проверка возможности создания протокола для указанного МКД(POST /protocol/check/house)
        /// </summary>
        public static VotingResource hasAccessToCreateProtocolResource = new VotingResource(ToUrl("/protocol/check/house"));
        /// <summary>
        ///     Метод удаления сообщения (POST /message/deleting)
        /// </summary>
        public static VotingResource deleteVotingMessageResource = new VotingResource(ToUrl("/message/deleting"));
        /// <summary>
        ///     Метод размещения и подписания сообщения (POST /message/signing)
        /// </summary>
        public static VotingResource signVotingMessageResource = new VotingResource(ToUrl("/message/signing"));
        /// <summary>
        ///     Метод создания новой версии сообщения для организации, осуществляющей размещение информации (POST /message)
        /// </summary>
        public static VotingResource addVotingMessageResource = new VotingResource(ToUrl("/message"));
        /// <summary>
        ///     Метод изменения attachmentGUID вложений в сообщение (POST /message)
        /// </summary>
        public static VotingResource updateVotingMessageResource = new VotingResource(ToUrl("/message"));
        /// <summary>
        ///     Получение сообщения (GET /message/{guid})
        /// </summary>
        public static VotingResource getVotingMessageResource = new VotingResource(ToUrl("/message/:votingMessageGuid"));
        /// <summary>
        ///     Принятие органом управления решений без оформления и размещения протоколов (POST /owner/decision)
        /// </summary>
        public static VotingResource ownerDecisionResource = new VotingResource(ToUrl("/owner/decision"));
        /// <summary>
        ///     Добавить заочное решение (POST /owner/decision/writing)
        /// </summary>
        public static VotingResource ownerWritingDecisionResource = new VotingResource(ToUrl("/owner/decision/writing"));
        /// <summary>
        ///     Найти заочные решения собственников (POST /owner/decision/writing/search)
        /// </summary>
        public static VotingResource findOwnerWritingDecisionsResource = new VotingResource(ToUrl("/owner/decision/writing/search"));
        /// <summary>
        ///     Найти все принятые решения (POST /owner/decision/search)
        /// </summary>
        public static VotingResource findOwnerMadeDecisionsResource = new VotingResource(ToUrl("/owner/decision/search"));
        /// <summary>
        ///     Найти решение (GET /owner/decision/{decisionGuid})
        /// </summary>
        public static VotingResource findDecisionResource = new VotingResource(ToUrl("/owner/decision/:decisionGuid"));
        /// <summary>
        ///     Проверка факта голосования собственника по вопросу (GET /protocol/check/voted/{questionGuid}/{shareGuid})
        /// </summary>
        public static VotingResource checkIsVotedResource = new VotingResource(ToUrl("/protocol/check/voted/:questionGuid/:shareGuid"));
        /// <summary>
        ///     Найти письменные решения (POST /owner/decision/search/writing/decisions)
        /// </summary>
        public static VotingResource findWritingDecisionsResource = new VotingResource(ToUrl("/owner/decision/search/writing/decisions;pageIndex=:pageIndex;elementsPerPage=:elementsPerPage"));
        /// <summary>
        ///     Поиск вопросов, по которым нет решений (POST /question/citizen/without/decision/count)
        /// </summary>
        public static VotingResource findNotVotedMessagesResources = new VotingResource(ToUrl("/question/citizen/without/decision/count"));
        /// <summary>
        ///     Поиск доступных регионов, в которых есть протоколы (GET /protocol/search/available/voting/regions)
        /// </summary>
        public static VotingResource findAvailableVotingRegionsResource = new VotingResource(ToUrl("/protocol/search/available/voting/regions"));
        /// <summary>
        ///     Выполнение проверки соответствия решения по указанному вопросу, принятому на собрании, результатам голосования
        ///     (GET /protocol/check/agreement)
        /// </summary>
        public static VotingResource checkAgreementResource = new VotingResource(ToUrl("/protocol/check/agreement"));
        /// <summary>
        ///     8.3.2.7 Экспресс-отчет. Основные сведения по протоколу для определения управляющей организации с
        ///     уникальным признаком
        ///     (GET /protocol/management/organization/:houseCode)
        /// </summary>
        public static VotingResource findManagementOrganizationResource = new VotingResource(ToUrl("/protocol/management/organization/:houseCode"));
    }
}

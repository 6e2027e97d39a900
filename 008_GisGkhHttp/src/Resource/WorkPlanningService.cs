using GisGkhHttp.Resource.ServiceResources;

namespace GisGkhHttp.Resource
{
    /// <summary>
    ///     Сервис работ. и услуг по содержанию и ремонту общего имущества в МКД
    /// </summary>
    static class WorkPlanningService
    {
        /// <summary>
        ///     Поиск перечня работ
        /// </summary>
        public static WorkPlanningResource findWorkListsResource = new WorkPlanningResource("/search/worklists;pageIndex=:pageIndex;elementsPerPage=:elementsPerPage");
        /// <summary>
        ///     Поиск перечня работ по коду ([get]/search/worklist/{guid})
        /// </summary>
        public static WorkPlanningResource findWorkListResource = new WorkPlanningResource("/search/worklist/:guid");
        /// <summary>
        ///     Поиск периодов жизни перечней работ для столбца "Конечный период" в списке перечней работ (POST /search/worklist/periods)
        /// </summary>
        public static WorkPlanningResource findWorkListPeriodsResource = new WorkPlanningResource("/search/worklist/periods");
        /// <summary>
        ///     Смена статуса перечня работ "В работе" -> "Утвержден"
        /// </summary>
        public static WorkPlanningResource approveWorkListResource = new WorkPlanningResource("/approve/worklist");
        /// <summary>
        ///     Смена статуса перечня работ "В работе" -> "Аннулировано"
        /// </summary>
        public static WorkPlanningResource cancelWorkListResource = new WorkPlanningResource("/cancel/worklist");
        /// <summary>
        ///     Удаление перечня работ
        /// </summary>
        public static WorkPlanningResource deleteWorkListResource = new WorkPlanningResource("/delete/worklist");
        /// <summary>
        ///     Прекращение перечня работ
        /// </summary>
        public static WorkPlanningResource terminateWorkListResource = new WorkPlanningResource("/terminate/worklist");
        /// <summary>
        ///     Сохранение перечня работ
        /// </summary>
        public static WorkPlanningResource saveWorkListResource = new WorkPlanningResource("/save/worklist");
        /// <summary>
        ///     Поиск планов работ
        /// </summary>
        public static WorkPlanningResource findWorkPlansResource = new WorkPlanningResource("/search/workplans");
        /// <summary>
        ///     Сохранение плана работ(POST /save/workplan)
        /// </summary>
        public static WorkPlanningResource saveWorkPlanResource = new WorkPlanningResource("/save/workplan");
        /// <summary>
        ///     Поиск отчетных периодов
        /// </summary>
        public static WorkPlanningResource findWorkReportingPeriodsResource = new WorkPlanningResource("/search/reportingperiods");
        /// <summary>
        ///     Поиск выполненных перечней работ
        /// </summary>
        public static WorkPlanningResource findCompletedWorksResource = new WorkPlanningResource("/search/fixedworks");
        /// <summary>
        ///     Сохранение выполненных работ
        /// </summary>
        public static WorkPlanningResource fixWorksResource = new WorkPlanningResource("/save/fixedworks");
        /// <summary>
        ///     Поиск наименований актов
        /// </summary>
        public static WorkPlanningResource findActTitlesResource = new WorkPlanningResource("/search/acttitles;pageIndex=:pageIndex;elementsPerPage=:elementsPerPage");
        /// <summary>
        ///     Поиск актов
        /// </summary>
        public static WorkPlanningResource findActsResource = new WorkPlanningResource("/search/acts");
        /// <summary>
        ///     Поиск акта(GET /search/act/{guid})
        /// </summary>
        public static WorkPlanningResource findActResource = new WorkPlanningResource("/search/act/:guid");
        /// <summary>
        ///     Сохранение акта
        /// </summary>
        public static WorkPlanningResource saveActResource = new WorkPlanningResource("/save/act");
        /// <summary>
        ///     Поиск исполнителей работ/услуг с неактуальными связями
        /// </summary>
        public static WorkPlanningResource findNotActualResourceProvidersResource = new WorkPlanningResource("/search/providers/notactual");
        /// <summary>
        ///     Актуализация связей с поставщиком ресурсов
        /// </summary>
        public static WorkPlanningResource updateResourceProviderLinksResource = new WorkPlanningResource("/update/providers");

        /// <summary>
        /// Поиск Выгрузка шаблона перечня работ
        /// </summary>
        public static WorkPlanningResource exportTemplateWorkListResource = new WorkPlanningResource("/export/template/worklist");

        /// <summary>
        /// Поиск Выгрузка шаблона выполненных работ
        /// </summary>
        public static WorkPlanningResource exportTemplateFixWorksResource = new WorkPlanningResource("/export/template/fixworks");

        /// <summary>
        /// Запуск импорта
        /// </summary>
        public static BackendResource importFacadeResource = new BackendResource("", "/ext-bus-organization-ie-service/import");

        /// <summary>
        /// Подписание ЭП и экспорт
        /// </summary>
        public static BackendResource exportFacadeResource = new BackendResource("", "/ext-bus-organization-ie-service/export");

        /// <summary>
        /// Поиск сметных расчетов
        /// </summary>
        public static WorkPlanningResource findEstimationResource = new WorkPlanningResource("/search/estimations");

        /// <summary>
        /// Смена статуса сметного расчета "В работе" -> "Аннулировано"
        /// </summary>
        public static WorkPlanningResource cancelEstimationResource = new WorkPlanningResource("/cancel/estimation");

        /// <summary>
        /// Удаление сметного расчета
        /// </summary>
        public static WorkPlanningResource deleteEstimationResource = new WorkPlanningResource("/delete/estimation");

        /// <summary>
        /// Сохранение сметного расчета
        /// </summary>
        public static WorkPlanningResource saveEstimationResource = new WorkPlanningResource("/save/estimation");

        /// <summary>
        /// Утверждение сметного расчета
        /// </summary>
        public static WorkPlanningResource approveEstimationResource = new WorkPlanningResource("/approve/estimation");

        /// <summary>
        /// Внесение изменений в сметный расчет
        /// </summary>
        public static WorkPlanningResource changeEstimationResource = new WorkPlanningResource("/change/estimation");

        /// <summary>
        ///     Поиск наименований актов по нарушениям сметного расчета
        /// </summary>
        public static WorkPlanningResource findEstimationActTitlesResource = new WorkPlanningResource("/search/violationacttitles;pageIndex=:pageIndex;elementsPerPage=:elementsPerPage");

        /// <summary>
        ///     Поиск актов по нарушениям сметного расчета
        /// </summary>
        public static WorkPlanningResource findEstimationActsResource = new WorkPlanningResource("/search/violationacts");
        /// <summary>
        ///     Проверка наличия актов по нарушениям с указанной совокупностью признаков
        /// </summary>
        public static WorkPlanningResource checkUniqueEstimationActsResource = new WorkPlanningResource("/checkunique/violationacts");
        /// <summary>
        ///     Поиск акта по нарушениям сметного расчета(GET /search/violationact/{guid})
        /// </summary>
        public static WorkPlanningResource findEstimationActResource = new WorkPlanningResource("/search/violationact/:guid");

        /// <summary>
        /// Получение набора версий указанного сметного расчета (POST /versions/estimation)
        /// </summary>
        public static WorkPlanningResource findEstimationVersionsResource = new WorkPlanningResource("/versions/estimation");
        /// <summary>
        /// Предоставление атрибутов версии сметного расчета (POST /version/estimation)
        /// </summary>
        public static WorkPlanningResource findEstimationVersionResource = new WorkPlanningResource("/version/estimation");
    }
}

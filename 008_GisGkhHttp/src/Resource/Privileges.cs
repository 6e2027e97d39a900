/*
 * Holds a fixed catalog of access rights as Privilege objects and finds one by its Latin code, its
 * Cyrillic rusCode or its Russian description. The catalog is a single static array filled by a
 * field initializer, and the three lookups share it. Each lookup filters it with LINQ Where and
 * compares strings with ==, which is ordinal and case-sensitive, so the query must match the
 * stored text character for character. No call order is needed, because no lookup changes the
 * array. A missing match gives null rather than an exception.
 */
using System.Linq;

namespace GisGkhHttp.Resource
{
    /// <summary>
    /// Static and stateless apart from allPrivileges, so callers use it through the type name and
    /// never create an instance; every caller in the process sees the same array.
    /// </summary>
    public static class Privileges
    {
        /// <summary>
        /// Each entry sets code and name. Most also set rusCode. Some entries add role, the list of
        /// roles that may hold the right, and a few set chief as well. Array order carries no
        /// meaning for the code and rusCode lookups, but uniqueness does. They use SingleOrDefault,
        /// which throws InvalidOperationException when two entries share the searched value. The
        /// name lookup returns the first matching entry in array order. Before
        /// adding an entry, check that its code, its name and its rusCode do not repeat an existing
        /// one. Also note that entries without a rusCode all share the same unset value. The field
        /// is public and not readonly, so any caller can replace the array or its elements, and
        /// that changes what every lookup returns.
        /// </summary>
        public static Privilege[] allPrivileges =
        {
            new Privilege()
            {
                // Codes are compared exactly, and their spelling is irregular. Most are upper case
                // with one underscore after P, but P__RAP_1 and P__DOGPOD_1 use two underscores,
                // and the P_KGS_ entries mix cases, as in P_KGS_FederPrsm.
                // GetPrivilegeByCode("P_KGS_FEDERPRSM") therefore returns null. The rusCode is not
                // a transliteration of the code. For example, P_ACCOUNT_A pairs with П_ЛС_ПД_К and
                // P_PPA_ADM_MET with П_ППА_АДМ_ОСС, so read the pair from the array rather than
                // deriving one from the other.
                code = "P_DEVICE_1",
                rusCode = "П_ЖКХПУ_1",
                name = "Ведение реестра ПУ обслуживаемых домов"
            },
            new Privilege()
            {
                code = "P_HOUSE_1",
                rusCode = "П_ЖКХРАО_1",
                name = "Доступ к реестру и просмотру информации  об объектах жилищного фонда"
            },
            new Privilege()
            {
                code = "P_HOUSE_2",
                rusCode = "П_ЖКХРАО_2",
                name = "Доступ к информации о правах собственности"
            },
            new Privilege()
            {
                code = "P_HOUSE_3",
                rusCode = "П_ЖКХРАО_3",
                name = "Операции с долями и обременениями. Операции с физ. лицами, организациями"
            },
            new Privilege()
            {
                code = "P_HOUSE_4",
                rusCode = "П_ЖКХРАО_4",
                name = "Операции с объектами жилищного фонда"
            },
            new Privilege()
            {
                code = "P_HOUSE_6",
                rusCode = "П_ЖКХРАО_6",
                name = "Добавление, изменение, удаление информации об услугах, оказываемых УО"
            },
            new Privilege()
            {
                code = "P_HOUSE_7",
                rusCode = "П_ЖКХРАО_7",
                name = "Настройка структуры сведений об объектах инфраструктуры"
            },
            new Privilege()
            {
                code = "P_HOUSE_8",
                name =
                    "Изменение согласованных основных характеристик дома. Добавление, изменение, удаление коммунальных услуг по прямым договорам с РСО в карточке дома"
            },
            new Privilege()
            {
                code = "P_HOUSE_9",
                name = "Добавление, изменение, удаление заявки на управление домом"
            },
            new Privilege()
            {
                code = "P_ACCOUNT_1",
                rusCode = "П_ЛС_1",
                name = "Ведение реестра ЛС  обслуживаемых домов"
            },
            new Privilege()
            {
                code = "P_ACCOUNT_4",
                rusCode = "П_ЛС_4",
                name = "Ведение реестра платежных документов"
            },
            new Privilege()
            {
                code = "P_NSI_1",
                rusCode = "П_НСИ_1",
                name = "Ведение справочников"
            },
            new Privilege()
            {
                code = "P_NSI_2",
                rusCode = "П_НСИ_2",
                name = "Ведение справочников дополнительных и коммунальных услуг"
            },
            new Privilege()
            {
                code = "P_NSI_3",
                rusCode = "П_НСИ_3",
                name = "Ведение справочника «Работы и услуги организации»"
            },
            new Privilege()
            {
                code = "P_NSI_4",
                rusCode = "П_НСИ_4",
                name = "Ведение справочников органа государственной власти субъекта РФ"
            },
            new Privilege()
            {
                code = "P_NSI_5",
                rusCode = "П_НСИ_5",
                name =
                    "Ведение справочников органа исполнительной власти субъекта РФ, уполномоченного на осуществление государственного жилищного надзора"
            },
            new Privilege()
            {
                code = "P_NSI_6",
                rusCode = "П_НСИ_6",
                name = "Ведение справочников органа местного самоуправления"
            },
            new Privilege()
            {
                code = "P_NSI_7",
                rusCode = "П_НСИ_7",
                name = "Ведение справочников органа исполнительной власти субъекта РФ по регулированию тарифов"
            },
            new Privilege()
            {
                code = "P_NSI_8",
                rusCode = "П_НСИ_8",
                name = "Ведение справочника «Система коммунальной инфраструктуры»"
            },
            new Privilege()
            {
                code = "P_PUBLIC_1",
                rusCode = "П_ПОЧ_1",
                name = "Размещение новостей"
            },
            new Privilege()
            {
                code = "P_PUBLIC_2",
                rusCode = "П_ПОЧ_2",
                name = "Размещение документов «Субсидии и льготы»"
            },
            new Privilege()
            {
                code = "P_PUBLIC_3",
                rusCode = "П_ПОЧ_3",
                name = "Размещение документов «Законы и нормативные акты»"
            },
            new Privilege()
            {
                code = "P_PUBLIC_4",
                rusCode = "П_ПОЧ_4",
                name = "Размещение документов «Тарифы ЖКУ»"
            },
            new Privilege()
            {
                code = "P_PUBLIC_5",
                rusCode = "П_ПОЧ_5",
                name = "Публикация встреч с населением"
            },
            new Privilege()
            {
                code = "P_PUBLIC_6",
                rusCode = "П_ПОЧ_6",
                name = "Размещение ссылок на информационные ресурсы в Интернет"
            },
            new Privilege()
            {
                code = "P_PUBLIC_8",
                rusCode = "П_ПОЧ_8",
                name = "Размещение часто задаваемых вопросов и ответов на них"
            },
            new Privilege()
            {
                code = "P_PUBLIC_9",
                rusCode = "П_ПОЧ_9",
                name = "Размещение документов «Регламенты и инструкции»"
            },
            new Privilege()
            {
                code = "P_PUBLIC_10",
                rusCode = "П_ПОЧ_10",
                name = "Размещение видео"
            },
            new Privilege()
            {
                code = "P_PUBLIC_11",
                rusCode = "П_ПОЧ_11",
                name = "Работа с мероприятиями"
            },
            new Privilege()
            {
                code = "P_PUBLIC_12",
                rusCode = "П_ПОЧ_12",
                name = "Работа с реестром изъятий земельных участков"
            },
            new Privilege()
            {
                code = "P_VOTING_1",
                rusCode = "П_ЖКХГ_1",
                name = "Ведение реестра сведений о голосовании"
            },
            new Privilege()
            {
                code = "P_VOTING_2",
                rusCode = "П_ЖКХГ_2",
                name = "Просмотр протоколов общего собрания собственников"
            },
            new Privilege()
            {
                code = "P_VOTING_3",
                rusCode = "П_ЖКХГ_3",
                name = "Возможность участия в голосовании от имени организации"
            },
            new Privilege()
            {
                code = "P_PPA_1",
                rusCode = "П_ППА_1",
                name = "Просмотр информации о пользователях ГИС ЖКХ"
            },
            new Privilege()
            {
                code = "P_PPA_2",
                rusCode = "П_ППА_2",
                name = "Управление доступом пользователей в ГИС ЖКХ"
            },
            new Privilege()
            {
                code = "P_PPA_3",
                rusCode = "П_ППА_3",
                name = "Управление настройками функционирования ГИС ЖКХ"
            },
            new Privilege()
            {
                code = "P_PPA_4",
                rusCode = "П_ППА_4",
                name = "Управление информационными системами"
            },
            new Privilege()
            {
                code = "P_PPA_33",
                rusCode = "П_ППА_33",
                name = "Просмотр сведений об информационных системах",
                role = new[] { "ADMIN", "AUTHORIZED_SPECIALIST" }
            },
            new Privilege()
            {
                code = "P_INFRASTRUCTURE_1",
                rusCode = "П_ЖКХРКИ_1",
                name = "Работа с Реестром коммунальной инфраструктуры для ОМС"
            },
            new Privilege()
            {
                code = "P_INFRASTRUCTURE_2",
                rusCode = "П_ЖКХРКИ_2",
                name = "Работа с Реестром коммунальной инфраструктуры для РСО"
            },
            new Privilege()
            {
                code = "P_INFRASTRUCTURE_3",
                rusCode = "П_ЖКХРКИ_3",
                name =
                    "Добавление ОКИ и СКИ в Реестр коммунальной инфраструктуры, изменение, удаление записей Реестра коммунальной инфраструктуры"
            },
            new Privilege()
            {
                code = "P_INFRASTRUCTURE_4",
                rusCode = "П_ЖКХРКИ_4",
                name =
                    "Просмотр характеристик объекта инфраструктуры, являющегося поставщиком коммунального ресурса для исполнителя коммунальных услуг"
            },
            new Privilege()
            {
                code = "P_INFRASTRUCTURE_5",
                rusCode = "П_ЖКХРКИ_5",
                name = "Просмотр характеристик СКИ, в которую входят объекты РСО"
            },
            new Privilege()
            {
                code = "P_INDEX_1",
                rusCode = "П_СООРИ_1",
                name = "Доступ к реестру индексов на просмотр"
            },
            new Privilege()
            {
                code = "P_INDEX_2",
                rusCode = "П_СООРИ_2",
                name = "Добавление/удаление/изменение индекса по субъекту и предельного индекса"
            },
            new Privilege()
            {
                code = "P_DISQUALIFIED_REGISTRY_1",
                rusCode = "П_РДЛ_1",
                name = "Доступ к реестру дисквалифицированных лиц"
            },
            new Privilege()
            {
                code = "P_DISQUALIFIED_REGISTRY_2",
                rusCode = "П_РДЛ_2",
                name = "Размещение информации в реестре дисквалифицированных лиц"
            },
            new Privilege()
            {
                code = "P_DISQUALIFIED_REGISTRY_3",
                rusCode = "П_РДЛ_3",
                name = "Исключение сведений из реестра дисквалифицированных лиц"
            },
            new Privilege()
            {
                code = "P_LICENSE_1",
                rusCode = "П_РЛС_1",
                name = "Доступ к реестру лицензий субъекта РФ"
            },
            new Privilege()
            {
                code = "P_LICENSE_2",
                rusCode = "П_РЛС_2",
                name = "Размещение информации о лицензии и домах в реестре лицензий субъекта РФ"
            },
            new Privilege()
            {
                code = "P_RZ_1",
                rusCode = "П_РЗ_1",
                name = "Доступ к РЗ"
            },
            new Privilege()
            {
                code = "P_RZ_2",
                rusCode = "П_РЗ_2",
                name = "Размещение заявок на включение сведений о дисквалифицированном лице в РДЛ"
            },
            new Privilege()
            {
                code = "P_RZ_3",
                rusCode = "П_РЗ_3",
                name = "Рассмотрение заявки на включение сведений о дисквалифицированном лице в РДЛ"
            },
            new Privilege()
            {
                code = "P_RZ_4",
                rusCode = "П_РЗ_4",
                name = "Рассмотрение заявки на включение и исключение сведений о доме в реестр лицензий субъекта РФ"
            },
            new Privilege()
            {
                code = "P_RZ_5",
                rusCode = "П_РЗ_5",
                name =
                    "Рассмотрение заявки на включение сведений об управлении многоквартирным домом в реестр информации об управлении многоквартирными домами"
            },
            new Privilege()
            {
                code = "P_PPA_5",
                rusCode = "П_ППА_5",
                name = "Настройка информационных сообщений от Оператора ГИС ЖКХ"
            },
            new Privilege()
            {
                code = "P_PPA_6",
                rusCode = "П_ППА_6",
                name = "Просмотр/подключение/отключение лицевых счетов организации"
            },
            new Privilege()
            {
                code = "P_PPA_20", rusCode = "П_ППА_20", name = "Администрирование прав доступа пользователей",
                role = new[] { "ADMIN", "AUTHORIZED_SPECIALIST" }
            },
            new Privilege()
            {
                code = "P_PPA_21", rusCode = "П_ППА_21", name = "Администрирование функций обособленных подразделений",
                role = new[] { "ADMIN", "AUTHORIZED_SPECIALIST" }
            },
            new Privilege()
            {
                code = "P_PPA_22", rusCode = "П_ППА_22", name = "Изменение сведений об организации",
                role = new[] { "ADMIN", "AUTHORIZED_SPECIALIST" }
            },
            new Privilege()
            {
                code = "P_PPA_24", rusCode = "П_ППА_24", name = "Просмотр журнала событий",
                role = new[] { "ADMIN", "AUTHORIZED_SPECIALIST" }
            },
            new Privilege()
            {
                code = "P_PPA_25", rusCode = "П_ППА_25", name = "Подписание пользовательского соглашения организации",
                role = new[] { "ADMIN" }
            },
            new Privilege()
            {
                code = "P_PPA_32", rusCode = "П_ППА_32", name = "Совершение сделок с использованием системы",
                role = new[] { "ADMIN", "AUTHORIZED_SPECIALIST" }
            },
            new Privilege()
            {
                code = "P_PPA_28", rusCode = "П_ППА_28",
                name = "Формирование заявки на предоставление прав доступа оператора ИС", role = new[] { "ADMIN" },
                chief = true
            },
            new Privilege()
            {
                code = "P_PPA_29", rusCode = "П_ППА_29", name = "Управление настройками организации",
                role = new[] { "ADMIN" }
            },
            new Privilege()
            {
                code = "P_PPA_30", rusCode = "П_ППА_30", name = "Просмотр сведений о правах собственности",
                role = new[] { "ADMIN", "AUTHORIZED_SPECIALIST" }
            },
            new Privilege()
            {
                code = "P_PPA_34", rusCode = "П_ППА_34", name = "Ведение информации о платежных реквизитах организации",
                role = new[] { "ADMIN", "AUTHORIZED_SPECIALIST" }
            },
            new Privilege()
            {
                code = "P_PPA_40", rusCode = "П_ППА_40",
                name = "Передача прав доступа иным лицам или операторам ИС",
                role = new[] { "ADMIN", "AUTHORIZED_SPECIALIST" },
                chief = true
            },
            new Privilege()
            {
                code = "P_PPA_41", rusCode = "П_ППА_41", name = "Работа от имени обособленного подразделения",
                role = new[] { "ADMIN", "AUTHORIZED_SPECIALIST" }
            },
            new Privilege()
            {
                code = "P_PPA_45", rusCode = "П_ППА_45",
                name = "Формирование и передача на утверждение заявок на делегирование прав доступа",
                role = new[] { "ADMIN" }
            },
            new Privilege()
            {
                code = "P_INFORM_1",
                rusCode = "П_ЖКХИ_1",
                name = "Настройка информационных сообщений"
            },
            new Privilege()
            {
                code = "P_WORK_3",
                rusCode = "П_ЖКХПФР_3",
                name = "Просмотр, добавление, изменение, удаление информации об актах выполненных работ"
            },
            new Privilege()
            {
                code = "P_WORK_5",
                rusCode = "П_ЖКХПФР_5",
                name = "Формирование, изменение перечней и изменение плана работ и услуг"
            },
            new Privilege()
            {
                code = "P_WORK_9",
                rusCode = "П_ЖКХПФР_9",
                name = "Фиксация выполненных работ и оценка качества"
            },
            new Privilege()
            {
                code = "P_ACCOUNT_PD",
                rusCode = "П_ЛС_ПД",
                name = "Просмотр информации о платежах за коммунальные услуги "
            },
            new Privilege()
            {
                code = "P_ACCOUNT_PD_2",
                rusCode = "П_ЛС_ПД_2",
                name = "Доступ к информации о внесении платы(размещение, запрос информации)"
            },
            new Privilege()
            {
                code = "P_ACCOUNT_A",
                rusCode = "П_ЛС_ПД_К",
                name = "Размещение и квитирование информации о внесении платы"
            },
            new Privilege()
            {
                code = "P_ACCOUNT_A_ANNUL",
                rusCode = "П_ЛС_ПД_К_АННУЛ",
                name = "Аннулирование результатов квитирования информации о внесении платы"
            },
            new Privilege()
            {
                code = "P_INSPECTION_1",
                rusCode = "П_РП_1",
                name = "Размещение информации в реестре проверок"
            },
            new Privilege()
            {
                code = "P_INSPECTION_2",
                rusCode = "П_РП_2",
                name = "Размещение информации об отмене проверки"
            },
            new Privilege()
            {
                code = "P_RSO_1",
                rusCode = "П_РСО_1",
                name = "Доступ к информации о лицах, осуществляющих поставки ресурсов"
            },
            new Privilege()
            {
                code = "P_INSPECTION_3",
                rusCode = "П_РП_3",
                name = "Размещение информации об отмене результатов проверок"
            },
            new Privilege()
            {
                code = "P_INSPECTION_PLAN_1",
                rusCode = "П_РПП_1",
                name = "Просмотр реестра планов проведения проверок и реестра проверок"
            },
            new Privilege()
            {
                code = "P_INSPECTION_PLAN_2",
                rusCode = "П_РПП_2",
                name = "Размещение информации в реестре планов проведения плановых проверок"
            },
            new Privilege()
            {
                code = "P_INSPECTION_PLAN_3",
                rusCode = "П_РПП_3",
                name = "Отмена плановой проверки из плана проверки"
            },
            new Privilege()
            {
                code = "P_AGREEMENT_1",
                rusCode = "П_ЖКХДОГ_1",
                name =
                    "Доступ к реестру договоров управления/уставов, просмотр договоров управления/уставов"
            },
            new Privilege()
            {
                code = "P_AGREEMENT_2",
                rusCode = "П_ЖКХДОГ_2",
                name = "Операции с договорами управления/уставами"
            },
            new Privilege()
            {
                code = "P_AGREEMENT_3",
                rusCode = "П_ЖКХДОГ_3",
                name = "Операции с отчетами о выполнении договора управления"
            },
            new Privilege()
            {
                code = "P_AGREEMENT_4",
                rusCode = "П_ЖКХДОГ_4",
                name = "Операции с информацией и документами ЖСК"
            },
            new Privilege()
            {
                code = "P_AGREEMENT_5",
                rusCode = "П_ЖКХДОГ_5",
                name = "Доступ к уставам, информации и документам ЖСК"
            },
            new Privilege()
            {
                code = "P_AGREEMENT_6",
                rusCode = "П_ЖКХДОГ_6",
                name = "Операции с информацией о размере платы за жилое помещение"
            },
            new Privilege()
            {
                code = "P_RENT_AGREEMENT_1",
                rusCode = "П_ДОГПОИ_1",
                name = "Операции с договорами на пользование общим имуществом"
            },
            new Privilege()
            {
                code = "P_RENT_AGREEMENT_2",
                rusCode = "П_ДОГПОИ_2",
                name =
                    "Просмотр реестра договоров, просмотр карточки договора на пользование общим имуществом"
            },
            new Privilege()
            {
                code = "P_PRG_1",
                rusCode = "П_РПр_1",
                name = "Ведение реестра программ"
            },
            new Privilege()
            {
                code = "P_PRG_2",
                rusCode = "П_РПр_2",
                name = "Ведение реестра программ"
            },
            new Privilege()
            {
                code = "P_PRG_3",
                rusCode = "П_РПР_3",
                name = "Работа с Реестром производственных и инвестиционных программ"
            },
            new Privilege()
            {
                code = "P_PRG_4",
                rusCode = "П_РПР_4",
                name = "Работа с Реестром муниципальных программ"
            },
            new Privilege()
            {
                code = "P_PRG_5",
                rusCode = "П_РПР_5",
                name =
                    "Работа с региональными программами и перечнем мероприятий по энергосбережению и повышению энергетической эффективности"
            },
            new Privilege()
            {
                code = "P_CAP_REP_CON",
                rusCode = "П_РПКапРем_Догов",
                name = "Размещение информации о договорах оказания услуг по выполнению работ по ремонту общего"
                       + " имущества в многоквартирном доме"
            },
            new Privilege()
            {
                code = "P_CAP_REP_OGV",
                rusCode = "П_РПКапРем_ОГВ",
                name = "Размещение информации о региональных программах капитального ремонта и краткосрочных"
                       + " планах реализациии"
            },
            new Privilege()
            {
                code = "P_CAP_REP_GZN",
                rusCode = "П_РПКапРем_ГЖН",
                name =
                    "Размещение информации о счетах для формирования фонда капитального ремонта и уведомлениях о выборе способа формирования фонда капитального ремонта, ведение реестра таких счетов и уведомлений"
            },
            new Privilege()
            {
                code = "P_CAP_REP_OMS",
                rusCode = "П_РПКапРем_ОМС",
                name = "Размещение информации краткосрочных планах реализациии"
            },
            new Privilege()
            {
                code = "P_CAP_REP_RO",
                rusCode = "П_РПКапРем_РО",
                name =
                    "Размещение информации о совершенных операциях по счетам Регионального оператора, а также об остатке денежных средств на таких счетах"
            },
            new Privilege()
            {
                code = "P_CAP_REP_FOND",
                rusCode = "П_РПКапРем_Фонд",
                name =
                    "Размещение информации о  решениях Фонда содействия реформированию жилищно-коммунального хозяйства"
            },
            new Privilege()
            {
                code = "P_CAP_REP_SS",
                rusCode = "П_РПКапРем_СС",
                name = "Размещение решений по капитальному ремонту и специальных счетов"
            },
            new Privilege()
            {
                code = "P_CAP_REP_OTCHETY_FOND",
                rusCode = "П_КРОтчеты_Фонд",
                name = "Обработка отчетов КР-1, КР-2, КР-3"
            },
            new Privilege()
            {
                code = "P_CAP_REP_OTCHETY_OGV",
                rusCode = "П_КРОтчеты_ОГВ",
                name = "Размещение отчетов КР-1, КР-2, КР-3"
            },
            new Privilege()
            {
                code = "P_DOGPD_S",
                rusCode = "П_ДОГПД_С",
                name = "Операции с договорами на доставку платежных документов без права ЭЦП"
            },
            new Privilege()
            {
                code = "P_DOGPGD_P",
                rusCode = "П_ДОГПД_П",
                name = "Подписание договоров на доставку платежных документов"
            },
            new Privilege()
            {
                code = "P_APPEAL_1",
                rusCode = "П_РО_1",
                name = "Работа с обращениями, направленными на рассмотрение"
            },
            new Privilege()
            {
                code = "P_APPEAL_2",
                rusCode = "П_РО_2",
                name = "Размещение информация об обращениях по вопросам ЖКХ, поступивших без использования системы"
            },
            new Privilege()
            {
                code = "P_RESOURCE_PROVIDER_1",
                rusCode = "П_РПИ_1",
                name =
                    "Ведение в Реестре поставщиков информации сведений об Уполномоченных органах субъектов РФ и органах федерального уровня"
            },
            new Privilege()
            {
                code = "P_RESOURCE_PROVIDER_2",
                rusCode = "П_РПИ_2",
                name = "Ведение в Реестре поставщиков информации сведений о поставщиках в своем субъекте РФ"
            },
            new Privilege()
            {
                code = "P_RESOURCE_PROVIDER_3",
                rusCode = "П_РПИ_3",
                name = "Ведение в Реестре поставщиков информации сведений о РСО в своем субъекте РФ"
            },
            new Privilege()
            {
                code = "P_RESOURCE_PROVIDER_4",
                rusCode = "П_РПИ_4",
                name = "Ведение в Реестре поставщиков информации сведений о РСО по всем субъектам РФ"
            },
            new Privilege()
            {
                code = "P_PAFO_1",
                rusCode = "П_ПАФО_1",
                name = "Работа с конструктором запросов"
            },
            new Privilege()
            {
                code = "P_PAFO_2",
                rusCode = "П_ПАФО_2",
                name = "Формирование регламентной отчетности"
            },
            new Privilege()
            {
                code = "P_PAFO_3",
                rusCode = "П_ПАФО_3",
                name = "Управление регламентной отчетностью"
            },
            new Privilege()
            {
                code = "P_PAFO_POCH_1",
                rusCode = "П_ПАФО_ПОЧ.1",
                name = "Доступ к отчету «Статистика внедрения ГИС ЖКХ»"
            },
            new Privilege()
            {
                code = "P_VF_1",
                rusCode = "П_ВФ_1",
                name = "Модерация форума"
            },
            new Privilege()
            {
                code = "P_VF_3",
                rusCode = "П_ВФ_3",
                name = "Участие в форуме"
            },
            new Privilege()
            {
                code = "P_RUS_1",
                rusCode = "П_РУС_1",
                name = "Доступ к реестру уведомлений"
            },
            new Privilege()
            {
                code = "P_RUS_2",
                rusCode = "П_РУС_2",
                name = "Размещение уведомления в реестре уведомлений"
            },
            new Privilege()
            {
                code = "P_DR_1",
                rusCode = "П_ЖКХДР_1",
                name = "Просмотр реестра договоров ресурсоснабжения и реестра договоров на оказание услуг по "
                       + "обращению с твердыми коммунальными отходами."
            },
            new Privilege()
            {
                code = "P_DR_2",
                rusCode = "П_ЖКХДР_2",
                name = "Операции с прямыми договорами ресурсоснабжения"
            },
            new Privilege()
            {
                code = "P_DR_3",
                rusCode = "П_ЖКХДР_3",
                name = "Работа с реестром договоров на оказание услуг по обращению"
                       + " с твердыми коммунальными отходами."
            },
            new Privilege()
            {
                code = "P__RAP_1",
                rusCode = "П_РАП_1",
                name = "Просмотр реестра административных правонарушений"
            },
            new Privilege()
            {
                code = "P__RAP_2",
                rusCode = "П_РАП_2",
                name = "Размещение постановлений в реестре административных правонарушений"
            },
            new Privilege()
            {
                code = "P_DOGUO_GHI",
                rusCode = "П_ДОГУО_ГЖИ",
                name = "Просмотр сведений о деятельности УО"
            },
            new Privilege()
            {
                code = "P_PPA_ADM_MET",
                rusCode = "П_ППА_АДМ_ОСС",
                name =
                    "Рассмотрение заявок на полномочие «Администратор общего собрания собственников помещений в многоквартирном доме»"
            },
            new Privilege()
            {
                code = "P_MSCI_1",
                rusCode = "П_МСКИ_1",
                name =
                    "Доступ к реестру программ модернизации системы коммунальной инфраструктуры. Добавление новой "
                    + "программы. Редактирование и утверждение программы (за исключением раздела Финансирование). "
                    + "Публикация программы (за исключением раздела Финансирование). Просмотр программы. Удаление "
                    + "программы в статусе «Проект»"
            },
            new Privilege()
            {
                code = "P_MSCI_2",
                rusCode = "П_МСКИ_2",
                name =
                    "Доступ к реестру программ модернизации системы коммунальной инфраструктуры. Редактирование "
                    + "раздела Финансирование. Публикация раздела Финансирование Просмотр программы"
            },
            new Privilege()
            {
                code = "P_RZIS_1",
                rusCode = "П_РЗИС_1",
                name = "Доступ к реестру заявок на внесение изменений в справочники/ФИАС"
            },
            new Privilege()
            {
                code = "P_RZIS_2",
                rusCode = "П_РЗИС_2",
                name = "Утверждение/Отклонение заявок/Перепривязка/Удаление утвержденного адресного объекта"
            },
            new Privilege()
            {
                code = "P__DOGPOD_1",
                rusCode = "П_ДОГПОД_1",
                name =
                    "Просмотр, добавление, изменение, удаление информации о договорах с подрядными организациями"
            },
            new Privilege()
            {
                code = "P__DOGPOD_2",
                rusCode = "П_ДОГПОД_2",
                name = "Доступ к информации об актах выполненных работ по договорам с подрядными организациями."
            },
            new Privilege()
            {
                code = "P__DOGPOD_3",
                rusCode = "П_ДОГПОД_3",
                name = "Просмотр актов, просмотр договоров"
            },
            new Privilege()
            {
                code = "P_TAR_1",
                rusCode = "П_ТАР_1",
                name = "Работа с реестром тарифов на коммунальные ресурсы"
            },
            new Privilege()
            {
                code = "P_TAR_2",
                rusCode = "П_ТАР_2",
                name = "Работа с реестром минимальных размеров взноса на капитальный ремонт"
            },
            new Privilege()
            {
                code = "P_TAR_3",
                rusCode = "П_ТАР_3",
                name = "Размер платы за содержание жилого помещения"
            },
            new Privilege()
            {
                code = "P_TAR_4",
                rusCode = "П_ТАР_4",
                name = "Работа с реестром социальных норм потребления электрической энергии"
            },
            new Privilege()
            {
                code = "P_TAR_5",
                rusCode = "П_ТАР_5",
                name = "Доступ к реестру размера платы за пользование жилым помещением"
            },
            new Privilege()
            {
                code = "P_TAR_6",
                rusCode = "П_ТАР_6",
                name = "Доступ к реестру льготных тарифов на жилищно-коммунальные услуги"
            },
            new Privilege()
            {
                code = "P_TAR_7",
                rusCode = "П_ТАР_7",
                name = "Доступ к стандартам"
            },
            new Privilege()
            {
                code = "P_ROVPI_1",
                rusCode = "П_РОВПИ_1",
                name = "Работа с реестром органов власти, являющимися поставщиками информации"
            },
            new Privilege()
            {
                code = "P_RTSZH_01",
                rusCode = "П_РТСЖ_01",
                name = "Операции c информацией о члене ТСЖ, кооператива"
            },
            new Privilege()
            {
                code = "P_RTSZH_02",
                rusCode = "П_РТСЖ_02",
                name = "Поиск и просмотр информации о членах ТСЖ, кооператива"
            },
            new Privilege()
            {
                code = "P_RPA_1",
                rusCode = "П_РПА_1",
                name = "Регистрация платежей платежным агентом"
            },
            new Privilege()
            {
                code = "P_RPA_2",
                rusCode = "П_РПА_2",
                name = "Регистрация платежей платежным агентом посредством файлового обмена"
            },
            new Privilege()
            {
                code = "P_RPA_3",
                rusCode = "П_РПА_3",
                name = "Просмотр списка договоров платежного агента",
                role = new[] { "ADMIN" }
            },
            new Privilege()
            {
                code = "P_RPA_4",
                rusCode = "П_РПА_4",
                name = "Ведение списка платежных агентов организации",
                role = new[] { "ADMIN" }
            },
            new Privilege()
            {
                code = "P_RPA_5",
                rusCode = "П_РПА_5",
                name = "Просмотр реестра платежных агентов"
            },
            new Privilege()
            {
                code = "P_DPD_2",
                rusCode = "П_ДПД_2",
                name = "Принятие иным лицом прав доступа от других организаций"
            },
            new Privilege()
            {
                code = "P_DPD_3",
                rusCode = "П_ДПД_3",
                name = "Принятие оператором ИС прав доступа от других организаций",
                role = new[] { "ADMIN", "AUTHORIZED_SPECIALIST" }
            },
            new Privilege()
            {
                code = "P_DPD_4",
                rusCode = "П_ДПД_4",
                name = "Принятие расчетным центром прав доступа от других организаций",
                role = new[] { "ADMIN" }
            },
            new Privilege()
            {
                code = "P_JKHNP_1",
                rusCode = "П_ЖКХНП_1",
                name =
                    "Доступ к реестру нормативов с правом на просмотр и операции изменения содержимого="
                    + " просмотр, добавление, удаление, изменение документов и нормативов, задание связей между"
                    + " нормативами и документами."
            },
            new Privilege()
            {
                code = "P_JKHOK_1",
                rusCode = "П_ЖКХОК_1",
                name = "Работа с реестром информации об объеме, качестве предоставленных коммунальных услуг и"
                       + " просмотр информации о качестве оказания услуг по обращению с твердыми коммунальными отходами."
            },
            new Privilege()
            {
                code = "P_JKHOK_2",
                rusCode = "П_ЖКХОК_2",
                name = "Работа с реестром информации об объеме,"
                       + " качестве поставленных коммунальных ресурсов и предоставленных коммунальных услуг"
            },
            new Privilege()
            {
                code = "P_JKHOK_3",
                rusCode = "П_ЖКХОК_3",
                name = "Работа с реестром информации"
                       + " о качестве оказания услуг по обращению с твердыми коммунальными отходами"
            },
            new Privilege()
            {
                code = "P_RPG_1",
                rusCode = "П_РПГ_1",
                name = "Доступ к информации о готовности к отопительному периоду муниципальных "
                       + "образований"
            },
            new Privilege()
            {
                code = "P_RPG_2",
                rusCode = "П_РПГ_2",
                name = "Доступ к информации о готовности к отопительному периоду объектов "
                       + "жилищно-коммунального хозяйства"
            },
            new Privilege()
            {
                code = "P_MSP_1",
                rusCode = "П_МСП_1",
                name = "Размещение информации об отдельных категориях граждан, которым предоставляются "
                       + "компенсации расходов на оплату жилых помещений и коммунальных услуг"
            },
            new Privilege()
            {
                code = "P_MSP_2",
                rusCode = "П_МСП_2",
                name = "Размещение информации об условиях и порядке предоставления субсидий"
            },
            new Privilege()
            {
                code = "P_MSP_4",
                rusCode = "П_МСП_4",
                name = "Размещение информации о гражданах, получающих компенсации расходов на оплату "
                       + "жилого помещения и коммунальных услуг"
            },
            new Privilege()
            {
                code = "P_MSP_6",
                rusCode = "П_МСП_6",
                name = "Размещение информации о гражданах, получающих субсидии на оплату жилого помещения "
                       + "и коммунальных услуг"
            },
            new Privilege()
            {
                code = "P_DOGKU_1",
                rusCode = "П_ДОГКУ_1",
                name = "Доступ к реестру договоров о предоставлении коммунальных услуг"
            },
            new Privilege()
            {
                code = "P_JKHOTC_1",
                rusCode = "П_ЖКХОТС_1",
                name = "Доступ к оценке технического состояния объекта жилищного фонда"
            },
            new Privilege()
            {
                code = "P_RED_1",
                rusCode = "П_РЭД_1",
                name = "Доступ к реестру договоров, заключенных в электронном виде с использованием системы"
            },
            new Privilege()
            {
                code = "P_RED_2",
                rusCode = "П_РЭД_2",
                name = "Заключение договора в электронном виде "
            },
            new Privilege()
            {
                code = "P_RMZHF_01",
                rusCode = "П_РМЖФ_01",
                name = "Доступ к реестру предоставления информации для осуществления мониторинга "
                       + "использования жилищного фонда и обеспечения его сохранности"
            },
            new Privilege()
            {
                code = "P_RMZHF_02",
                rusCode = "П_РМЖФ_02",
                name = "Операции с реестром предоставления информации для осуществления мониторинга "
                       + "использования жилищного фонда и обеспечения его сохранности"
            },
            new Privilege()
            {
                code = "P_ESD_1",
                rusCode = "П_ЭСД_1",
                name = "Доступ к информации об энергосервисных договорах (контрактах), заключенных "
                       + "исполнителем коммунальных услуг"
            },
            new Privilege()
            {
                code = "P_ESD_2",
                rusCode = "П_ЭСД_2",
                name = "Доступ к информации об энергосервисных договорах (контрактах), заключенных "
                       + "ресурсоснабжающей организацией"
            },
            new Privilege()
            {
                code = "P_REPORTS_1",
                rusCode = "П_ОТЧТК_1",
                name = "Доступ к реестру отчетов товарищества, кооператива"
            },
            new Privilege()
            {
                code = "P_RTKO_1",
                rusCode = "П_РТКО_1",
                name = "Доступ к информации о местах накопления твердых бытовых отходов"
            },
            new Privilege()
            {
                code = "P_DTKO_1",
                rusCode = "П_ДТКО_1",
                name = "Доступ к информации о договорах по обращению с твердыми коммунальными отходами"
            },
            new Privilege()
            {
                code = "P_FUND_REVIEW",
                rusCode = "П_РешФонд_Просмотр",
                name = "Просмотр решений Фонда"
            },
            new Privilege()
            {
                code = "P_FUND_LOCATION",
                rusCode = "П_РешФонд_Размещение",
                name = "Размещение решений Фонда"
            },
            new Privilege()
            {
                code = "P_ZRS_1",
                rusCode = "П_ЗРС_1",
                name = "Просмотр заявок"
            },
            new Privilege()
            {
                code = "P_ZRS_2",
                rusCode = "П_ЗРС_2",
                name = "Рассмотрение заявок"
            },
            new Privilege()
            {
                code = "P_ZRS_3",
                rusCode = "П_ЗРС_3",
                name = "Работа с заявками"
            },
            new Privilege()
            {
                code = "P_RKA_1",
                rusCode = "П_РКА_1",
                name = "Доступ к реестру квалификационных аттестатов"
            },
            new Privilege()
            {
                code = "P_RKA_2",
                rusCode = "П_РКА_2",
                name = "Размещение информации о квалификационном аттестате"
            },
            new Privilege()
            {
                code = "P_SOCIAL_AGREEMENT_1",
                rusCode = "П_ДОГСОЦ_1",
                name = "Доступ на ведение информации о договорах найма жилого помещения"
            },
            new Privilege()
            {
                code = "P_RRKY_1",
                rusCode = "П_РРКУ_1",
                name = "Доступ к реестру решений"
            },
            new Privilege()
            {
                code = "P_RRKY_2",
                rusCode = "П_РРКУ_2",
                name = "Размещение информации по решениям"
            },
            new Privilege()
            {
                code = "P_AOMKD_1",
                rusCode = "П_АОМКД_1",
                name = "Доступ к отчету «Отчеты по МКД», в части информации о размещении технических"
                       + " характеристик многоквартирных домов, лицевых счетов и платежных документов"
            },
            new Privilege()
            {
                code = "P_AOMKD_2",
                rusCode = "П_АОМКД_2",
                name = "Доступ к отчету «Отчеты по МКД», в части информации о многоквартирных домах,"
                       + " информация о которых не внесена в реестр лицензий субъекта Российской Федерации"
            },
            new Privilege()
            {
                code = "P_AOZHD_1",
                rusCode = "П_АОЖД_1",
                name = "Доступ к отчету «Отчеты по ЖД»"
            },
            new Privilege()
            {
                code = "P_OK_01",
                rusCode = "П_ОК_01",
                name = "Просмотр информации о результатах открытого конкурса по отбору управляющей организации"
            },
            new Privilege()
            {
                code = "P_OK_02",
                rusCode = "П_ОК_02",
                name = "Операции с информацией о результатах открытого конкурса по отбору управляющей"
                       + " организации"
            },
            new Privilege()
            {
                code = "P_REG_OP_TKO_1",
                rusCode = "П_РЕГ_ОП_ТКО_1",
                name = "Доступ к информации о региональном операторе по обращению с твердыми коммунальными"
                       + " отходами"
            },
            new Privilege()
            {
                code = "P_VZMRSCH_1",
                rusCode = "П_ВЗМРСЧ_1",
                name = "Работа с реестром информации о состоянии расчетов для исполнителя коммунальных услуг"
            },
            new Privilege()
            {
                code = "P_VZMRSCH_2",
                rusCode = "П_ВЗМРСЧ_2",
                name = "Работа с реестром информации о состоянии расчетов для РСО"
            },
            new Privilege()
            {
                code = "P_VZMRSCH_3",
                rusCode = "П_ВЗМРСЧ_3",
                name = "Работа с реестром информации о состоянии расчетов для регионального оператора"
                       + " по обращению с ТКО"
            },
            new Privilege()
            {
                code = "P_STRAX_1",
                rusCode = "П_СТРАХ_1",
                name = "Ведение реестра страховых продуктов"
            },
            new Privilege()
            {
                code = "P_RISY_1",
                rusCode = "П_РИСУ_1",
                name = "Доступ к реестру информации об управлении многоквартирными домами"
            },
            new Privilege()
            {
                code = "P_RISY_2",
                rusCode = "П_РИСУ_2",
                name = "Размещение информации об управлении многоквартирными домами"
            },
            new Privilege()
            {
                code = "P_PUBLIC_REPORT_1",
                rusCode = "П_ПОЧ_ОТЧ_1",
                name = "Доступ к отчету «Анализ технического состояния многоквартирных домов»"
            },
            new Privilege()
            {
                code = "P_PUBLIC_REPORT_2",
                rusCode = "П_ПОЧ_ОТЧ_2",
                name = "Доступ к отчету «Оснащенность многоквартирных домов общедомовыми приборами учета»"
            },
            new Privilege()
            {
                code = "P_PUBLIC_REPORT_3",
                rusCode = "П_ПОЧ_ОТЧ_3",
                name = "Доступ к отчету «Сравнительный анализ по коммунальным услугам "
                       + "за расчетный период»"
            },
            new Privilege()
            {
                code = "P_PUBLIC_REPORT_4",
                rusCode = "П_ПОЧ_ОТЧ_4",
                name = "Доступ к отчету «Анализ стоимости обслуживания общего имущества многоквартирного "
                       + "дома, текущего ремонта и аварийных работ»"
            },
            new Privilege()
            {
                code = "P_PUBLIC_REPORT_SA_1",
                rusCode = "П_СА_1",
                name = "Доступ к отчету «Распределение многоквартирных домов по способам управления»"
            },
            new Privilege()
            {
                code = "P_PUBLIC_REPORT_SA_2",
                rusCode = "П_СА_2",
                name = "Доступ к отчету «Средняя сумма платы за жилое помещение и коммунальные услуги»"
            },
            new Privilege()
            {
                code = "P_CAP_REP_MAP_KPR",
                rusCode = "П_РПКапРем_КартаКПР",
                name = "Доступ к отчету «Исполнение краткосрочных планов реализации программ капитального"
                       + " ремонта»"
            },
            new Privilege()
            {
                code = "P_CAP_REP_MAP_VZN",
                rusCode = "П_РПКапРем_КартаВзносы",
                name = "Доступ к отчету «Собираемость взносов на капитальный ремонт»"
            },
            new Privilege()
            {
                code = "P_KGS_FederPrsm",
                rusCode = "П_КГС_ФедерПрсм",
                name = "Просмотр отчетов субъектов РФ о ходе исполнения программы «Формирование"
                       + " современной городской среды»"
            },
            new Privilege()
            {
                code = "P_KGS_FederUtv",
                rusCode = "П_КГС_ФедерУтв",
                name = "Рассмотрение и утверждение отчетов субъектов РФ о ходе исполнения программы"
                       + " «Формирование современной городской среды»"
            },
            new Privilege()
            {
                code = "P_KGS_FederPrav",
                rusCode = "П_КГС_ФедерПрав",
                name = "Подтверждение прав на работу в системе должностных лиц, ответственных за реализацию"
                       + " приоритетного проекта"
            },
            new Privilege()
            {
                code = "P_KGS_FederFO",
                rusCode = "П_КГС_ФедерФО",
                name = "Формирование отчетов о ходе исполнения программы «Формирование современной городской "
                       + "среды» в Российской Федерации"
            },
            new Privilege()
            {
                code = "P_KGS_SubUtv",
                rusCode = "П_КГС_СубУтв",
                name = "Рассмотрение и утверждение отчетов органов местного самоуправления о ходе исполнения"
                       + " программы «Формирование современной городской среды»"
            },
            new Privilege()
            {
                code = "P_KGS_SubUpoln",
                rusCode = "П_КГС_СубУполн",
                name = "Отправка на согласование в Минстрой РФ утвержденных отчетов о ходе исполнения"
                       + " программы «Формирование современной городской среды» в муниципальных образованиях"
            },
            new Privilege()
            {
                code = "P_KGS_SubFOS",
                rusCode = "П_КГС_СубФОС",
                name = "Формирование отчетов о ходе исполнения программы «Формирование современной городской"
                       + " среды» в субъекте РФ"
            },
            new Privilege()
            {
                code = "P_KGS_SubFOM",
                rusCode = "П_КГС_СубФОМ",
                name = "Формирование отчетов о ходе исполнения программы «Формирование современной"
                       + " городской среды» в муниципальных образованиях"
            },
            new Privilege()
            {
                code = "P_KGS_MunUpoln",
                rusCode = "П_КГС_МунУполн",
                name = "Отправка на согласование в субъект РФ отчетов органа местного самоуправления"
                       + " о ходе исполнения программы «Формирование современной городской среды»"
            },
            new Privilege()
            {
                code = "P_KGS_MunFOM",
                rusCode = "П_КГС_МунФОМ",
                name = "Формирование отчетов о ходе исполнения программы «Формирование современной"
                       + " городской среды» в муниципальных образованиях"
            }
        };

        /// <summary>
        /// Scans the whole array on every call. SingleOrDefault must confirm that no second entry
        /// matches, so it keeps reading to the end even after a hit, unlike the FirstOrDefault in
        /// GetPrivilegeByName. GetPrivilegeByCode("P_PPA_33") returns the entry whose role is ADMIN
        /// and AUTHORIZED_SPECIALIST. "p_ppa_33" returns null because the comparison is
        /// case-sensitive. A null argument matches only an entry whose code is null, and every
        /// entry here sets one, so it returns null. The lookup does not filter by role or chief;
        /// the caller reads those fields from the result.
        /// </summary>
        public static Privilege GetPrivilegeByCode(string code){
            return allPrivileges.Where(p => p.code == code).SingleOrDefault();
        }

        /// <summary>
        /// Returns the entry whose description equals the argument exactly, or null when none
        /// matches. Some descriptions are shared by more than one entry. P_PRG_1 and P_PRG_2 both
        /// read "Ведение реестра программ". P_KGS_SubFOM and P_KGS_MunFOM concatenate to the same
        /// text. Looking up either of those descriptions returns the first of the matching entries
        /// in array order. Descriptions built with + are compared after
        /// concatenation, so the query must contain the joined text. For example, "...по " +
        /// "обращению..." must be passed as "...по обращению...". Descriptions that end in a space,
        /// such as the one for P_ACCOUNT_PD, only match when the space is included.
        /// </summary>
        public static Privilege GetPrivilegeByName(string name)
        {
            // Returns the first entry when more than one matches, since descriptions may repeat.
            return allPrivileges.Where(p => p.name == name).FirstOrDefault();
        }
 
        /// <summary>
        /// Works like GetPrivilegeByCode but matches rusCode, which is Cyrillic and compared
        /// ordinally. Letter case matters within it: P_PRG_2 stores П_РПр_2 while P_PRG_3 stores
        /// П_РПР_3, so "П_РПР_2" finds nothing. Punctuation must match too, as the dot in
        /// П_ПАФО_ПОЧ.1 shows.
        /// </summary>
        public static Privilege GetPrivilegeByRusCode(string rusCode)
        {
            // P_HOUSE_8 and P_HOUSE_9 both leave rusCode unset. Passing the value they hold
            // therefore matches two entries, and SingleOrDefault throws InvalidOperationException
            // instead of returning either. If allPrivileges has been set to null, Where throws
            // ArgumentNullException before any comparison.
            return allPrivileges.Where(p => p.rusCode == rusCode).SingleOrDefault();
        }
    }

}

/*
 * Holds fixed lookup tables that map exception type names, given as strings, to Russian messages
 * for a user, grouped by the kind of housing record they concern. On request it merges most of the
 * groups into one dictionary. The ExceptionsList property builds a new dictionary on each read and
 * copies the groups into it in a fixed order through the AddRange extension. AddRange drops any
 * entry whose Add throws, so for a Dictionary a key already present keeps the first text it got.
 * The group fields are filled by the type initializer before ExceptionsList can run, so callers
 * need no set-up call or order.
 */
using System.Collections.Generic;

namespace GisGkhHttp.Model
{
    /// <summary>
    /// Extension methods must live in a static non-generic class, which is why AddRange sits here.
    /// With no access modifier the class is internal, so the extension and the tables are visible
    /// only inside this assembly. AddRange attaches to every ICollection&lt;T&gt; in any file that
    /// imports this namespace. On a List&lt;T&gt;, the list's own AddRange instance method is
    /// chosen over this extension, so the swallowing behaviour below does not apply there.
    /// </summary>
    static class Exceptions
    {
        /// <summary>
        /// Copies elements one by one into target and treats a failed Add as "skip this element".
        /// Each element is attempted on its own, so one failure does not stop the rest. Feeding
        /// five pairs into a Dictionary that already holds two of their keys leaves three new
        /// entries and raises nothing. Nothing reports which elements were dropped.
        /// </summary>
        public static void AddRange<T>(this ICollection<T> target, IEnumerable<T> source)
        {
            // The foreach sits outside the try, so a null source, or an exception thrown while
            // enumerating source, is not caught and reaches the caller. Only failures of Add
            // itself are absorbed.
            foreach (T element in source)
                try
                {
                    // A Dictionary<TKey,TValue> used as ICollection<KeyValuePair<TKey,TValue>>
                    // throws ArgumentException when the pair's key is already present. The empty
                    // catch below discards that, so the value stored earlier stays and the new one
                    // is lost. Any other exception from Add is discarded the same way, for example
                    // from a read-only collection or a null target.
                    target.Add(element);
                }
                catch { }
        }

        /// <summary>
        /// Computed on every read rather than stored. Each get allocates a new Dictionary and
        /// copies every entry of the nine merged groups into it, so the work repeats on each
        /// access. Callers may add to or remove from the returned dictionary without touching the
        /// static group fields.
        /// </summary>
        public static Dictionary<string, string> ExceptionsList
        {
            // Keys that occur in several groups collapse into one entry whose text comes from the
            // earliest group in the order below. The result therefore has fewer entries than the
            // nine groups' counts added together.
            get
            {
                // Created with the default string comparer, which is ordinal and case-sensitive.
                // Two keys that differ only in letter case would be kept as separate entries, and
                // lookups must match the stored case exactly.
                Dictionary<string, string> result = new Dictionary<string, string>();
                // The order of these calls decides which text wins for shared keys.
                // HouseManagementTypeException exists in apartment, encumbrance, house and share.
                // Apartment is copied first at the next line, so the merged value is apartment's
                // text, and house's different wording for the same key is never returned. Likewise
                // LinkedSharesExistException gets apartment's wording rather than house's or
                // room's. PorchFloorCountMoreThanHouseFloorCountException takes house's text
                // because house is copied before porch. Reordering these lines changes the
                // returned messages.
                result.AddRange(reform);
                result.AddRange(apartment);
                result.AddRange(encumbrance);
                result.AddRange(house);
                result.AddRange(porch);
                result.AddRange(porchManager);
                result.AddRange(room);
                result.AddRange(municipalService);
                result.AddRange(share);

                // The result is the union of keys from reform, apartment, encumbrance, house,
                // porch, porchManager, room, municipalService and share. The workList field is not
                // among them.
                return result;
            }
        }

        /// <summary>
        /// A single entry, copied first in ExceptionsList. Its key appears in no other group, so
        /// its position in the merge does not change the result.
        /// </summary>
        public readonly static Dictionary<string, string> reform = new Dictionary<string, string>
        {
            { "ReformaGKHServiceException", "В настоящее время интерфейс программирования приложений сайта «Реформа ЖКХ» не доступен. Доступ предоставляется ежедневно с 08:00 до 23:45 (по мск), за исключением интервалов проведения работ по обновлению портала (обычно пятницы с 18:00 до 20:00) и технических работ. Информация о технических работах публикуется на странице: https://www.reformagkh.ru/news."}
        };

        /// <summary>
        /// Messages for premises. A collection initializer calls Add for each pair, so repeating a
        /// key inside this one initializer would throw while the type initializes; every later use
        /// of the class would then fail with TypeInitializationException. That rule holds for each
        /// group below. Because apartment is merged right after reform, its texts win for keys it
        /// shares with later groups. Examples are HouseManagementTypeException,
        /// LinkedSharesExistException, CadastreNumberNotUniqueException,
        /// ShareRegDateEarlierThanPremiseBegDateException and
        /// TotalSquareLessThanResidentialSquareException.
        /// </summary>
        public readonly static Dictionary<string, string> apartment = new Dictionary<string, string>
        {
            { "LinkedObjectsExistNonBlockingException", "Удаление информации невозможно в связи с наличием аннулированных связанных объектов."  },
            { "LinkedSharesExistException", "Невозможно выполнить операцию! По помещению имеются доли собственности, у которых установлена связь с информацией из ЕГРП. Необходимо сначала удалить связь объекта недвижимости с информацией из ЕГРП, после этого повторить операцию." },
            { "ApartmentNumberNotUniqueException", "В доме уже существует помещение с данным номером. Введите корректное значение поля." },
            { "ApartmentNotUniqueUidException", "В системе существует помещение с данным единым идентификатором. Введите новый единый идентификатор помещения." },
            { "TotalSquareLessThanResidentialSquareException", "«Общая площадь жилого помещения по паспорту помещения» меньше, чем «Жилая площадь жилого помещения по паспорту помещения». Введите корректные значения полей." },
            { "ApartmentsTotalSquareGreaterThanHouseTotalSquareException", "Общая площадь МКД меньше, чем суммарная общая площадь всех жилых помещений, привязанных к МКД." },
            { "ApartmentNotInPorchException", "Номер добавляемого помещения не входит в интервал квартир подъезда, к которому добавляется помещение." },
            { "ApartmentFloorHigherThanPorchFloorCountException", "Значение в поле «Этаж» больше, чем этажность подъезда. Введите новое значение." },
            { "ApartmentStartDateYearLessThanBuildingYearException", "Год даты постройки меньше, чем год постройки дома. Введите новое значение." },
            { "ApartmentStartDateEarlierThanPorchStartDateException", "Дата постройки меньше, чем дата постройки подъезда. Введите новое значение." },
            { "ApartmentEndDateLaterThanHouseEndDateException", "Дата окончания больше, чем дата окончания дома. Введите новое значение." },
            { "ApartmentEndDateLaterThanPorchEndDateException", "Дата окончания больше, чем дата окончания подъезда. Введите новое значение." },
            { "NsiValueValidationException", "Значения справочника не актуальны или не существуют." },
            { "RoomsCountValueLessThanApartmentLinkedRoomsCountException", "Количество привязанных к квартире комнат больше, чем значение в поле «Количество комнат». Укажите корректное значение поля или измените количество привязанных комнат." },
            { "RoomsSquareGreaterThanApartmentSquareException", "Суммарная площадь привязанных комнат больше, чем жилая площадь помещения." },
            { "RoomStartDateEarlierThanApartmentStartDateException", "Дата постройки некорректна. Существует привязанная комната, у которой дата постройки меньше, чем дата постройки помещения." },
            { "HouseManagementTypeException", "Выбранный способ управления не соответствует «Не выбран» или «Непосредственное управление»." },
            { "CadastreNumberNotUniqueException", "Согласно информации, размещённой в ГИС ЖКХ и предоставленной из Государственного кадастра недвижимости, данный кадастровый номер уже зарегистрирован. Введите другое значение." },
            { "ApartmentTotalSquareGreaterThanHouseTotalSquareException", "Общая площадь МКД меньше, чем суммарная общая площадь всех актуальных помещений, привязанных к МКД." },
            { "StateRegNumberInputYearLessThanBuildingYearException", "Дата присвоения государственного учетного номера меньше, чем Дата постройки." },
            { "CadastreNumberInputYearLessThanBuildingYearException", "Дата внесения кадастрового номера в государственный кадастр недвижимости меньше, чем Дата постройки." },
            { "CadastreNumberInputDateLessThanStateRegNumberInputDateException", "Дата присвоения государственного учетного номера должна быть раньше, чем дата внесения кадастрового номера в государственный кадастр недвижимости." },
            { "ApartmentResidentialSquareGreaterThanHouseResidentialSquareException", "Жилая площадь МКД меньше, чем суммарная жилая площадь всех актуальных жилых помещений, привязанных к МКД." },
            { "ShareRegDateEarlierThanPremiseBegDateException", "Год постройки больше, чем год регистрации привязанной доли. Введите корректное значение." },
            { "LocalGovernmentAuthorityOrganizationExistsException", "ОКТМО дома входит или равен ОКТМО зарегистрированного ОМС." },
            { "LinkedApartmentsHaveRosreestrLinksException", "Невозможно выполнить операцию! Имеются комнаты, у которых установлена связь с кадастровым номером удаляемого объекта. Необходимо удалить связь с информацией из Росреестра у всех дочерних объектов." },
            { "InvalidResidentialPremiseTypeException", "Выполнение операции невозможно. Необходимо указать характеристику \"Квартира коммунального заселения\", так как имеются привязанные к помещению комнаты." },
        };

        /// <summary>
        /// Merged third. Its HouseManagementTypeException loses to apartment's identical key. Its
        /// DocumentPremiseListIsEmptyException, DocumentPremiseNotUniqueInListException and
        /// StartDateMoreThanEndDateException are copied before share and porch, so its wording is
        /// what ExceptionsList returns for those keys.
        /// </summary>
        public readonly static Dictionary<string, string> encumbrance = new Dictionary<string, string>
        {
            { "EncumbranceRegDateEarlierThanShareRegDateException", "Дата государственной регистрации меньше, чем дата регистрации права. Укажите корректное значение." },
            { "EncumbranceRegNumberAndDateNotUniqueException", "Сочетание значений полей «Номер государственной регистрации», «Дата государственной регистрации» не является уникальным." },
            { "EncumbrancePremiseNotFoundInSharePremisesException", "В списке помещений должны быть только те помещения, которые присутствуют в списке помещений доли, к которой добавлен найм/аренда." },
            { "DocumentPremiseListIsEmptyException", "Добавляемые помещения отсутствуют в связанном документе «Доля»." },
            { "HouseManagementTypeException", "Выбранный способ управления не соответствует «Не выбран» или «Непосредственное управление»." },
            { "EncumbranceStartDateMoreThanRegDateException", "Значение поля «Срок с» должно быть больше или равно значению поля «Дата государственной регистрации»." },
            { "EncumbranceEndDateMoreThanShareEndDateException", "«Срок по» больше, чем «Дата прекращения права». Укажите корректное значение." },
            { "DocumentPremiseNotUniqueInListException", "В список помещений должны быть добавлены только уникальные помещения/комнаты." },
            { "EncumbranceUpdatePossibilityException", "Данная операция не доступна для версии со статусом утверждения «Аннулирован/Закрыт»." },
            { "StartDateMoreThanEndDateException", "Значение поля «Срок с» больше или равно значению поля «Срок по». Введите корректное значение." },
        };
        /// <summary>
        /// Largest group, merged fourth. Several of its keys also exist in apartment, such as
        /// LinkedSharesExistException, TotalSquareLessThanResidentialSquareException,
        /// HouseManagementTypeException and NsiValueValidationException; in the merged list those
        /// get apartment's text instead. Keys found only here keep this wording. The field is
        /// readonly, which fixes only the reference; any code in the assembly can still add or
        /// remove entries. Since the getter copies at each read, such changes show up in later
        /// ExceptionsList results.
        /// </summary>
        public readonly static Dictionary<string, string> house = new Dictionary<string, string>
        {
            { "LinkedSharesExistException", "Невозможно выполнить операцию! По дому имеются доли собственности, у которых установлена связь с информацией из ЕГРП. Необходимо сначала удалить связь объекта недвижимости с информацией из ЕГРП, после этого повторить операцию." },
            { "OktmoNotActualException", "Выполнение операции невозможно. Указанный код ОКТМО не является актуальным, выберите корректное значение." },
            { "LinkedActiveAccountsExistException", "Поле «Тип дома» не доступно для изменения, так как существуют актуальные лицевые счета." },
            { "LinkedActiveDevicesExistException", "Поле «Тип дома» не доступно для изменения, так как существуют актуальные приборы учета." },
            { "PassportAlreadyExistException", "Поле «Тип дома» не доступно для изменения, так как существует ЭП." },
            { "LinkedActiveApartmentsExistException", "Поле «Тип дома» не доступно для изменения, так как существуют актуальные помещения." },
            { "HouseNotFoundException", "Дом не найден." },
            { "HouseAlreadyExistException", "Данный адрес зарегистрирован в реестре объектов жилищного фонда. Выберите другой адрес." },
            { "HouseNotUniqueNumberException", "Данный уникальный номер уже зарегистрирован в реестре. Введите новый уникальный номер." },
            { "HouseNotUniqueInventoryNumberException", "Данный инвентарный номер дома уже зарегистрирован в реестре. Введите новый инвентарный номер." },
            { "ApartmentsTotalSquareGreaterThanHouseTotalSquareException", "Общая площадь МКД меньше, чем суммарная общая площадь всех жилых помещений, привязанных к МКД." },
            { "ApartmentResidentialSquareGreaterThanHouseResidentialSquareException", "Жилая площадь МКД меньше, чем суммарная жилая площадь всех актуальных жилых помещений, привязанных к МКД." },
            { "TotalSquareLessThanResidentialAndNonResidentialSquareSumException", "«Общая площадь здания» меньше, чем сумма «Общая площадь нежилых помещений по паспорту помещения», «Общая площадь жилых помещений по паспорту помещения». Введите корректные значения полей." },
            { "TotalSquareLessThanResidentialSquareException", "«Общая площадь здания» меньше, чем «Жилая площадь». Введите корректные значения полей." },
            { "BuildingYearException", "«Год постройки» больше текущего года. Введите корректное значение поля." },
            { "LastRebuildingYearBeforeOperationYearException", "«Год ввода в эксплуатацию» больше, чем «Год последнего капитального ремонта». Введите корректные значения полей." },
            { "OperationYearBeforeBuildingYearException", "«Год ввода в эксплуатацию» меньше, чем «Год постройки». Введите корректные значения полей." },
            { "MaxFloorCountLessThanMinFloorCountException", "«Количество этажей» меньше, чем «Количество этажей, наименьшее». Введите корректные значения полей." },
            { "HouseManagementTypeException", "Для жилого дома способ управления может быть только «УК», «ТСЖ» или «Не выбран»." },
            { "HouseDeteriorationMoreThan100PercentException", "Общий износ здания больше 100 %." },
            { "HouseEnergyInspectionYearLessThanOperationYearException", "Год даты проведения энергетического обследования меньше значения в поле «Год постройки»." },
            { "HouseManagementException", "Для Вашей организации по указанному адресу отсутствует действующее основание управления домом." },
            { "HouseAddressManagementException", "ОКТМО добавляемого дома не входит в ОКТМО, указанный при регистрации ОМС." },
            { "NsiValueValidationException", "Значения справочника не актуальны или не существуют." },
            { "OktmoLevelException", "Необходимо выбрать значение ОКТМО из самого нижнего уровня справочника ОКТМО." },
            { "HouseRegionIsWrongException", "Указанный адрес не находится на территории, указанной ГЖИ при регистрации." },
            { "HouseResourceProvisionException", "Невозможно выполнить операцию, т.к. по данному дому имеется обслуживающая организация и размещена информация об основании управления домом!" },
            { "ApartmentTotalSquareGreaterThanHouseTotalSquareException", "Общая площадь МКД меньше, чем суммарная общая площадь всех актуальных помещений, привязанных к МКД." },
            { "RoomsSquareGreaterThanDwellingHouseResidentialSquareException", "Жилая площадь дома меньше, чем площадь привязанных актуальных комнат." },
            { "HouseAlreadyExistInProviderRegistryException", "Выбранное значение поля «Способ управления» не соответствует Реестру поставщиков." },
            { "ManagementAgreementExistsException", "Невозможно выполнить операцию, т.к. по данному дому имеется обслуживающая организация и размещена информация об основании управления домом!" },
            { "LocalGovernmentAuthorityOrganizationExistsException", "Выполнение операции невозможно. Указанный ОКТМО дома входит или равен ОКТМО зарегистрированного ОМС." },
            { "CadastreNumberInputYearLessThanBuildingYearException", "Год даты внесения кадастрового номера в государственный кадастр недвижимости меньше, чем год постройки дома." },
            { "StateRegNumberInputYearLessThanBuildingYearException", "Год даты присвоения государственного учетного номера меньше, чем год постройки дома." },
            { "CadastreNumberInputDateLessThanStateRegNumberInputDateException", "Дата присвоения государственного учетного номера должна быть раньше, чем дата внесения кадастрового номера в государственный кадастр недвижимости." },
            { "PorchFloorCountMoreThanHouseFloorCountException", "Существует подъезд, у которого значение в поле «Этажность» больше, чем значение в поле «Количество этажей». Введите корректное значение." },
            { "PorchStartDateYearLessThanBuildingYearException", "Размещен подъезд, у которого год постройки меньше, чем год постройки дома. Введите корректное значение." },
            { "ProviderRegistryHouseManagementTypeException", "Выбранное значение поля «Способ управления» не соответствует Реестру поставщиков." },
            { "ShareRegDateEarlierThanPremiseBegDateException", "Дата постройки больше, чем дата регистрации привязанной доли. Введите корректное значение." },
            { "LastRebuildingYearBeforeBuildingYearException", "«Год постройки» больше, чем «Год последнего капитального ремонта». Введите корректные значения полей." },
            { "HouseEnergyInspectionYearLessThanBuildingYearException", "Год даты проведения энергетического обследования меньше значения в поле «Год постройки»." },
            { "ShareEndYearEarlierThanBuildingYearException", "Год постройки больше, чем год прекращения привязанной доли. Введите корректное значение. " },
            { "CadastreNumberInputYearLessThanBuildingDateException", "Год даты внесения кадастрового номера в государственный кадастр недвижимости меньше, чем год постройки дома." },
            { "HouseTypeException", "Выполнение операции невозможно. Вам предоставлен доступ на размещение информации только по многоквартирным домам, введите корректные значения." },
            { "AggregatedDwellingHouseException", "Выполнение операции невозможно. Указанный адрес не соответствует типу дома." },
            { "HouseBrokenFactException", "Выполнение операции невозможно. Необходимо указать состояние «Аварийный», т.к. проставлено наличие факта признания многоквартирного дома аварийным." },
            { "TotalSquareGreaterThanPossibleException", "Выполнение операции невозможно. Значение общей площади жилого дома не должно превышать 1500 кв.м." },
            { "ChangeHouseTypeAggregatedException", "Выполнение операции невозможно. Объект недвижимости, имеющий особенность адресации, может быть размещен только как многоквартирный дом" }
        };

        /// <summary>
        /// Merged fifth, after house. Its PorchFloorCountMoreThanHouseFloorCountException and
        /// PorchStartDateYearLessThanBuildingYearException are also in house with other wording, so
        /// house's text is what the merge returns. StartDateMoreThanEndDateException takes
        /// encumbrance's text, and LocalGovernmentAuthorityOrganizationExistsException takes
        /// apartment's.
        /// </summary>
        public readonly static Dictionary<string, string> porch = new Dictionary<string, string>
        {
            { "PorchNumberNotUniqueException", "Добавляемый номер подъезда уже существует. Введите новый номер." },
            { "PorchFloorCountMoreThanHouseFloorCountException", "Значение в поле «Этажность» больше, чем «Количество этажей». Введите новое значение." },
            { "PorchLastApartmentNumberLessThanFirstOneException", "Значение поля «Конечная квартира в подъезде» меньше, чем значение поля «Начальная квартира в подъезде». Введите новое значение." },
            { "PorchStartDateYearLessThanBuildingYearException", "Год даты постройки меньше, чем год постройки дома. Введите новое значение." },
            { "PorchApartmentNumbersSetIsOverlappedException", "Интервал квартир в добавляемом подъезде пересекается с уже существующим интервалом квартир." },
            { "PorchEndDateLaterThanHouseEndDateException", "Дата окончания больше, чем дата окончания дома. Введите новое значение." },
            { "StartDateMoreThanEndDateException", "Дата окончания подъезда больше, чем дата постройки подъезда." },
            { "StartDateMoreThanHouseEndDateException", "Дата постройки подъезда больше, чем дата окончания существования дома." },
            { "NsiValueValidationException", "Значения справочника не актуальны или не существуют." },
            { "PorchAlreadyHasApartmentsException", "К подъезду уже привязаны помещения." },
            { "PorchFloorCountLessThanLinkedApartmentsFloorException", "Значение в поле «Этажность» меньше, чем значение в поле «Этаж» у одного или нескольких помещений подъезда." },
            { "PorchApartmentNumberIntervalDoesNotMatchLinkedApartmentsNumberException", "Введенный интервал квартир некорректен. В подъезде существует помещение с номером вне заданного интервала." },
            { "PorchStartDateMoreThanLinkedApartmentsStartDateException", "Дата постройки подъезда некорректна. Существует привязанное помещение, у которого дата постройки меньше." },
            { "LocalGovernmentAuthorityOrganizationExistsException", "ОКТМО дома входит или равен ОКТМО зарегистрированного ОМС." },
            { "PorchNumberContainsInvalidStringException", "Выполнение операции невозможно. В номере подъезда не может быть указано значение, содержащее «Отсутствует», введите корректные значения." }
        };

        /// <summary>
        /// Merged after porch, so keys it shares with porch, such as PorchNumberNotUniqueException,
        /// keep porch's entry. ApartmentNotInPorchException keeps apartment's entry. Its
        /// floor-count key spells Higher where porch and house spell More. As strings they are
        /// different keys, so this one is added as a new entry.
        /// </summary>
        public readonly static Dictionary<string, string> porchManager = new Dictionary<string, string>
        {
            { "PorchNumberNotUniqueException", "Добавляемый номер подъезда уже существует. Введите новый номер." },
            { "PorchFloorCountHigherThanHouseFloorCountException", "Значение в поле «Этажность» больше, чем «Количество этажей». Введите новое значение." },
            { "PorchStartDateYearLessThanBuildingYearException", "Год даты постройки меньше, чем год постройки дома. Введите новое значение." },
            { "ApartmentNotInPorchException", "Номер добавляемого помещения не входит в интервал квартир подъезда, к которому добавляется помещение." },
            { "PorchNumberContainsInvalidStringException", "Выполнение операции невозможно. В номере подъезда не может быть указано значение, содержащее «Отсутствует», введите корректные значения." }
        };

        /// <summary>
        /// Merged seventh. Keys it shares with apartment get apartment's text in the merge; these
        /// include LinkedSharesExistException, RoomsSquareGreaterThanApartmentSquareException and
        /// RoomsCountValueLessThanApartmentLinkedRoomsCountException. Keys that first appear here,
        /// such as RoomNumberAlreadyExistsException and RoomsSquareGreaterThanHouseSquareException,
        /// keep this group's wording.
        /// </summary>
        public readonly static Dictionary<string, string> room = new Dictionary<string, string>
        {
            { "LinkedSharesExistException", "Невозможно выполнить операцию! По комнате имеются доли собственности, у которых установлена связь с информацией из ЕГРП. Необходимо сначала удалить связь объекта недвижимости с информацией из ЕГРП, после этого повторить операцию." },
            { "RoomStartDateEarlierThanApartmentStartDateException", "Дата постройки меньше, чем дата постройки помещения. Введите новое значение." },
            { "RoomStartDateYearLessThanBuildingYearException", "Год даты постройки меньше, чем год постройки дома. Введите новое значение." },
            { "RoomEndDateLaterThanApartmentEndDateException", "Дата окончания больше, чем дата окончания помещения. Введите новое значение." },
            { "RoomEndDateLaterThanHouseEndDateException", "Дата окончания больше, чем дата окончания дома. Введите новое значение." },
            { "RoomNumberAlreadyExistsException", "Комната с данным номером уже существует. Введите корректный номер комнаты." },
            { "NsiValueValidationException", "Значения справочника не актуальны или не существуют." },
            { "RoomsSquareGreaterThanApartmentSquareException", "Жилая площадь квартиры меньше, чем суммарная площадь комнат, привязанных к квартире." },
            { "RoomsSquareGreaterThanHouseSquareException", "Жилая площадь дома меньше, чем суммарная площадь комнат, привязанных к дому." },
            { "RoomsCountValueLessThanApartmentLinkedRoomsCountException", "Невозможно добавить комнату. Количество привязанных комнат соответствует значению поля «Количество комнат» у выбранной квартиры." },
            { "CadastreNumberNotUniqueException", "Согласно информации, размещенной в ГИС ЖКХ и предоставленной из Государственного кадастра недвижимости, данный кадастровый номер уже зарегистрирован. Введите другое значение." },
            { "StateRegNumberInputYearLessThanBuildingYearException", "Дата присвоения государственного учетного номера меньше, чем Дата постройки." },
            { "CadastreNumberInputYearLessThanBuildingYearException", "Дата внесения кадастрового номера в государственный кадастр недвижимости меньше, чем Дата постройки." },
            { "CadastreNumberInputDateLessThanStateRegNumberInputDateException", "Дата присвоения государственного учетного номера должна быть раньше, чем дата внесения кадастрового номера в государственный кадастр недвижимости." },
            { "ShareRegDateEarlierThanPremiseBegDateException", "Год постройки больше, чем год регистрации привязанной доли. Введите корректное значение." },
            { "LocalGovernmentAuthorityOrganizationExistsException", "ОКТМО дома входит или равен ОКТМО зарегистрированного ОМС." }
        };

        /// <summary>
        /// Two keys map to the same text; lookups go by key, so repeated values cause no clash.
        /// None of its keys occur in another group, so its place in the merge order does not affect
        /// the result.
        /// </summary>
        public readonly static Dictionary<string, string> municipalService = new Dictionary<string, string>
        {
           { "ServiceStartDateLessThanBuildingYearException", "Год начала действия услуги меньше, чем год постройки дома." },
           { "ServiceStartDateIsNotInInitialMonthException", "Указан некорректный период действия услуги." },
           { "ServiceEndDateLessOrEqualThanCurrentException", "Указан некорректный период действия услуги." },
           { "DatePeriodValidationException", "Дата окончания не должна быть раньше даты начала." },
           { "ServiceDataNotConsistentWithRegistryException", "Период действия по добавляемой услуге противоречит данным, указанным в Реестре поставщиков, или другие данные не идентичны данным, указанным в Реестре поставщиков." },
           { "ServiceAlreadyExistException", "В списке добавленных услуг уже существует аналогичная запись." }
        };

        /// <summary>
        /// Copied last, so every key it shares with an earlier group ends up with the earlier text.
        /// HouseManagementTypeException and ShareRegDateEarlierThanPremiseBegDateException come
        /// from apartment. DocumentPremiseListIsEmptyException and
        /// DocumentPremiseNotUniqueInListException come from encumbrance. Only keys unique to this
        /// group, such as ShareRegNumberAndDateNotUniqueException, are returned with the text
        /// written here.
        /// </summary>
        public readonly static Dictionary<string, string> share = new Dictionary<string, string>
        {
           { "SharePremisesTypesIncompatibilityException", "Помещения доли имеют несовместимые типы." },
           { "ShareRegNumberAndDateNotUniqueException", "Сочетание значений полей «Номер регистрации права», «Дата регистрации права» не является уникальным." },
           { "DocumentPremiseIsLinkedException", "Невозможно удалить долю на указанное помещение/комнату. Существуют/существовали наймы/аренды, привязанные к указанному помещению/комнате." },
           { "DocumentPremiseListIsEmptyException", "В списке помещений должно быть хотя бы одно помещение/комната/жилой дом." },
           { "HouseManagementTypeException", "Выбранный способ управления не соответствует «Не выбран» или «Непосредственное управление»." },
           { "DocumentPremisesBelongToDifferentHousesException", "Добавляемые помещения/комнаты должны быть привязаны к одному МКД, в рамках которого выполняется операция добавления доли собственности." },
           { "ShareUpdatePossibilityException", "Данная операция не доступна для версии со статусом утверждения «Аннулирован/Закрыт»." },
           { "DocumentPremiseNotUniqueInListException", "В список помещений должны быть добавлены только уникальные помещения/комнаты." },
           { "ShareRegDateEarlierThanPremiseBegDateException", "«Дата регистрации права» меньше, чем «Дата постройки»." },
           { "ShareRegYearEarlierThanBuildingYearException", "Год даты регистрации права меньше, чем год постройки дома." },
           { "ShareRegDateLaterThanEncumbrancesRegDateException", "Существуют привязанные наймы/аренды, у которых «Дата государственной регистрации» меньше, чем «Дата регистрации права»." },
           { "ShareEndDateEarlierThanEncumbrancesEndDateException", "Существуют привязанные наймы/аренды, у которых «Срок по» больше указанной даты прекращения права." },
           { "RegistryOrganizationHasMoreRecentPublishedVersionException", "Не удалось добавить организацию (существует более актуальная версия в реестре)! Выберите организацию из реестра." },
           { "ShareRegDateLaterThanShareEndDateException", "Дата прекращения права должна быть больше, чем дата регистрации права." }
        };

        /// <summary>
        /// ExceptionsList does not copy this group, so its keys can be looked up only through this
        /// field itself.
        /// </summary>
        public readonly static Dictionary<string, string> workList = new Dictionary<string, string>
        {
           { "WorkListApprovedEditingException", "Информация о перечне была ранее размещена, удаление невозможно." },
           { "WorkListAlreadyExistsException", "По указанному периоду уже имеется запись в реестре с аналогичным или пересекающимся периодом." },
           { "RuntimeException", "" },
           { "ManagementAgreementNotExistsException", "Выполнение операции невозможно. Указанный период перечня не входит в период управления домом по информации, размещенной в реестре лицензий." },
        };
    }
}

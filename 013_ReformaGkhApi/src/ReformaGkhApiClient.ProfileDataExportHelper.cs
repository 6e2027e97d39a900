/*
 * Reads house profile values through the owning client and converts them into the exact form an
 * export expects. A shared static Relation, filled once by the static constructor with named code
 * tables, backs both the public text lookups and the enum-mapping overload of Get. Each read sends
 * MKD_ID and Tag to client.OnReadTemplate, so these properties should be set before any getter
 * runs. The enum overload then looks the read text up in a named table and logs misses through
 * client.OnLog. PrepareValue applies the optional null, empty-string, length, rounding and sign
 * rules in a fixed order before casting to the requested type.
 */
using System;
using System.Diagnostics;
using System.ServiceModel;
using FenveVik;

namespace ReformaGkhApi
{
	public partial class ReformaGkhApiClient
	{
		public partial class ProfileDataExportHelper
		{
			#region Свойства

			/// <summary>
			/// Passed as the first argument of every client.OnReadTemplate call, so it selects
			/// which house the templates are read for; null is forwarded as is.
			/// </summary>
			public long? MKD_ID { get; set; }
			public string MKDFolderName { get; set; }
			/// <summary>
			/// Opaque context handed to client.OnReadTemplate on every read; this class never
			/// inspects it.
			/// </summary>
			public object Tag { get; set; }

			#endregion

			#region Статические члены

			/// <summary>
			/// The runtime runs this once, before the first instance is made or any static member
			/// is used, so rel is filled before any lookup. If InitializeRelations throws, every
			/// later use of the type fails with TypeInitializationException.
			/// </summary>
			static ProfileDataExportHelper()
			{
				InitializeRelations();
			}

			/// <summary>
			/// Looks up the text for a code in the table named by relation.ToString(). The found
			/// flag is dropped, so a missing code yields whatever rel.GetText returns on a miss.
			/// </summary>
			public static string GetRelationTextValue(RelatonType relation, object id)
			{
				// A null code short-circuits to null without touching rel.
				if (id == null)
					return null;

				bool founded;
				return rel.GetText<string>(relation.ToString(), id, out founded);
			}

			/// <summary>
			/// Same lookup, lower-cased with the current culture's rules; a null result stays null
			/// through the ?. operator.
			/// </summary>
			public static string GetRelationTextValueLower(RelatonType relation, object id)
			{
				return GetRelationTextValue(relation, id)?.ToLower();
			}

			#endregion

			#region Инициализация

			/// <summary>
			/// Builds the table set from scratch and stores it in rel. Each table block sits in its
			/// own braces, so the local enumName can be declared again in the next block. Every
			/// AddRelation call passes the table name, a code string and then one or more texts for
			/// that code. The table names used here are the strings that the Get overloads and
			/// GetRelationTextValue must pass.
			/// </summary>
			private static void InitializeRelations()
			{
				// Assigning a new Relation discards any earlier tables; the static constructor is
				// the only caller shown.
				rel = new Relation();

				#region Таблица.227ТипДома

				{
					var enumName = "HouseTypeEnum";
					rel.AddRelation(enumName, "1", "Общежитие");
					rel.AddRelation(enumName, "2", "Объект индивидуального жилищного строительства");
					rel.AddRelation(enumName, "3", "Жилой дом блокированной застройки");
					rel.AddRelation(enumName, "4", "Многоквартирный дом");
				}

				#endregion

				#region Таблица.225ТипМатериалаСтен

				{
					var enumName = "HouseWallMaterialEnum";
					rel.AddRelation(enumName, "1", "Нет данных");
					rel.AddRelation(enumName, "2", "Каменные, кирпичные");
					rel.AddRelation(enumName, "3", "Панельные");
					rel.AddRelation(enumName, "4", "Блочные");
					rel.AddRelation(enumName, "5", "Смешанные");
					rel.AddRelation(enumName, "6", "Монолитные");
					rel.AddRelation(enumName, "7", "Деревянные");
					rel.AddRelation(enumName, "8", "Прочие");
				}

				#endregion

				#region Таблица.226ТипМатериалаПерекрытий

				{
					var enumName = "HouseFloorTypeEnum";
					rel.AddRelation(enumName, "1", "Нет данных");
					rel.AddRelation(enumName, "2", "Железобетонные");
					rel.AddRelation(enumName, "3", "Деревянные");
					rel.AddRelation(enumName, "4", "Смешанные");
				}

				#endregion

				#region Таблица.223КлассЭнергетическойЭффективностиДома

				{
					var enumName = "HouseEnergyEfficiencyClassEnum";
					rel.AddRelation(enumName, "1", "Нет данных");
					rel.AddRelation(enumName, "2", "Не присвоен");
					// Each class letter is passed twice under the same code, first in Latin and
					// then as the Cyrillic look-alike.
					rel.AddRelation(enumName, "3", "A", "А");
					rel.AddRelation(enumName, "4", "B", "В");
					rel.AddRelation(enumName, "5", "B+", "В+");
					rel.AddRelation(enumName, "6", "B++", "В++");
					rel.AddRelation(enumName, "7", "C", "С");
					rel.AddRelation(enumName, "8", "D", "Д");
					rel.AddRelation(enumName, "9", "E", "Е");
				}

				#endregion

				#region Таблица.231СтадияФункционированияПодвала

				{
					var enumName = "BasementStageEnum";
					rel.AddRelation(enumName, "1", "нет данных");
					rel.AddRelation(enumName, "2", "отсутствует");
					rel.AddRelation(enumName, "3", "эксплуатируемый");
					rel.AddRelation(enumName, "4", "неэксплуатируемый");
				}

				#endregion

				#region Таблица.232СистемаОтопления

				{
					var enumName = "HeatingSystemNameEnum";
					rel.AddRelation(enumName, "1", "нет данных");
					rel.AddRelation(enumName, "2", "отсутствует");
					rel.AddRelation(enumName, "3", "центральное");
					rel.AddRelation(enumName, "4", "автономное");
					rel.AddRelation(enumName, "5", "поквартирное");
					rel.AddRelation(enumName, "6", "печное");
				}

				#endregion

				#region Таблица.233СтатусПериодаРегиональныхНормативовПотребленияПоСостоянию

				{
					var enumName = "ProvisioningEnum";
					rel.AddRelation(enumName, "1", "нет данных");
					rel.AddRelation(enumName, "2", "по нормативам или квартирным ПУ");
					rel.AddRelation(enumName, "3", "по показаниям общедомовых ПУ");
				}

				#endregion

				#region Таблица.234СистемаГорячегоВодоснабжения

				{
					var enumName = "HotWaterSystemNameEnum";
					rel.AddRelation(enumName, "1", "нет данных");
					rel.AddRelation(enumName, "2", "отсутствует");
					rel.AddRelation(enumName, "3", "централизованная открытая");
					rel.AddRelation(enumName, "4", "централизованная закрытая");
					rel.AddRelation(enumName, "5", "поквартирная");
					rel.AddRelation(enumName, "6", "автономная");
				}

				#endregion

				#region Таблица.235СистемаХолодноговВодоснабжения

				{
					var enumName = "ColdWaterSystemNameEnum";
					rel.AddRelation(enumName, "1", "нет данных");
					rel.AddRelation(enumName, "2", "отсутствует");
					rel.AddRelation(enumName, "3", "централизованное");
					rel.AddRelation(enumName, "4", "автономное");
				}

				#endregion

				#region Таблица.236СистемаВодоотведения

				{
					var enumName = "SewerageSystemNameEnum";
					rel.AddRelation(enumName, "1", "нет данных");
					rel.AddRelation(enumName, "2", "отсутствует");
					rel.AddRelation(enumName, "3", "централизованная");
					rel.AddRelation(enumName, "4", "автономная");
				}

				#endregion

				#region Таблица.237СистемаЭлектроснабжения

				{
					var enumName = "ElectricitySystemNameEnum";
					rel.AddRelation(enumName, "1", "нет данных");
					rel.AddRelation(enumName, "2", "отсутствует");
					rel.AddRelation(enumName, "3", "централизованное");
					rel.AddRelation(enumName, "4", "комбирированное");
				}

				#endregion

				#region Таблица.238СистемаГазоснабжения

				{
					var enumName = "GasSystemNameEnum";
					rel.AddRelation(enumName, "1", "нет данных");
					rel.AddRelation(enumName, "2", "отсутствует");
					rel.AddRelation(enumName, "3", "централизованное");
				}

				#endregion

				#region Таблица.239ТипЖилойЗдание

				{
					var enumName = "ContractTypeEnum";
					rel.AddRelation(enumName, "1", "обслуживаемых ТСЖ");
					rel.AddRelation(enumName, "2", "обслуживаемых по договору между ТСЖ и управляющей организацией");
					rel.AddRelation(enumName, "3", "обслуживаемых по договору между собственниками и управляющей организацией");
				}

				#endregion

				#region Таблица.988ТипДома

				{
					var enumName = "HouseType988Enum";
					// Several entries in this table and later ones carry more than one text after
					// the code. For example, code "1" here has both a full and a short form of the
					// same house type.
					rel.AddRelation(enumName, "1", "Многоквартирный дом", "Многоквартирный");
					rel.AddRelation(enumName, "2", "Жилой дом блокированной застройки");
					rel.AddRelation(enumName, "3", "Общежитие", "Специализированный жилищный фонд");
				}

				#endregion

				#region Таблица.983КлассЭнергетическойЭффективностиДома

				{
					// Codes in this table do not follow the 223 table. Here "B++" is code 3 and
					// "B" is code 8, whereas in HouseEnergyEfficiencyClassEnum "B" is 4 and "B++"
					// is 6. The same class text therefore yields a different code depending on
					// which table name a caller passes.
					var enumName = "HouseEnergyEfficiencyClass988Enum";
					rel.AddRelation(enumName, "1", "Не присвоен");
					rel.AddRelation(enumName, "2", "A", "А");
					rel.AddRelation(enumName, "3", "B++", "В++");
					rel.AddRelation(enumName, "4", "B+", "В+");
					rel.AddRelation(enumName, "5", "C", "С");
					rel.AddRelation(enumName, "6", "D", "Д");
					rel.AddRelation(enumName, "7", "E", "Е");
					rel.AddRelation(enumName, "8", "B", "В");
				}

				#endregion

				#region Таблица.984ТипФундамента

				{
					var enumName = "HouseFoundationTypeEnum";
					rel.AddRelation(enumName, "1", "Ленточный");
					rel.AddRelation(enumName, "2", "Бетонные столбы");
					rel.AddRelation(enumName, "3", "Свайный");
					rel.AddRelation(enumName, "4", "Иной");
					rel.AddRelation(enumName, "5", "Столбчатый");
					rel.AddRelation(enumName, "6", "Сплошной");
					rel.AddRelation(enumName, "7", "Сборный");
					rel.AddRelation(enumName, "8", "Отсутствует");
				}

				#endregion

				#region Таблица.985ТипМатериалаПерекрытий

				{
					var enumName = "HouseFloorType988Enum";
					rel.AddRelation(enumName, "1", "Железобетонные");
					rel.AddRelation(enumName, "2", "Деревянные");
					rel.AddRelation(enumName, "3", "Смешанные");
					rel.AddRelation(enumName, "4", "Иные", "Кирпичные");
				}

				#endregion

				#region Таблица.986ТипМатериалаСтен

				{
					var enumName = "HouseWallMaterial988Enum";
					rel.AddRelation(enumName, "1", "Каменные, кирпичные");
					rel.AddRelation(enumName, "2", "Панельные");
					rel.AddRelation(enumName, "3", "Блочные");
					rel.AddRelation(enumName, "4", "Смешанные");
					rel.AddRelation(enumName, "5", "Деревянные");
					rel.AddRelation(enumName, "6", "Монолитные");
					rel.AddRelation(enumName, "7", "Иные");
				}

				#endregion

				#region Таблица.244ТипМусоропровода

				{
					var enumName = "HouseChuteTypeEnum";
					rel.AddRelation(enumName, "1", "Отсутствует");
					rel.AddRelation(enumName, "2", "Квартирные");
					rel.AddRelation(enumName, "3", "На лестничной клетке");
				}

				#endregion

				#region Таблица.245КоммунальнаяИнфраструктураДомаЭлектроснабжение

				{
					var enumName = "HouseElectricalTypeEnum";
					rel.AddRelation(enumName, "1", "Отсутствует");
					rel.AddRelation(enumName, "2", "Центральное", "централизованное");
					rel.AddRelation(enumName, "3", "Комбинированное");
				}

				#endregion

				#region Таблица.246КоммунальнаяИнфраструктураДомаОтоплениеПоКотельной

				{
					var enumName = "HouseHeatingTypeEnum";
					rel.AddRelation(enumName, "1", "Отсутствует");
					rel.AddRelation(enumName, "2", "Центральное");
					// Code 3 lists three texts, including a second spelling of the long form, all
					// under the same code.
					rel.AddRelation(enumName, "3", "Автономная котельная (крышная, встроенно-пристроенная)", "автономное", "автономная котельная (крышная, встроено-пристроенная)");
					rel.AddRelation(enumName, "4", "Квартирное отопление (квартирный котел)", "поквартирное");
					rel.AddRelation(enumName, "5", "Печное");
					rel.AddRelation(enumName, "6", "Электроотопление");
				}

				#endregion

				#region Таблица.247КоммунальнаяИнфраструктураДомаГорячееВодоснабжениеПоКотельной

				{
					var enumName = "HouseHotWaterTypeEnum";
					rel.AddRelation(enumName, "1", "Отсутствует");
					rel.AddRelation(enumName, "2", "Центральное (открытая система)", "центральное", "централизованная открытая");
					rel.AddRelation(enumName, "3", "Центральное (закрытая система)");
					rel.AddRelation(enumName, "4", "Автономная котельная (крышная, встроенно-пристроенная)", "автономная");
					rel.AddRelation(enumName, "5", "Квартирное (квартирный котел)", "поквартирная", "квартирное (индивидуальный котел)");
					rel.AddRelation(enumName, "6", "Печное", "от дровяных колонок");
				}

				#endregion

				#region Таблица.248КоммунальнаяИнфраструктураДомаХолоднаяВода

				{
					var enumName = "HouseColdWaterTypeEnum";
					rel.AddRelation(enumName, "1", "Отсутствует");
					rel.AddRelation(enumName, "2", "Центральное", "централизованное");
					rel.AddRelation(enumName, "3", "Автономное", "не центральное");
				}

				#endregion

				#region Таблица.249КоммунальнаяИнфраструктураДомаВодоотведение

				{
					var enumName = "HouseSewerageTypeEnum";
					rel.AddRelation(enumName, "1", "Отсутствует");
					rel.AddRelation(enumName, "2", "Центральное", "центральная", "Централизованная");
					rel.AddRelation(enumName, "3", "Автономное", "автономная", "не центральное");
				}

				#endregion

				#region Таблица.250КоммунальнаяИнфраструктураДомаГазоснабжение

				{
					var enumName = "HouseGasTypeEnum";
					rel.AddRelation(enumName, "1", "Отсутствует");
					rel.AddRelation(enumName, "2", "Центральное", "централизованное");
					rel.AddRelation(enumName, "3", "Автономное", "не центральное");
				}

				#endregion

				#region Таблица.251ИнженернотехническоеОборудованиеДомаВентиляция

				{
					var enumName = "HouseVentilationTypeEnum";
					rel.AddRelation(enumName, "1", "Отсутствует");
					rel.AddRelation(enumName, "2", "Приточная вентиляция");
					rel.AddRelation(enumName, "3", "Вытяжная вентиляция");
					rel.AddRelation(enumName, "4", "Приточно-вытяжная вентиляция");
				}

				#endregion

				#region Таблица.252ИнженернотехническоеОборудованиеДомаПротивопожарныеУстройства

				{
					var enumName = "HouseFirefightingTypeEnum";
					rel.AddRelation(enumName, "1", "Отсутствует");
					rel.AddRelation(enumName, "2", "Автоматическая");
					rel.AddRelation(enumName, "3", "Пожарные гидранты");
					rel.AddRelation(enumName, "4", "Пожарный кран");
				}

				#endregion

				#region Таблица.253ИнженернотехническоеОборудованиеДомаВодостоки

				{
					var enumName = "HouseDrainageTypeEnum";
					rel.AddRelation(enumName, "1", "Отсутствует");
					rel.AddRelation(enumName, "2", "Наружные водостоки");
					rel.AddRelation(enumName, "3", "Внутренние водостоки");
					rel.AddRelation(enumName, "4", "Смешанные");
				}

				#endregion

				#region Таблица.254ИнженернотехническоеОборудованиеДомаВидФасада

				{
					var enumName = "HouseFacadeTypeEnum";
					rel.AddRelation(enumName, "1", "Соответствует материалу стен");
					rel.AddRelation(enumName, "2", "Оштукатуренный");
					rel.AddRelation(enumName, "3", "Окрашенный");
					rel.AddRelation(enumName, "4", "Облицованный плиткой");
					rel.AddRelation(enumName, "5", "Облицованный камнем");
					rel.AddRelation(enumName, "6", "Сайдинг");
					rel.AddRelation(enumName, "7", "Иной");
				}

				#endregion

				#region Таблица.255ИнженернотехническоеОборудованиеДомаТипКрыши

				{
					var enumName = "HouseRoofTypeEnum";
					rel.AddRelation(enumName, "1", "Плоская");
					rel.AddRelation(enumName, "2", "Скатная");
				}

				#endregion

				#region Таблица.256ИнженернотехническоеОборудованиеДомаМатериалКровли

				{
					var enumName = "HouseRoofingTypeEnum";
					rel.AddRelation(enumName, "1", "Из волнистых и полуволнистых асбестоцементных листов (шиферная)");
					rel.AddRelation(enumName, "2", "Из оцинкованной стали");
					rel.AddRelation(enumName, "3", "Из металлочерепицы");
					rel.AddRelation(enumName, "4", "Из профилированного настила");
					rel.AddRelation(enumName, "5", "Из рулонных материалов");
					rel.AddRelation(enumName, "6", "Мягкая (наплавляемая) крыша");
					rel.AddRelation(enumName, "7", "Из иного материала");
				}

				#endregion

				#region Таблица.301КоммунальнаяУслуга

				{
					var enumName = "HouseCommunalServiceTypeEnum";
					rel.AddRelation(enumName, "1", "Холодное водоснабжение");
					rel.AddRelation(enumName, "2", "Горячее водоснабжение");
					rel.AddRelation(enumName, "3", "Водоотведение");
					rel.AddRelation(enumName, "4", "Электроснабжение");
					rel.AddRelation(enumName, "5", "Отопление");
					rel.AddRelation(enumName, "6", "Газоснабжение");
					rel.AddRelation(enumName, "7", "Холодная вода для нужд ГВС");
					rel.AddRelation(enumName, "8", "Тепловая энергия для подогрева холодной воды для нужд ГВС");
					rel.AddRelation(enumName, "9", "Газоснабжение для подогрева холодной воды для нужд ГВС");
					rel.AddRelation(enumName, "10", "Компонент на тепловую энергию для ГВС");
					rel.AddRelation(enumName, "11", "Обращение с твердыми коммунальными отходами");
					rel.AddRelation(enumName, "12", "Компонент на теплоноситель для ГВС");
				}

				#endregion

				#region Таблица.259КоммунальнаяИнфраструктураДомаПриборУчета

				{
					var enumName = "MeteringDeviceAvailabilityEnum";
					rel.AddRelation(enumName, "1", "Отсутствует, установка не требуется", "установка не требуется");
					rel.AddRelation(enumName, "2", "Отсутствует, требуется установка", "требуется установка");
					rel.AddRelation(enumName, "3", "Установлен");
				}

				#endregion

				#region Таблица.260КоммунальнаяИнфраструктураДомаТипПриборУчета

				{
					var enumName = "HouseMeterTypeEnum";
					rel.AddRelation(enumName, "1", "Без интерфейса передачи данных");
					rel.AddRelation(enumName, "2", "С интерфейсом передачи данных");
				}

				#endregion

				#region Таблица.122Измерение

				{
					// Several units are listed with and without a trailing dot, e.g. code "1" with
					// both "кв.м" and "кв.м.".
					var enumName = "UnitOfMeasureEnum";
					rel.AddRelation(enumName, "1", "кв.м", "кв.м.");
					rel.AddRelation(enumName, "2", "пог.м", "пог.м.");
					rel.AddRelation(enumName, "3", "шт.");
					rel.AddRelation(enumName, "4", "куб.м", "куб.м.");
					rel.AddRelation(enumName, "5", "Гкал");
					rel.AddRelation(enumName, "6", "Гкал/кв.м");
					rel.AddRelation(enumName, "7", "Гкал/час");
					rel.AddRelation(enumName, "8", "Гкал*час/кв.м");
					rel.AddRelation(enumName, "9", "Гкал/год");
					rel.AddRelation(enumName, "10", "чел.");
					rel.AddRelation(enumName, "11", "ед.");
					rel.AddRelation(enumName, "12", "руб.");
					rel.AddRelation(enumName, "13", "%");
					rel.AddRelation(enumName, "14", "°С*сут");
					rel.AddRelation(enumName, "15", "км");
					rel.AddRelation(enumName, "16", "куб.м/сут.");
					rel.AddRelation(enumName, "17", "куб.м/квартира");
					rel.AddRelation(enumName, "18", "куб.м/чел.в мес.");
					rel.AddRelation(enumName, "19", "Вт/куб.м");
					rel.AddRelation(enumName, "20", "кВт");
					rel.AddRelation(enumName, "21", "кВА");
					rel.AddRelation(enumName, "22", "Вт/(куб.м*°С)");
					rel.AddRelation(enumName, "23", "час");
					rel.AddRelation(enumName, "24", "дн.");
					rel.AddRelation(enumName, "25", "тыс.руб.");
					rel.AddRelation(enumName, "26", "м");
					rel.AddRelation(enumName, "27", "кг");
					rel.AddRelation(enumName, "28", "кг/куб.м");
					rel.AddRelation(enumName, "29", "мВт");
					rel.AddRelation(enumName, "30", "кВт/куб.м");
					rel.AddRelation(enumName, "31", "кВт/ч");
					rel.AddRelation(enumName, "32", "кВт*ч");
					rel.AddRelation(enumName, "33", "руб/куб.м");
					rel.AddRelation(enumName, "34", "куб.м/кв.м");
					rel.AddRelation(enumName, "35", "кВт.ч/кв.м");
					rel.AddRelation(enumName, "36", "руб./Гкал");
					rel.AddRelation(enumName, "37", "руб./кВт.ч");
					rel.AddRelation(enumName, "38", "Гкал/чел.");
					rel.AddRelation(enumName, "39", "Гкал/куб.м");
					rel.AddRelation(enumName, "40", "кВт/чел.");
					rel.AddRelation(enumName, "41", "кВт*ч/чел.в мес.");
					rel.AddRelation(enumName, "42", "руб./1000куб.м.");
					rel.AddRelation(enumName, "43", "куб.м/кв.м общ. имущества в мес.");
					rel.AddRelation(enumName, "44", "кВт*ч/кв.м общ. имущества в мес.");
					rel.AddRelation(enumName, "45", "кВт/кв.м");
					rel.AddRelation(enumName, "46", "Гкал/кв.м в мес.");
					rel.AddRelation(enumName, "47", "Гкал/кв.м. в год");
					rel.AddRelation(enumName, "48", "руб./чел. в мес.");
					rel.AddRelation(enumName, "49", "руб./кв.м");
					rel.AddRelation(enumName, "50", "руб./кг");
					rel.AddRelation(enumName, "51", "1 пролёт");
					rel.AddRelation(enumName, "52", "10 погонных метров");
					rel.AddRelation(enumName, "53", "10 шт.");
					rel.AddRelation(enumName, "54", "100 кв.м.");
					rel.AddRelation(enumName, "55", "100 куб.м.");
					rel.AddRelation(enumName, "56", "100 погонных метров");
					rel.AddRelation(enumName, "57", "100 шт.");
					rel.AddRelation(enumName, "58", "1000 кв.м.");
					rel.AddRelation(enumName, "59", "1 м фальца");
					rel.AddRelation(enumName, "60", "Квартира");
				}

				#endregion

				#region Таблица.300КоммунальнаяИнфраструктураДомаТипЛифта

				{
					var enumName = "HouseLiftTypeEnum";
					rel.AddRelation(enumName, "1", "Пассажирский");
					rel.AddRelation(enumName, "2", "Грузовой");
					rel.AddRelation(enumName, "3", "Грузо-пассажирский");
				}

				#endregion

				#region Таблица.262ОбъемыУслугРаботНаДомеВидУслуги

				{
					var enumName = "HouseServiceNameEnum";
					rel.AddRelation(enumName, "1", "Работы (услуги) по управлению многоквартирным домом");
					rel.AddRelation(enumName, "2", "Работы по содержанию помещений, входящих в состав общего имущества в многоквартирном доме");
					rel.AddRelation(enumName, "3", "Работы по обеспечению вывоза бытовых отходов");
					rel.AddRelation(enumName, "4", "Работы по содержанию и ремонту конструктивных элементов (несущих конструкций и ненесущих конструкций) многоквартирных домов");
					rel.AddRelation(enumName, "5", "Работы по содержанию и ремонту оборудования и систем инженерно-технического обеспечения, входящих в состав общего имущества в многоквартирном доме");
					rel.AddRelation(enumName, "6", "Работы по содержанию и ремонту мусоропроводов в многоквартирном доме");
					rel.AddRelation(enumName, "7", "Работы по содержанию и ремонту лифта (лифтов) в многоквартирном доме");
					rel.AddRelation(enumName, "8", "Работы по обеспечению требований пожарной безопасности");
					rel.AddRelation(enumName, "9", "Работы по содержанию и ремонту систем дымоудаления и вентиляции");
					rel.AddRelation(enumName, "10", "Работы по содержанию и ремонту систем внутридомового газового оборудования");
					rel.AddRelation(enumName, "11", "Обеспечение устранения аварий на внутридомовых инженерных системах в многоквартирном доме");
					rel.AddRelation(enumName, "12", "Проведение дератизации и дезинсекции помещений, входящих в состав общего имущества в многоквартирном доме");
					rel.AddRelation(enumName, "13", "Работы по содержанию земельного участка с элементами озеленения и благоустройства, иными объектами, предназначенными для обслуживания и эксплуатации многоквартирного дома");
					rel.AddRelation(enumName, "14", "Прочая работа (услуга)");
				}

				#endregion

				#region Таблица.263ОбъемыУслугРаботНаДомеПричинаПрекращенияВыполнения

				{
					var enumName = "ServiceStopReasonTypeEnum";
					rel.AddRelation(enumName, "1", "Срок действия предоставления услуги истек");
					rel.AddRelation(enumName, "2", "Услуга была включена в список предоставляемых услуг по ошибке");
				}

				#endregion

				#region Таблица.264ОбъемыУслугРаботНаДомеПериодичностьВыполнения

				{
					var enumName = "HouseReportServicesVolumesPeriodicityEnum";
					rel.AddRelation(enumName, "1", "Ежедневно");
					rel.AddRelation(enumName, "2", "Еженедельно");
					rel.AddRelation(enumName, "3", "Ежемесячно");
					rel.AddRelation(enumName, "4", "Ежеквартально");
					rel.AddRelation(enumName, "5", "Ежегодно");
					rel.AddRelation(enumName, "6", "Один раз в сутки");
					rel.AddRelation(enumName, "7", "Два и более раз в сутки");
					rel.AddRelation(enumName, "8", "Один раз в неделю");
					rel.AddRelation(enumName, "9", "Два и более раз в неделю");
					rel.AddRelation(enumName, "10", "Один раз в месяц");
					rel.AddRelation(enumName, "11", "Два и более раз в месяц");
					rel.AddRelation(enumName, "12", "Один раз в квартал");
					rel.AddRelation(enumName, "13", "Два и более раз в квартал");
					rel.AddRelation(enumName, "14", "Один раз в год");
					rel.AddRelation(enumName, "15", "Два и более раз в год");
					rel.AddRelation(enumName, "16", "Один раз в сутки, при отрицательной температуре");
					rel.AddRelation(enumName, "17", "Два и более раз в сутки, при отрицательной температуре");
					rel.AddRelation(enumName, "18", "Один раз в неделю, при отрицательной температуре");
					rel.AddRelation(enumName, "19", "Два и более раз в неделю, при отрицательной температуре");
					rel.AddRelation(enumName, "20", "Один раз в сутки, при снегопаде");
					rel.AddRelation(enumName, "21", "Два и более раз в сутки, при снегопаде");
					rel.AddRelation(enumName, "22", "Один раз в неделю, при снегопаде");
					rel.AddRelation(enumName, "23", "Два и более раз в неделю, при снегопаде");
					rel.AddRelation(enumName, "24", "При проведении капитального ремонта");
					rel.AddRelation(enumName, "25", "При проведении текущего ремонта");
					rel.AddRelation(enumName, "26", "При подготовке к зиме");
					rel.AddRelation(enumName, "27", "По мере необходимости");
					rel.AddRelation(enumName, "28", "По графику");
					rel.AddRelation(enumName, "29", "По мере выявления");
					rel.AddRelation(enumName, "30", "Ежедневно, кроме выходных и праздничных дней");
					rel.AddRelation(enumName, "31", "Ежедневно, кроме воскресных и праздничных дней");
					rel.AddRelation(enumName, "32", "Не реже одного раза в три дня");
					rel.AddRelation(enumName, "33", "Постоянно при подготовке к отопительному сезону");
					rel.AddRelation(enumName, "34", "После отопительного сезона");
					rel.AddRelation(enumName, "35", "Один раз в месяц (с ноября по апрель)");
					rel.AddRelation(enumName, "36", "Иная");
				}

				#endregion

				#region Таблица.265ОбъемыУслугРаботНаДомеПредоставление

				{
					var enumName = "CommunalServiceFillingFactEnum";
					rel.AddRelation(enumName, "1", "Предоставляется");
					rel.AddRelation(enumName, "2", "Не предоставляется");
					rel.AddRelation(enumName, "3", "Прекращено");
				}

				#endregion

				#region Таблица.266ОбъемыУслугРаботНаДомеСпособПредоставления

				{
					var enumName = "CommunalServiceMethodEnum";
					rel.AddRelation(enumName, "1", "Предоставляется через договор управления");
					rel.AddRelation(enumName, "2", "Предоставляется через договор с ТСЖ и ЖСК");
					rel.AddRelation(enumName, "3", "Предоставляется через прямые договоры с собственниками");
				}

				#endregion

				#region Таблица.257АварийностьДомаПричинаАварийности

				{
					var enumName = "AlarmReasonEnum";
					rel.AddRelation(enumName, "1", "Физический износ");
					rel.AddRelation(enumName, "2", "Влияние окружающей среды");
					rel.AddRelation(enumName, "3", "Природные катастрофы");
					rel.AddRelation(enumName, "4", "Причины техногенного характера");
					rel.AddRelation(enumName, "5", "Пожар");
					rel.AddRelation(enumName, "6", "Иная");
				}

				#endregion

				#region Таблица.258АварийностьДомаПризнакНеаварийности

				{
					var enumName = "AlarmFailureReasonEnum";
					rel.AddRelation(enumName, "1", "Ошибочный признак состояния");
					rel.AddRelation(enumName, "2", "Реконструкция");
					rel.AddRelation(enumName, "3", "Признание пригодным для проживания");
				}

				#endregion

				#region Таблица.814ТипЛица

				{
					var enumName = "PersonType";
					rel.AddRelation(enumName, "1", "Юридическое лицо");
					rel.AddRelation(enumName, "2", "Должностное лицо");
				}

				#endregion

				#region Таблица.824ФормированиеФондаКапитальногоРемонта

				{
					var enumName = "FormingOverhaulFundEnum";
					rel.AddRelation(enumName, "1", "На специальном счете организации");
					rel.AddRelation(enumName, "2", "На специальном счете у регионального оператора");
					rel.AddRelation(enumName, "3", "На счете регионального оператора");
					rel.AddRelation(enumName, "4", "Не определен");
				}

				#endregion

				// The Russian names of RelatonType share values with the tables above, and ToString
				// may give either name of a value, so every name is made to reach the value's table.
				var names = Enum.GetNames(typeof(RelatonType));
				// Checks every ordered pair of RelatonType names, so the work grows with the
				// square of the name count. A pair is linked only when both names parse to the
				// same underlying value and the second name is already a table in rel. For
				// example, if two names share one value and only the second has a table, the first
				// is added as an alias for it.
				foreach (var alias in names)
					foreach (var table in names)
						if (rel.Contains(table) && Enum.Parse(typeof(RelatonType), alias).Equals(Enum.Parse(typeof(RelatonType), table)))
							rel.AddAlias(alias, table);
			}

			#endregion

			/// <summary>
			/// Keeps the client whose OnReadTemplate and OnLog every getter and warning goes
			/// through. MKD_ID and Tag stay null until assigned separately.
			/// </summary>
			public ProfileDataExportHelper(ReformaGkhApiClient client)
			{
				this.client = client;
			}

			/// <summary>
			/// Reads one template through the plain Get overload with every option left null, so
			/// PrepareValue changes nothing and the client's ReturnValue comes back only cast to
			/// string.
			/// </summary>
			public string GetManageFirmInn()
			{
				return Get<string>("FIRMEXTEN(FIRM_ID=FIRM_ID)FIRM.FIRM_INN");
			}

			#region Основные методы

			/// <summary>
			/// DebuggerStepThrough makes the debugger step over this method rather than into it.
			/// The method sends the template, MKD_ID and Tag to the client and hands the raw
			/// ReturnValue to PrepareValue, which applies the optional rules and casts to T.
			/// ReturnValue must therefore already box a T, or be null for a reference or nullable
			/// T.
			/// </summary>
			[DebuggerStepThrough]
			private T Get<T>(string template, bool? AllowNull = null, bool? WriteEmptyString = null, int? RoundDigit = null, int? MaxStringLength = null, bool? AbsDigit = null)
			{
				// An empty template is rejected before reaching the client. A null template also
				// fails here, with NullReferenceException from reading Length.
				if (template.Length == 0)
					throw new Exception("Строка шаблона пуста");

				// Only ReturnValue of the client's result is used; nothing else on it is checked
				// here.
				var value = client.OnReadTemplate<T>(MKD_ID, template, Tag);
				return PrepareValue<T>(value.ReturnValue, AllowNull, WriteEmptyString, RoundDigit, MaxStringLength, AbsDigit);
			}

			/// <summary>
			/// Maps a house value onto a code from the table enumName. With template0_value1 false
			/// (the default), value is a template: it is read as a string through the plain
			/// overload with no options, and that text is looked up. With true, value itself is the
			/// lookup key. The found code then goes through PrepareValue with the caller's options.
			/// </summary>
			private T Get<T>(string enumName, object value, bool template0_value1 = false, bool? AllowNull = null, bool? WriteEmptyString = null, int? RoundDigit = null, int? MaxStringLength = null, bool? AbsDigit = null)
			{
				// In this mode the cast requires value to be a string template; any other type
				// throws InvalidCastException.
				if (!template0_value1)
					value = Get<string>((string)value);

				// For a nullable T a null value is allowed: Activator.CreateInstance on a Nullable
				// type yields null, so PrepareValue receives null and AllowNull may still replace
				// it. Any other T makes a null value an error, string included since it is not
				// Nullable<>. For example, Get<string>("HouseTypeEnum", tmpl) throws when the
				// template reads as null.
				if (value == null)
				{
					var t = typeof(T);
					if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>))
						return PrepareValue<T>(Activator.CreateInstance(typeof(T)), AllowNull, WriteEmptyString, RoundDigit, MaxStringLength, AbsDigit);
					else
						throw new Exception(enumName + ": не задано обязательное значение");
				}

				bool founded;
				// rel.Get searches table enumName for value and reports through founded whether it
				// matched. On a miss, the returned ev still flows on to PrepareValue.
				var ev = rel.Get<T>(enumName, value, out founded);
				// A miss does not stop the export: it is logged with the value and table name, and
				// processing continues.
				if (!founded)
					if (value != null)
						client.OnLog($"\tНе удаётся найти значение \"{value}\" в перечислении \"{enumName}\"", false);

				return PrepareValue<T>(ev, AllowNull, WriteEmptyString, RoundDigit, MaxStringLength, AbsDigit);
			}

			/// <summary>
			/// Applies the options in a fixed order, each active only when its argument is not
			/// null: AllowNull, WriteEmptyString, MaxStringLength, RoundDigit, AbsDigit, then the
			/// cast to T. For WriteEmptyString and AbsDigit only the presence of the flag is
			/// checked, so passing false acts like true. With AllowNull false and WriteEmptyString
			/// set, a null string first becomes empty and then "Нет данных", and MaxStringLength
			/// can then cut that text.
			/// </summary>
			private T PrepareValue<T>(object value, bool? AllowNull, bool? WriteEmptyString, int? RoundDigit, int? MaxStringLength, bool? AbsDigit)
			{
				var t = typeof(T);

				// t0 is the underlying type when T is Nullable<X> and stays null otherwise. The
				// numeric rules below use it so that decimal? and double? are handled like decimal
				// and double.
				Type t0 = null;
				if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>))
					t0 = Nullable.GetUnderlyingType(t);

				// AllowNull
				if (AllowNull != null && value == null && AllowNull == false)
				{
					// Only AllowNull == false acts, and only on null. A string T gets an empty
					// string, a nullable gets the default of its underlying type (int? becomes 0),
					// and any other T gets Activator.CreateInstance of T: the default for a value
					// type, or a parameterless-constructor instance for a class.
					if (t == typeof(string))
						value = string.Empty;
					else if (t0 != null)
						value = Activator.CreateInstance(t0);
					else
						value = Activator.CreateInstance(t);
				}

				// WriteEmptyString
				if (WriteEmptyString != null && t == typeof(string) && string.IsNullOrEmpty((string)value))
					value = @"Нет данных";

				// MaxStringLength
				if (MaxStringLength != null && t == typeof(string) && value != null)
				{
					// Strings longer than the limit are cut to the first MaxStringLength
					// characters and a warning is logged; e.g. a limit of 5 turns "abcdefgh" into
					// "abcde". Shorter strings and non-string T are left untouched.
					var v = (string)value;
					if (v.Length > MaxStringLength.Value)
					{
						client.OnLog($"\tПредупреждение: Строка '{v}' была сокращена до {MaxStringLength.Value} символов", false);
						value = v.Substring(0, MaxStringLength.Value);
					}
				}

				// RoundDigit
				if (RoundDigit != null && value != null)
				{
					// Rounding applies only to decimal and double, or their nullable forms; other
					// types pass through. Math.Round with a digit count rounds midpoints to even,
					// e.g. 2.345m at 2 digits gives 2.34 and 2.355m gives 2.36. A digit count
					// outside the range Math.Round accepts throws.
					var t1 = t0 != null ? t0 : t;
					var digit = RoundDigit.Value;

					// The unboxing cast needs the boxed value to be exactly decimal; a boxed int
					// or double here throws InvalidCastException.
					if (t1 == typeof(decimal))
						value = Math.Round((decimal)value, digit);

					if (t1 == typeof(double))
						value = Math.Round((double)value, digit);
				}

				// AbsDigit
				if (AbsDigit != null && value != null)
				{
					// Negative decimal or double values are replaced by their absolute value with
					// a logged warning, e.g. -3.5 becomes 3.5. Zero and positive values are left
					// as they are.
					var t1 = t0 != null ? t0 : t;
					if (t1 == typeof(decimal))
					{
						var tmp = (decimal)value;
						if (tmp < 0)
						{
							client.OnLog($"\tПредупреждение: Значение '{tmp}' взято по модулю", false);
							value = Math.Abs(tmp);
						}
					}
					if (t1 == typeof(double))
					{
						var tmp = (double)value;
						if (tmp < 0)
						{
							client.OnLog($"\tПредупреждение: Значение '{tmp}' взято по модулю", false);
							value = Math.Abs(tmp);
						}
					}
				}

				// Final unboxing: the value must box exactly T or its underlying type. Null is
				// accepted for reference and nullable T but throws NullReferenceException for a
				// non-nullable value type, so for such a T only AllowNull false keeps a null read
				// from failing here.
				return (T)value;
			}

			#endregion
		}
	}
}

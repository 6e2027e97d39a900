/*
 * Copies one scraped form, either an organization questionnaire or a house passport, from a
 * container of titled tables into rows of a DBSet. Fill chooses a branch by a flag. The
 * organization branch fills FIRM and FIRMEXTEN and writes attached files into folders named by the
 * firm's INN. The house branch fills HOME, MKD, one child row per building system, contract and
 * supplier links, and monthly finance rows. Cells are read by exact row header, so every header
 * string here must match the source table verbatim. The house branch takes its INN from a
 * FIRMEXTEN row already in the set's cache, such as the one the organization branch obtains.
 */
using System;

using GkhImport.ImportCore;

namespace GkhImport.Form
{
	public partial class Form_reformagkh : ImportBase
	{
		internal partial class Reforma_v1
		{
			/// <summary>
			/// Every DBRow field read and write in this class passes this mode, so null handling on
			/// field access is the same in both branches.
			/// </summary>
			private const DBSetExtension.DBRowFieldMode FieldMode = DBSetExtension.DBRowFieldMode.ConvertNull;
			/// <summary>
			/// Passed to most GetRowOrNew calls; the HOMETYPE, supplier FIRM, MKDPUBLICSERVICE and
			/// MKDMANAGEFIRMDOC lookups pass no mode at all.
			/// </summary>
			private const DBSetExtension.DBSelectMode SelectMode = DBSetExtension.DBSelectMode.CacheAndDatabase;

			/// <summary>
			/// Sub-row headers shared by several SetWithParts calls. Their order fixes the numeric
			/// suffix, so AgeGroups[0] lands in FIELD_1 and the last entry in FIELD_5.
			/// </summary>
			private static readonly string[] AgeGroups =
			{
				"по домам до 25 лет",
				"по домам от 26 до 50 лет",
				"по домам от 51 до 75 лет",
				"по домам 76 лет и более",
				"по аварийным домам"
			};

			/// <summary>
			/// Six resource sub-rows. Most calls read all six, but the D_4 and D_5 calls pass count
			/// 5 and read only the first five.
			/// </summary>
			private static readonly string[] Resources =
			{
				"отопление",
				"электричество",
				"газ",
				"горячее водоснабжение",
				"холодное водоснабжение",
				"водоотведение"
			};

			/// <summary>
			/// Claim sub-rows, read by FP_5 through SetWithParts and one by one in the house
			/// branch's monthly finance block, so both sections depend on these exact headers.
			/// </summary>
			private static readonly string[] Claims =
			{
				"иски по компенсации нанесенного ущерба",
				"иски по снижению платы в связи с неоказанием услуг",
				"иски по снижению платы в связи с недопоставкой ресурсов"
			};

			/// <summary>
			/// Four management kinds, read as parts _1 to _4 of JF_2 and JF_3.
			/// </summary>
			private static readonly string[] ManagedHouses =
			{
				"обслуживаемых ТСЖ",
				"обслуживаемых по договору между ТСЖ и управляющей организацией",
				"обслуживаемых по договору между собственниками и управляющей организацией",
				"обслуживаемых по результатам открытого конкурса органов местного самоуправления"
			};

			// значение строки и ее подстрок в поля FIELD, FIELD_1, FIELD_2 ...
			private static void SetWithParts(DBSetExtension.DBRow target, string field, Table table, string header, string[] parts, int count)
			{
				// Writes the header row's own value to field, then the first count sub-rows to
				// field_1 … field_count, each found by its header in parts. Example: field
				// FIRMEXTEN_JF_2, ManagedHouses, count 4 fills FIRMEXTEN_JF_2 plus
				// FIRMEXTEN_JF_2_1 to FIRMEXTEN_JF_2_4. count must not exceed parts.Length, or
				// parts[i] throws; a smaller count leaves the trailing parts unread.
				Row row = table[header];
				target[field, FieldMode] = row.Value;
				for (int i = 0; i < count; i++)
					target[field + "_" + (i + 1), FieldMode] = row.SubRow(parts[i]).Value;
			}

			private static void CopyValues(DBSetExtension.DBRow target, Table table, string[,] map)
			{
				// Each map row is a {column, header} pair and GetLength(0) counts the pairs. A 5x2
				// map writes five columns in order; an empty map writes nothing.
				for (int i = 0; i < map.GetLength(0); i++)
					target[map[i, 0], FieldMode] = table[map[i, 1]].Value;
			}

			private static DBSetExtension.DBRow GetCommonProperty(DBSetExtension.DBSet set, DBSetExtension.DBRow mkd, string propertyName)
			{
				// Resolves the property id from its name first. The common-property row is then
				// looked up or created under the pair of the house's MKD_ID and that PROPERTY_ID.
				object propertyId = set.GetValue("PROPERTY", "PROPERTY_ID", new object[] { "PROPERTY_NAME", propertyName });
				return set.GetRowOrNew("MKDCOMMONPROPERTY", SelectMode, new object[] { "MKD_ID", mkd["MKD_ID", FieldMode], "PROPERTY_ID", propertyId });
			}

			/// <summary>
			/// organization_0_house_1 false runs the organization branch, true runs the house
			/// branch. firmName is read only by the house branch, as the key of the managing firm.
			/// </summary>
			public void Fill(DBSetExtension.DBSet @set, Form_reformagkh.Reforma_v1.TableContainer container, bool organization_0_house_1, string firmName = null)
			{
				// With OnlyDownload set, nothing is written to the set at all.
				if (setting.OnlyDownload) return;

				Table table;

				if (!organization_0_house_1)
				{
					#region организация

					// The firm is keyed by container.Name. firmExt is keyed by that firm's
					// FIRM_ID, so the firm must be resolved first.
					DBSetExtension.DBRow firm = @set.GetRowOrNew("FIRM", SelectMode, new object[] { "FIRM_NAME", container.Name });
					DBSetExtension.DBRow firmExt = @set.GetRowOrNew("FIRMEXTEN", SelectMode, new object[] { "FIRM_ID", firm["FIRM_ID", FieldMode] });

					table = container["Общие сведения об организации"];
					string inn = string.Empty;

					// FIRM_NAME is overwritten here with the short name from the table, so the
					// name used to find this row and the name stored in it can differ.
					CopyValues(firm, table, new string[,]
					{
						{ "FIRM_FULLNAME", "Полное наименование" },
						{ "FIRM_NAME", "Краткое наименование" },
						{ "FIRM_ORGFORM", "Организационная форма" },
						{ "FIRM_FIO", "Руководитель" },
						{ "FIRM_INN", "ИНН (подробную информацию по ИНН можно получить на сайте http://egrul.nalog.ru/)" }
					});
					// The INN is read back only after the copy above has written FIRM_INN. Every
					// folder path below is built from it, so reading it earlier would name the
					// folders with the empty starting value.
					inn = Convert.ToString(firm["FIRM_INN", FieldMode]);

					// The row value is the registration number; its two sub-rows hold the
					// assignment date and the registering body.
					Row ogrn = table["ОГРН или ОГРНИП"];
					firm["FIRM_NUMBEROGRN", FieldMode] = ogrn.Value;
					firm["FIRM_DATEOGRN", FieldMode] = ogrn.SubRow("Дата присвоения ОГРН (ОГРНИП)").Value;
					firm["FIRM_ADMINOGRN", FieldMode] = ogrn.SubRow("Наименование органа, принявшего решение о регистрации").Value;

					CopyValues(firm, table, new string[,]
					{
						{ "FIRM_ADDRESSLEG", "Юридический адрес" },
						{ "FIRM_ADDRESSACT", "Фактический адрес" },
						{ "FIRM_ADDRESSMAIL", "Почтовый адрес" },
						{ "FIRM_MODEOPERAT", "Режим работы" },
						{ "FIRM_TELEPHONE", "Телефон" },
						{ "FIRM_EMAIL", "Электронный адрес" },
						{ "FIRM_SITE", "Интернет сайт" },
						{ "FIRM_SHARERF", "Доля участия в уставном капитале Субъекта РФ, %" },
						{ "FIRM_SHAREMUN", "Доля участия в уставном капитале муниципального образования, %" },
						{ "FIRM_ADDITINFO", "Дополнительная информация" },
						{ "FIRM_SHAREORG", "Сведения об участии в саморегулируемых организациях или в объединениях ТСЖ и ЖСК и наличии сертификатов соответствия стандартам обслуживания" },
						{ "FIRM_COUNTRFSUBJECTS", "Количество Субъектов РФ, в которых организация осуществляет свою деятельность" },
						{ "FIRM_COUNTMUNS", "Количество муниципальных образований, в которых организация осуществляет свою деятельность" },
						{ "FIRM_OFFICECOUNT", "Количество офисов обслуживания граждан" }
					});

					// Total headcount comes from the row value and the breakdown from three
					// sub-rows. The dismissal row below uses the same three sub-headers.
					Row staff = table["Штатная численность на отчетную дату, чел."];
					firm["FIRM_STAFFTOTAL", FieldMode] = staff.Value;
					firm["FIRM_STAFFADMIN", FieldMode] = staff.SubRow("административный персонал, чел.").Value;
					firm["FIRM_STAFFENGINEER", FieldMode] = staff.SubRow("инженеры, чел.").Value;
					firm["FIRM_STAFFWORKER", FieldMode] = staff.SubRow("рабочий персонал, чел.").Value;

					Row fired = table["Уволено за отчетный период, чел."];
					firm["FIRM_STAFFFIRETOTAL", FieldMode] = fired.Value;
					firm["FIRM_STAFFFIREDADMIN", FieldMode] = fired.SubRow("административный персонал, чел.").Value;
					firm["FIRM_STAFFFIREDENGINEER", FieldMode] = fired.SubRow("инженеры, чел.").Value;
					firm["FIRM_STAFFFIREDWORKER", FieldMode] = fired.SubRow("рабочий персонал, чел.").Value;

					firm["FIRM_ACCIDENTCOUNT", FieldMode] = table["Число несчастных случаев за отчетный период"].Value;
					firm["FIRM_PENALTYCOUNT", FieldMode] = table["Число случаев привлечения организации к административной ответственности"].Value;

					// Penalty documents are saved two ways: into the database through
					// saveOrganizationDocuments, and to disk in generic anketa folder 1. Files
					// from the additional-information row go to generic folder 2.
					Row penaltyDocs = table["Копии документов о применении мер административного воздействия, а также мер, принятых для устранения нарушений, повлекших применение административных санкций"];
					firm["FIRM_COPYDOCS", FieldMode] = penaltyDocs.Value;
					saveOrganizationDocuments(@set, penaltyDocs, firm);
					saveFilesInFolder(penaltyDocs.DocFiles, ReformaFilePathHelper731.GetAnketaFolder(inn, setting.ArchiveYear, ReformaFilePathHelper731.AnketaGenericPath, 1));
					saveFilesInFolder(table["Дополнительная информация"].DocFiles, ReformaFilePathHelper731.GetAnketaFolder(inn, setting.ArchiveYear, ReformaFilePathHelper731.AnketaGenericPath, 2));

					CopyValues(firm, table, new string[,]
					{
						{ "FIRM_MEMBERTSJ", "Члены правления ТСЖ или ЖСК" },
						{ "FIRM_MEMBERCOMISS", "Члены ревизионной комиссии" },
						{ "FIRM_ARBITINFO", "Дополнительные сведения в произвольной форме" }
					});

					// жилищный фонд
					table = container["Жилищный фонд"];
					// JF_1 is a single value; JF_2 to JF_6 also take numbered sub-values through
					// SetWithParts.
					firmExt["FIRMEXTEN_JF_1", FieldMode] = table["Число жителей в обслуживаемых домах"].Value;
					SetWithParts(firmExt, "FIRMEXTEN_JF_2", table, "Количество домов под управлением на отчетную дату", ManagedHouses, 4);
					SetWithParts(firmExt, "FIRMEXTEN_JF_3", table, "Количество домов под управлением на начало периода", ManagedHouses, 4);
					SetWithParts(firmExt, "FIRMEXTEN_JF_4", table, "Общая площадь домов под управлением на отчетную дату, включая жилые и нежилые помещения, а также помещения общего пользования, тыс.кв.м.", AgeGroups, 5);
					// JF_5 uses its own two sub-rows for area changes under concluded and
					// terminated contracts, so it gets only _1 and _2.
					SetWithParts(firmExt, "FIRMEXTEN_JF_5", table, "Площадь домов под управлением на начало периода, тыс.кв.м.",
						new[] { "изменение площади по заключенным договорам", "изменение площади по расторгнутым договорам" }, 2);
					SetWithParts(firmExt, "FIRMEXTEN_JF_6", table, "Средний срок обслуживания МКД, лет", AgeGroups, 5);

					// финансовые показатели
					table = container["Основные финансовые показатели"];
					// FP_1 to FP_6 pair each income, expense or claim header with the matching
					// sub-row list: age groups, resources or claims.
					SetWithParts(firmExt, "FIRMEXTEN_FP_1", table, "Доходы, полученные за оказание услуг по управлению многоквартирными домами, тыс.руб.", AgeGroups, 5);
					SetWithParts(firmExt, "FIRMEXTEN_FP_2", table, "Сумма доходов, полученных от использования общего имущества за отчетный период, тыс.руб.", AgeGroups, 5);
					SetWithParts(firmExt, "FIRMEXTEN_FP_3", table, "Доход, полученный за отчетный период от предоставления коммунальных услуг без учета коммунальных ресурсов, поставленных потребителям непосредственно поставщиками по прямым договорам, тыс.руб.", Resources, 6);
					SetWithParts(firmExt, "FIRMEXTEN_FP_4", table, "Расходы, полученные в связи с оказанием услуг по управлению многоквартирными домами, тыс.руб.", AgeGroups, 5);
					SetWithParts(firmExt, "FIRMEXTEN_FP_5", table, "Выплаты по искам по договорам управления за отчетный период, тыс.руб.", Claims, 3);
					SetWithParts(firmExt, "FIRMEXTEN_FP_6", table, "Выплаты по искам ресурсоснабжающих организаций за отчетный период, тыс.руб.", Resources, 6);
					// FP_7 is a single net-assets value with no sub-rows.
					firmExt["FIRMEXTEN_FP_7", FieldMode] = table["Чистые активы УО, тыс.руб."].Value;

					// The position in this list sets both the FIRMEXTEN_FP column number and the
					// finance folder number, so reordering it moves data between columns and
					// folders.
					string[] financeDocs =
					{
						"Годовая бухгалтерская отчетность",
						"Сметы доходов и расходов ТСЖ или ЖСК",
						"Отчет о выполнении сметы доходов и расходов",
						"Протоколы общих собраний членов товарищества или кооператива, заседаний правления и ревизионной комиссии",
						"Заключения ревизионной комиссии (ревизора) товарищества или кооператива по результатам проверки годовой бухгалтерской (финансовой) отчетности",
						"Аудиторские заключения"
					};

					// Only the first document row goes through saveOrganizationDocuments. FP_8
					// takes financeDocs[0]; the loop computes 8 + i, giving FP_9 to FP_13 for
					// indices 1 to 5.
					firmExt["FIRMEXTEN_FP_8", FieldMode] = table[financeDocs[0]].Value;
					saveOrganizationDocuments(@set, table[financeDocs[0]], firm);
					for (int i = 1; i < financeDocs.Length; i++)
						firmExt["FIRMEXTEN_FP_" + (8 + i), FieldMode] = table[financeDocs[i]].Value;

					// Files from all six document rows, including the first, go to finance folders
					// 1 to 6 (i + 1).
					for (int i = 0; i < financeDocs.Length; i++)
						saveFilesInFolder(table[financeDocs[i]].DocFiles, ReformaFilePathHelper731.GetAnketaFolder(inn, setting.ArchiveYear, ReformaFilePathHelper731.AnketaFinancePath, i + 1));

					// задолженности
					table = container["Задолженности"];
					// Z_1 to Z_7 alternate between totals split by age group or resource and
					// single start-of-period values with no sub-rows.
					SetWithParts(firmExt, "FIRMEXTEN_Z_1", table, "Просроченная задолженность собственников помещений и иных лиц, пользующихся или проживающих в помещениях на законных основаниях, за оказанные услуги по управлению, накопленная за весь период обслуживания на отчетную дату, тыс.руб.", AgeGroups, 5);
					firmExt["FIRMEXTEN_Z_2", FieldMode] = table["Просроченная задолженность собственников помещений и иных лиц, пользующихся или проживающих в помещениях на законных основаниях, за оказанные услуги по управлению на начало отчетного периода, тыс.руб."].Value;
					SetWithParts(firmExt, "FIRMEXTEN_Z_3", table, "Просроченная задолженность собственников помещений и иных лиц, пользующихся или проживающих в помещениях на законных основаниях, за коммунальные услуги, накопленная за весь период обслуживания на текущую дату, тыс.руб.", Resources, 6);
					firmExt["FIRMEXTEN_Z_4", FieldMode] = table["Просроченная задолженность собственников помещений и иных лиц, пользующихся или проживающих в помещениях на законных основаниях за коммунальные услуги на начало отчетного периода, тыс.руб."].Value;
					SetWithParts(firmExt, "FIRMEXTEN_Z_5", table, "Просроченная задолженность организации за предоставленные коммунальные услуги, накопленная за весь период обслуживания на текущую дату, тыс.руб.", Resources, 6);
					SetWithParts(firmExt, "FIRMEXTEN_Z_6", table, "Сумма взысканной за отчетный период просроченной задолженности собственников помещений и иных лиц, пользующихся или проживающих в помещениях на законных основаниях за услуги по управлению, тыс.руб.", AgeGroups, 5);
					SetWithParts(firmExt, "FIRMEXTEN_Z_7", table, "Сумма взысканной за отчетный период просроченной задолженности собственников помещений и иных лиц, пользующихся или проживающих в помещениях на законных основаниях за предоставленные коммунальные услуги, тыс.руб.", Resources, 6);

					// деятельность по управлению
					table = container["Деятельность по управлению МКД"];
					SetWithParts(firmExt, "FIRMEXTEN_D_1", table, "Объем работ по ремонту за отчетный период, тыс.руб.", AgeGroups, 5);
					SetWithParts(firmExt, "FIRMEXTEN_D_2", table, "Объем работ по благоустройству за отчетный период, тыс.руб.", AgeGroups, 5);
					// D_3 uses an inline list of six funding sources, filling D_3_1 to D_3_6 in
					// that order.
					SetWithParts(firmExt, "FIRMEXTEN_D_3", table, "Объем привлеченных средств за отчетный период, тыс.руб.",
						new[] { "Субсидии", "Кредиты", "Финансирование по договорам лизинга", "Финансирование по энергосервисным договорам", "Целевые взносы жителей", "Другие источники" }, 6);
					// Count 5 fills D_4_1 to D_4_5 from the first five Resources entries; the
					// sixth entry is not read here, and the same holds for D_5.
					SetWithParts(firmExt, "FIRMEXTEN_D_4", table, "Оплачено КУ по показаниям общедомовых ПУ за отчетный период, тыс.руб.", Resources, 5);
					SetWithParts(firmExt, "FIRMEXTEN_D_5", table, "Оплачено КУ по счетам на общедомовые нужды за отчетный период, тыс.руб.", Resources, 5);

					// For i = 0..2, each document row fills D_6 to D_8, is saved to the database
					// through saveOrganizationDocuments, and sends its files to manage folders 1
					// to 3.
					string[] manageDocs = { "Проект договора управления", "Стоимость услуг", "Тарифы" };
					for (int i = 0; i < manageDocs.Length; i++)
					{
						Row docRow = table[manageDocs[i]];
						firmExt["FIRMEXTEN_D_" + (6 + i), FieldMode] = docRow.Value;
						saveOrganizationDocuments(@set, docRow, firm);
						saveFilesInFolder(docRow.DocFiles, ReformaFilePathHelper731.GetAnketaFolder(inn, setting.ArchiveYear, ReformaFilePathHelper731.AnketaManagePath, i + 1));
					}

					#endregion
				}
				else
				{
					#region дом

					// The house is keyed by its address, taken from container.Name, and gets the
					// source ID stored on it. The MKD row is then keyed by that house's HOME_ID.
					DBSetExtension.DBRow home = @set.GetRowOrNew("HOME", SelectMode, new object[] { "HOME_ADDRESS", container.Name });
					home["HOME_REFORMAID", FieldMode] = container.ID;
					DBSetExtension.DBRow mkd = @set.GetRowOrNew("MKD", SelectMode, new object[] { "HOME_ID", home["HOME_ID", FieldMode] });

					string inn = string.Empty;
					// Takes a FIRMEXTEN row from the cache only, with no predicate, so a row must
					// already be cached. Its FIRM_ID leads to the FIRM row whose INN names the
					// house file folders further down.
					DBSetExtension.DBRow firmExt = @set.GetRow("FIRMEXTEN", (Predicate<DBSetExtension.DBRow>)null, (string)null, DBSetExtension.DBSelectMode.Cache);
					DBSetExtension.DBRow ownFirm = @set.GetRow("FIRM", new object[] { "FIRM_ID", firmExt["FIRM_ID", FieldMode] });
					inn = Convert.ToString(ownFirm["FIRM_INN", FieldMode]);

					// общая характеристика
					table = container["Общая характеристика"];

					// A non-empty series finds or creates a HOMETYPE by name and links it to the
					// MKD. The raw text is also appended to MKD_IMPORTCOMMENT as " Серия, тип
					// проекта: <value>;".
					object series = table["Серия, тип проекта"].Value;
					if (!DBData.IsEmpty(series))
					{
						DBSetExtension.DBRow homeType = @set.GetRowOrNew("HOMETYPE", new object[] { "HOMETYPE_NAME", series });
						mkd["HOMETYPE_ID", FieldMode] = homeType["HOMETYPE_ID", FieldMode];
						string comment = " Серия, тип проекта: " + series + ";";
						mkd["MKD_IMPORTCOMMENT", FieldMode] = DBData.Concat(new object[] { mkd["MKD_IMPORTCOMMENT", FieldMode], comment });
					}

					mkd["MKD_PLACE", FieldMode] = table["Описание местоположения"].Value;
					mkd["MKD_YEARCOMMIS", FieldMode] = table["Год ввода в эксплуатацию"].Value;

					object walls = table["Материал стен"].Value;
					if (!DBData.IsEmpty(walls))
					{
						// The raw wall material is first mapped through g.rel to a source-side
						// name. If no TYPEWALLS row matches it, the row named "Смешанные" is used
						// instead. The raw text is appended to the import comment whether or not a
						// match was found.
						object wallsId = @set.GetValue("TYPEWALLS", "TYPEWALLS_ID", new object[] { "TYPEWALLS_NAMEREFORMA", g.rel["TYPEWALLS", walls] });
						if (DBData.IsEmpty(wallsId))
							wallsId = @set.GetValue("TYPEWALLS", "TYPEWALLS_ID", new object[] { "TYPEWALLS_NAMEREFORMA", "Смешанные" });
						mkd["TYPEWALLS_ID", FieldMode] = wallsId;
						string comment = " Материал стен: " + walls + ";";
						mkd["MKD_IMPORTCOMMENT", FieldMode] = DBData.Concat(new object[] { mkd["MKD_IMPORTCOMMENT", FieldMode], comment });
					}

					// Overlap type is matched directly by the raw table value, without a g.rel
					// mapping.
					mkd["TYPEOVERLAP_ID", FieldMode] = @set.GetValue("TYPEOVERLAP", "TYPEOVERLAP_ID", new object[] { "TYPEOVERLAP_NAME", table["Тип перекрытий"].Value });

					CopyValues(mkd, table, new string[,]
					{
						{ "MKD_FLOORHOME", "Этажность" },
						{ "MKD_NUMENTRAN", "Количество подъездов" },
						{ "MKD_LIFTCOUNT", "Количество лифтов" },
						{ "MKD_SHOME", "Общая площадь, м2" }
					});

					// значение площади жилых помещений приходит в заголовке строки
					for (int i = 0; i < table.Rows.Count; i++)
					{
						// Contains is used rather than an exact match because this header still
						// carries the appended value.
						if (!table.Rows[i].Header.Contains("Площадь жилых помещений всего, м2")) continue;

						// Example: the header "Площадь жилых помещений всего, м2 - 3456.7" splits
						// into the plain header and "3456.7". The number goes to MKD_SLIFETOTAL,
						// and the header is rewritten to the plain text so the exact lookup below
						// can find the row. The header must contain " - ", or headerParts[1]
						// throws. Only the first matching row is handled.
						string[] headerParts = table.Rows[i].Header.Split(new[] { " - " }, StringSplitOptions.None);
						mkd["MKD_SLIFETOTAL", FieldMode] = headerParts[1];
						table.Rows[i].Header = headerParts[0];
						break;
					}

					// This lookup works only because the loop above has already stripped the value
					// from the header.
					Row livingArea = table["Площадь жилых помещений всего, м2"];
					mkd["MKD_SLIFEPRIV", FieldMode] = livingArea.SubRow("Частная").Value;
					mkd["MKD_SLIFEMUN", FieldMode] = livingArea.SubRow("Муниципальная").Value;
					mkd["MKD_SLIFEGOS", FieldMode] = livingArea.SubRow("Государственная").Value;

					CopyValues(mkd, table, new string[,]
					{
						{ "MKD_SUNLIFETOTAL", "Площадь нежилых помещений, м2" },
						{ "MKD_AREAFACT", "Площадь участка, м2" },
						{ "MKD_AREAHOMETO", "Площадь придомовой территории, м2" },
						{ "MKD_AREANUMINV", "Инвентарный номер" },
						{ "MKD_AREANUMKAD", "Кадастровый номер участка" },
						{ "MKD_NUMFLAT", "Количество квартир" },
						{ "MKD_NUMPEOPLE", "Количество жителей" },
						{ "MKD_NUMACCOUNT", "Количество лицевых счетов" },
						{ "MKD_DESINGFEATURES", "Конструктивные особенности дома" }
					});

					// Actual and normative heat consumption come from two sub-rows of one row.
					Row heatRate = table["Удельная тепловая характеристика здания"];
					mkd["MKD_SPECIFICHEAFLOWRATEFACT", FieldMode] = heatRate.SubRow("фактический удельный расход, Вт/М3Сград").Value;
					mkd["MKD_SPECIFICHEAFLOWRATENORM", FieldMode] = heatRate.SubRow("нормативный удельный расход, Вт/М3Сград").Value;

					CopyValues(mkd, table, new string[,]
					{
						{ "MKD_CLASSENEF", "Класс энергоэффективности" },
						{ "MKD_DATAENINSP", "Дата проведения энергетического аудита" },
						{ "MKD_PRIVATIZACIASTARTDATE", "Дата начала приватизации" }
					});

					// износ
					table = container["Степень износа"];
					// A value such as "45%" is stored as "45".
					mkd["MKD_IZNOS", FieldMode] = table["Общая степень износа"].Value.ToString().Replace("%", "");

					// Each pair is {common property name, wear header}. Every property gets its
					// own MKDCOMMONPROPERTY row for this house, with the wear percentage stripped
					// of its % sign.
					string[,] wear =
					{
						{ "Фундаменты", "Степень износа фундамента" },
						{ "Стены", "Степень износа несущих стен" },
						{ "Перекрытия и покрытия", "Степень износа перекрытий" }
					};
					for (int i = 0; i < wear.GetLength(0); i++)
					{
						DBSetExtension.DBRow property = GetCommonProperty(@set, mkd, wear[i, 0]);
						property["MKDCOMMONPROPERTY_IZNOS", FieldMode] = table[wear[i, 1]].Value.ToString().Replace("%", "");
					}

					// This table may be absent from the container. When it is null, the emergency
					// date and document number stay as they are.
					table = container["Аварийный дом"];
					if (table != null)
					{
						mkd["MKD_DATADOCAH", FieldMode] = table["Дата признания дома аварийным"].Value;
						mkd["MKD_NUMDOCAH", FieldMode] = table["Номер документа"].Value;
					}

					// фасад
					table = container["Фасад"];
					// Facade, roof, basement, common areas and chute each use one row keyed by the
					// house's MKD_ID, filled from the table of the same name.
					DBSetExtension.DBRow front = @set.GetRowOrNew("MKDFRONT", SelectMode, new object[] { "MKD_ID", mkd["MKD_ID", FieldMode] });
					CopyValues(front, table, new string[,]
					{
						{ "MKDFRONT_STOTAL", "Площадь фасада общая, м2" },
						{ "MKDFRONT_SPLASTER", "Площадь фасада оштукатуренная, м2" },
						{ "MKDFRONT_SNOTPLASTER", "Площадь фасада неоштукатуренная, м2" },
						{ "MKDFRONT_SPANEL", "Площадь фасада панельная, м2" },
						{ "MKDFRONT_SPLITKA", "Площадь фасада, облицованная плиткой, м2" },
						{ "MKDFRONT_SSIDING", "Площадь фасада, облицованная сайдингом, м2" },
						{ "MKDFRONT_SWOOD", "Площадь фасада деревянная, м2" },
						{ "MKDFRONT_SDECORPLASTER", "Площадь утепленного фасада с отделкой декоративной штукатуркой, м2" },
						{ "MKDFRONT_SWARMEDPANEL", "Площадь утепленного фасада с отделкой плиткой, м2" },
						{ "MKDFRONT_SWARMEDSIDING", "Площадь утепленного фасада с отделкой сайдингом, м2" },
						{ "MKDFRONT_SBLINDAREA", "Площадь отмостки, м2" },
						{ "MKDFRONT_SGLAZINGCOMMONUSEWOOD", "Площадь остекления мест общего пользования (дерево) , м2" },
						{ "MKDFRONT_SGLAZINGCOMMONUSEPLAST", "Площадь остекления мест общего пользования (пластик) , м2" },
						{ "MKDFRONT_SGLAZINGPRIVUSEWOOD", "Площадь индивидуального остекления (дерево) , м2" },
						{ "MKDFRONT_SGLAZINGPRIVUSEPLASTIC", "Площадь индивидуального остекления (пластик) , м2" },
						{ "MKDFRONT_SMETALDOORFILLING", "Площадь металлических дверных заполнений, м2" },
						{ "MKDFRONT_SOTHERDOORFILLING", "Площадь иных дверных заполнений, м2" },
						{ "MKDFRONT_LASTREPAIRYEARSTR", "Год проведения последнего капитального ремонта" }
					});

					// кровля
					table = container["Кровля"];
					DBSetExtension.DBRow roof = @set.GetRowOrNew("MKDDRAIN", SelectMode, new object[] { "MKD_ID", mkd["MKD_ID", FieldMode] });
					CopyValues(roof, table, new string[,]
					{
						{ "MKDDRAIN_STOTAL", "Площадь кровли общая, м2" },
						{ "MKDDRAIN_SSHIVERPITCHED", "Площадь кровли шиферная скатная, м2" },
						{ "MKDDRAIN_SMETALPITCHED", "Площадь кровли металлическая скатная, м2" },
						{ "MKDDRAIN_SOTHERPITCHED", "Площадь кровли иная скатная, м2" },
						{ "MKDDRAIN_SFLAT", "Площадь кровли плоская, м2" },
						{ "MKDDRAIN_LASTREPAIRYEARSTR", "Год проведения последнего капитального ремонта кровли" }
					});

					// подвал
					table = container["Подвал"];
					DBSetExtension.DBRow basement = @set.GetRowOrNew("MKDBASEMENT", SelectMode, new object[] { "MKD_ID", mkd["MKD_ID", FieldMode] });
					// Basement type is matched by the raw table value against TYPEBASEMENT_NAME.
					basement["TYPEBASEMENT_ID", FieldMode] = @set.GetValue("TYPEBASEMENT", "TYPEBASEMENT_ID", new object[] { "TYPEBASEMENT_NAME", table["Сведения о подвале"].Value });
					basement["MKDBASEMENT_STOTAL", FieldMode] = table["Площадь подвальных помещений (включая помещения подвала и техподполье, если оно требует ремонта) , м2"].Value;
					basement["MKDBASEMENT_LASTREPAIRYEARSTR", FieldMode] = table["Год проведения последнего капитального ремонта подвальных помещений"].Value;

					// помещения общего пользования
					table = container["Помещения общего пользования"];
					DBSetExtension.DBRow commonAreas = @set.GetRowOrNew("MKDCOMMONAREAS", SelectMode, new object[] { "MKD_ID", mkd["MKD_ID", FieldMode] });
					commonAreas["MKDCOMMONAREAS_STOTAL", FieldMode] = table["Площадь помещений общего пользования, м2"].Value;
					commonAreas["MKDCOMMONAREAS_LASTREPAIRYEARST", FieldMode] = table["Год проведения последнего ремонта помещений общего пользования"].Value;

					// мусоропроводы
					table = container["Мусоропроводы"];
					DBSetExtension.DBRow chute = @set.GetRowOrNew("MKDCHUTE", SelectMode, new object[] { "MKD_ID", mkd["MKD_ID", FieldMode] });
					chute["MKDCHUTE_ST", FieldMode] = table["Количество мусоропроводов в доме"].Value;
					chute["MKDCHUTE_LASTREPAIRYEARSTR", FieldMode] = table["Год проведения последнего ремонта мусоропроводов"].Value;

					// отопление
					table = container["Система отопления"];
					// The utility sections below all follow one pattern. The "Тип" value is mapped
					// through g.rel and looked up as a type id. When that id is empty, the whole
					// section is skipped, including its common-property row. Otherwise the
					// common-property row is ensured and a system row keyed by MKD_ID is filled.
					object heatingType = @set.GetValue("MKDHEATINGTYPE", "MKDHEATINGTYPE_ID", new object[] { "MKDHEATINGTYPE_NAME", g.rel["MKDHEATINGTYPE", table["Тип"].Value] });
					if (!DBData.IsEmpty(heatingType))
					{
						// Called only so that the heating common-property row exists for this
						// house; no field of the returned row is set here.
						GetCommonProperty(@set, mkd, "Система отопления");
						DBSetExtension.DBRow heating = @set.GetRowOrNew("MKDHEATING", SelectMode, new object[] { "MKD_ID", mkd["MKD_ID", FieldMode] });
						heating["MKDHEATINGTYPE_ID", FieldMode] = heatingType;
						CopyValues(heating, table, new string[,]
						{
							{ "MKDHEATING_ELEV", "Количество элеваторных узлов системы отопления" },
							{ "MKDHEATING_LENTUBE", "Длина трубопроводов системы отопления, м" },
							{ "MKDHEATING_LASTREPAIRYEARSTR", "Год проведения последнего капитального ремонта системы отопления" },
							{ "MKDHEATING_INPUTPOINTCOUNT", "Количество точек ввода отопления" },
							{ "MKDHEATING_CONTROLNODECOUNT", "Количество узлов управления отоплением" },
							{ "MKDHEATING_ACCOUNTINGDEVICECNT", "Количество общедомовых приборов учета отопления" }
						});
						// The accounting-device type is matched by the raw text of the supply-mode
						// row.
						heating["TYPEACCOUNTINGDEVICE_ID", FieldMode] = @set.GetValue("TYPEACCOUNTINGDEVICE", "TYPEACCOUNTINGDEVICE_ID", new object[] { "TYPEACCOUNTINGDEVICE_NAME", table["Отпуск отопления производится"].Value });
					}

					// горячее водоснабжение
					table = container["Система горячего водоснабжения"];
					object hotWaterType = @set.GetValue("MKDHOTWSTYPE", "MKDHOTWSTYPE_ID", new object[] { "MKDHOTWSTYPE_NAME", g.rel["MKDHOTWSTYPE", table["Тип"].Value] });
					if (!DBData.IsEmpty(hotWaterType))
					{
						GetCommonProperty(@set, mkd, "Система горячего водоснабжения");
						DBSetExtension.DBRow hotWater = @set.GetRowOrNew("MKDHOTWS", SelectMode, new object[] { "MKD_ID", mkd["MKD_ID", FieldMode] });
						hotWater["MKDHOTWSTYPE_ID", FieldMode] = hotWaterType;
						CopyValues(hotWater, table, new string[,]
						{
							{ "MKDHOTWS_LENTUBE", "Длина трубопроводов системы горячего водоснабжения, м" },
							{ "MKDHOTWS_LASTREPAIRYEARSTR", "Год проведения последнего капитального ремонта системы горячего водоснабжения" },
							{ "MKDHOTWS_INPUTPOINTCOUNT", "Количество точек ввода горячей воды" },
							{ "MKDHOTWS_CONTROLNODECOUNT", "Количество узлов управления поставкой горячей воды" },
							{ "MKDHOTWS_ACCOUNTINGDEVICECNT", "Количество общедомовых приборов учета горячей воды" }
						});
						hotWater["TYPEACCOUNTINGDEVICE_ID", FieldMode] = @set.GetValue("TYPEACCOUNTINGDEVICE", "TYPEACCOUNTINGDEVICE_ID", new object[] { "TYPEACCOUNTINGDEVICE_NAME", table["Отпуск горячей воды производится"].Value });
					}

					// холодное водоснабжение
					table = container["Система холодного водоснабжения"];
					object coldWaterType = @set.GetValue("MKDCOLDWSTYPE", "MKDCOLDWSTYPE_ID", new object[] { "MKDCOLDWSTYPE_NAME", g.rel["MKDCOLDWSTYPE", table["Тип"].Value] });
					if (!DBData.IsEmpty(coldWaterType))
					{
						GetCommonProperty(@set, mkd, "Система холодного водоснабжения");
						DBSetExtension.DBRow coldWater = @set.GetRowOrNew("MKDCOLDWS", SelectMode, new object[] { "MKD_ID", mkd["MKD_ID", FieldMode] });
						coldWater["MKDCOLDWSTYPE_ID", FieldMode] = coldWaterType;
						CopyValues(coldWater, table, new string[,]
						{
							{ "MKDCOLDWS_LENTUBE", "Длина трубопроводов системы холодного водоснабжения, м" },
							{ "MKDCOLDWS_LASTREPAIRYEARSTR", "Год проведения последнего капитального ремонта системы холодного водоснабжения" },
							{ "MKDCOLDWS_INPUTPOINTCOUNT", "Количество точек ввода холодной воды" },
							{ "MKDCOLDWS_CONTROLDEVICECNT", "Количество общедомовых приборов учета холодной воды" }
						});
						coldWater["TYPEACCOUNTINGDEVICE_ID", FieldMode] = @set.GetValue("TYPEACCOUNTINGDEVICE", "TYPEACCOUNTINGDEVICE_ID", new object[] { "TYPEACCOUNTINGDEVICE_NAME", table["Отпуск холодной воды производится"].Value });
					}

					// водоотведение
					table = container["Система водоотведения (канализации)"];
					object sewerageType = @set.GetValue("MKDSEVERAGETYPE", "MKDSEVERAGETYPE_ID", new object[] { "MKDSEVERAGETYPE_NAME", g.rel["MKDSEVERAGETYPE", table["Тип"].Value] });
					if (!DBData.IsEmpty(sewerageType))
					{
						// The common-property name here is shorter than the table title, which
						// adds "(канализации)", so the two strings must be kept separate.
						GetCommonProperty(@set, mkd, "Система водоотведения");
						DBSetExtension.DBRow sewerage = @set.GetRowOrNew("MKDSEVERAGE", SelectMode, new object[] { "MKD_ID", mkd["MKD_ID", FieldMode] });
						sewerage["MKDSEVERAGETYPE_ID", FieldMode] = sewerageType;
						sewerage["MKDSEVERAGE_LENTUBE", FieldMode] = table["Длина трубопроводов системы водоотведения, м"].Value;
						sewerage["MKDSEVERAGE_LASTREPAIRYEARSTR", FieldMode] = table["Год проведения последнего капитального ремонта системы водоотведения (канализации)"].Value;
					}

					// электроснабжение
					table = container["Система электроснабжения"];
					// In this table the type comes from a row whose header repeats the table
					// title, not from a "Тип" row.
					object electricityType = @set.GetValue("MKDELECTRICITYTYPE", "MKDELECTRICITYTYPE_ID", new object[] { "MKDELECTRICITYTYPE_NAME", g.rel["MKDELECTRICITYTYPE", table["Система электроснабжения"].Value] });
					if (!DBData.IsEmpty(electricityType))
					{
						GetCommonProperty(@set, mkd, "Система электроснабжения");
						DBSetExtension.DBRow electricity = @set.GetRowOrNew("MKDELECTRICITY", SelectMode, new object[] { "MKD_ID", mkd["MKD_ID", FieldMode] });
						electricity["MKDELECTRICITYTYPE_ID", FieldMode] = electricityType;
						CopyValues(electricity, table, new string[,]
						{
							{ "MKDELECTRICITY_LENCABLE", "Длина сетей в местах общего пользования, м" },
							{ "MKDELECTRICITY_LASTREPAIRYEARST", "Год проведения последнего капремонта системы электроснабжения" },
							{ "MKDELECTRICITY_INPUTPOINTCOUNT", "Количество точек ввода электричества" },
							{ "MKDELECTRICITY_CONTROLDEVICECNT", "Количество общедомовых приборов учета электричества" }
						});
						electricity["TYPEACCOUNTINGDEVICE_ID", FieldMode] = @set.GetValue("TYPEACCOUNTINGDEVICE", "TYPEACCOUNTINGDEVICE_ID", new object[] { "TYPEACCOUNTINGDEVICE_NAME", table["Отпуск электричества производится"].Value });
					}

					// газоснабжение
					table = container["Система газоснабжения"];
					object gasType = @set.GetValue("MKDGASTYPE", "MKDGASTYPE_ID", new object[] { "MKDGASTYPE_NAME", g.rel["MKDGASTYPE", table["Вид системы газоснабжения"].Value] });
					if (!DBData.IsEmpty(gasType))
					{
						// The property name differs from the table title and must match
						// PROPERTY_NAME exactly.
						GetCommonProperty(@set, mkd, "Системы внутридомового газового оборудования");
						DBSetExtension.DBRow gas = @set.GetRowOrNew("MKDGAS", SelectMode, new object[] { "MKD_ID", mkd["MKD_ID", FieldMode] });
						gas["MKDGASTYPE_ID", FieldMode] = gasType;
						CopyValues(gas, table, new string[,]
						{
							{ "MKDGAS_LENTUBE", "Длина сетей соответствующих требованиям" },
							{ "MKDGAS_LENTUBEBAD", "Длина сетей не соответствующих требованиям" },
							{ "MKDGAS_LASTREPAIRYEARSTR", "Год проведения последнего капремонта системы газоснабжения" },
							{ "MKDGAS_INPUTPOINTCOUNT", "Количество точек ввода газа" },
							{ "MKDGAS_CONTROLDEVICECNT", "Количество общедомовых приборов учета газа" }
						});
						gas["TYPEACCOUNTINGDEVICE_ID", FieldMode] = @set.GetValue("TYPEACCOUNTINGDEVICE", "TYPEACCOUNTINGDEVICE_ID", new object[] { "TYPEACCOUNTINGDEVICE_NAME", table["Отпуск газа производится"].Value });
					}

					// лифты
					table = container["Лифты"];
					// The lift table is optional. Each of its rows becomes one MKDLIFT row created
					// with NewRow, with no lookup against lifts already stored for the house.
					if (table != null)
					{
						for (int i = 0; i < table.Rows.Count; i++)
						{
							Row lift = table.Rows[i];
							DBSetExtension.DBRow liftRow = @set.NewRow("MKDLIFT", new object[] { "MKD_ID", mkd["MKD_ID", FieldMode] });
							liftRow["MKDLIFT_PORCHNUM", FieldMode] = lift.SubRow("номер подъезда").Value;
							liftRow["MKDLIFT_ZAVODNUM", FieldMode] = lift.SubRow("заводской номер").Value;
							liftRow["MKDLIFT_NOST", FieldMode] = lift.SubRow("количество остановок").Value;
							liftRow["MKDLIFT_GRUZ", FieldMode] = lift.SubRow("грузоподъемность, кг").Value;
							// Keeps the text before the first '-': "A-B" becomes "A", and a value
							// without a dash is kept whole.
							string yearIn = lift.SubRow("год ввода в эксплуатацию").Value.ToString().Split('-')[0];
							liftRow["MKDLIFT_YEARIN", FieldMode] = yearIn;
							liftRow["MKDLIFT_YEARREM", FieldMode] = lift.SubRow("год проведения последнего капремонта").Value;
							liftRow["MKDLIFT_PLANCHANGEDATE", FieldMode] = lift.SubRow("плановый срок замены (вывода из эксплуатации)").Value;

							// The manufacturer is found or created by name only when the cell is
							// non-empty; otherwise ZAVOD_ID is left untouched.
							object maker = lift.SubRow("изготовитель").Value;
							if (!DBData.IsEmpty(maker))
							{
								DBSetExtension.DBRow zavod = @set.GetRowOrNew("ZAVOD", SelectMode, new object[] { "ZAVOD_NAME", maker });
								liftRow["ZAVOD_ID", FieldMode] = zavod["ZAVOD_ID", FieldMode];
							}
						}
					}

					// договор с управляющей организацией
					table = container["Карточка договор с управляющей организацией"];
					// The managing firm is keyed by the firmName argument. The contract row is
					// then keyed by the pair of MKD_ID and that firm's id.
					DBSetExtension.DBRow manageFirm = @set.GetRowOrNew("FIRM", SelectMode, new object[] { "FIRM_NAME", firmName });
					object manageFirmId = manageFirm["FIRM_ID", FieldMode];
					DBSetExtension.DBRow manage = @set.GetRowOrNew("MKDMANAGEFIRM", SelectMode, new object[] { "MKD_ID", mkd["MKD_ID", FieldMode], "FIRM_ID", manageFirmId });
					CopyValues(manage, table, new string[,]
					{
						{ "MKDMANAGEFIRM_DOCTYPE", "Тип договора управления" },
						{ "MKDMANAGEFIRM_DATEMANAGESTART", "Дата начала обслуживания дома" },
						{ "MKDMANAGEFIRM_DATEMANAGEEND", "Плановая дата прекращения обслуживания дома" },
						{ "MKDMANAGEFIRM_JOBS", "Выполняемые работы" },
						{ "MKDMANAGEFIRM_RESPONSIBILITY", "Выполнение обязательств" },
						{ "MKDMANAGEFIRM_NOTICE", "Примечание" },
						{ "MKDMANAGEFIRM_COSTSERVICE", "Стоимость услуг" },
						{ "MKDMANAGEFIRM_RESOURCESTSZZSK", "Средства ТСЖ или ЖСК" },
						{ "MKDMANAGEFIRM_TERMSRESOURCESTSZ", "Условия оказания услуг ТСЖ или ЖСК" }
					});

					if (setting.SaveFilesIntoDB)
					{
						// Each file of each row is read from the local cache; rows without files
						// and files that are not cached are skipped. The row header selects the
						// document category.
						foreach (Row docRow in table.Rows)
						{
							if (docRow.DocFiles == null) continue;

							foreach (DocFile docFile in docRow.DocFiles)
							{
								ContentInfo content = Cache.ReadContent(Form_reformagkh.getCacheFileName(docFile.URL), true);
								if (content == null) continue;

								object categoryId = @set.GetValue("MKDMANAGEFIRMDOCCAT", "MKDMANAGEFIRMDOCCAT_ID", new object[] { "MKDMANAGEFIRMDOCCAT_NAME", docRow.Header });
								object manageId = manage["MKDMANAGEFIRM_ID", FieldMode];
								// The key includes the content length, so a file of a different
								// size in the same category gets its own row. The size is written
								// again below so that a newly created row carries it.
								DBSetExtension.DBRow doc = @set.GetRowOrNew("MKDMANAGEFIRMDOC", new object[] { "MKD_ID", mkd["MKD_ID", FieldMode], "MKDMANAGEFIRM_ID", manageId, "MKDMANAGEFIRMDOCCAT_ID", categoryId, "MKDMANAGEFIRMDOC_REFORMASIZE", content.Length });
								doc["MKDMANAGEFIRMDOC_REFORMAURL", FieldMode] = docFile.URL;
								doc["MKDMANAGEFIRMDOC_REFORMASIZE", FieldMode] = content.Length;
								// The file bytes are stored only when GetFileData is set;
								// otherwise only the URL and size are stored.
								if (setting.GetFileData) doc["MKDMANAGEFIRMDOC_DATA", FieldMode] = content.Data;

								// The set is saved and the MKDMANAGEFIRMDOC table cleared after
								// each file, so that table holds at most one document row, with
								// its data, at a time.
								@set.Save();
								@set["MKDMANAGEFIRMDOC"].Clear();
							}
						}
					}

					// The list position gives the house folder number: i = 0..4 maps to folders 1
					// to 5, under the INN, the archive year and the house address.
					string[] contractDocs =
					{
						"Выполняемые работы",
						"Выполнение обязательств",
						"Стоимость услуг",
						"Средства ТСЖ или ЖСК",
						"Условия оказания услуг ТСЖ или ЖСК"
					};
					for (int i = 0; i < contractDocs.Length; i++)
						saveFilesInFolder(table[contractDocs[i]].DocFiles, ReformaFilePathHelper731.GetMKDFolder(inn, setting.ArchiveYear, container.Name, i + 1));

					// договоры с ресурсоснабжающими организациями
					table = container["Карточка договоров с РСО"];
					// Each pair is {supplier row header, SERVICE_NAME}. The service name supplies
					// the SERVICE_ID of the house-service link.
					string[,] providers =
					{
						{ "Поставщик отопления", "Теплоснабжение" },
						{ "Поставщик электричества", "Электроснабжение" },
						{ "Поставщик газа", "Газоснабжение" },
						{ "Поставщик горячей воды", "Горячее водоснабжение" },
						{ "Поставщик холодной воды", "Холодное водоснабжение" },
						{ "Поставщик водоотведения", "Водоотведение" }
					};
					for (int i = 0; i < providers.GetLength(0); i++)
					{
						object providerValue = table[providers[i, 0]].Value;
						// Services with no supplier are skipped entirely, creating neither a firm
						// row nor a link row.
						if (DBData.IsEmpty(providerValue)) continue;

						object serviceId = @set.GetValue("SERVICE", "SERVICE_ID", new object[] { "SERVICE_NAME", providers[i, 1] });
						// A non-empty supplier cell holds a ProviderFirmInfo object rather than
						// text.
						ProviderFirmInfo provider = (ProviderFirmInfo)providerValue;
						// The supplier firm is keyed by its short name. Full name, INN and extra
						// info are overwritten from the current form on every run.
						DBSetExtension.DBRow providerFirm = @set.GetRowOrNew("FIRM", new object[] { "FIRM_NAME", provider.Name });
						providerFirm["FIRM_FULLNAME", FieldMode] = provider.FullName;
						providerFirm["FIRM_INN", FieldMode] = provider.INN;
						providerFirm["FIRM_ADDITINFO", FieldMode] = provider.DopInfo;

						// One link per house and service records the supplier firm and the ViaUO
						// flag.
						DBSetExtension.DBRow publicService = @set.GetRowOrNew("MKDPUBLICSERVICE", new object[] { "MKD_ID", mkd["MKD_ID", FieldMode], "SERVICE_ID", serviceId });
						publicService["FIRM_ID_RESOURCE", FieldMode] = providerFirm["FIRM_ID", FieldMode];
						publicService["MKDPUBLICSERVICE_ISMANORG", FieldMode] = provider.ViaUO;
					}

					// первое число отчетного месяца
					DateTime month = setting.Month;
					// Example: for day 17 of a month, AddDays(1 - 17) moves back 16 days to day 1,
					// and .Date has already dropped the time part. An unset month gives DBNull, so
					// the monthly rows are then keyed by a null month.
					object reportMonth = month != default(DateTime)
						? (object)month.Date.AddDays(1 - month.Day)
						: DBNull.Value;

					// управление общим имуществом
					table = container["Управление общим имуществом"];
					// Keyed by MKD_ID and the report month, so each month gets its own finance row
					// for the house.
					DBSetExtension.DBRow monthFin = @set.GetRowOrNew("MKDMONTHFIN", SelectMode, new object[] { "MKD_ID", mkd["MKD_ID", FieldMode], "MKDMONTHFIN_MONTH", reportMonth });
					CopyValues(monthFin, table, new string[,]
					{
						{ "MKDMONTHFIN_INCOMEMANAGE", "Доход от управления за отчетный период, тыс. руб." },
						{ "MKDMONTHFIN_INCOMEMANAGECOMMON", "Доход от управления общим имуществом за отчетный период, тыс. руб." },
						{ "MKDMONTHFIN_COSTSMANAGE", "Расходы на управление за отчетный период, тыс. руб." },
						{ "MKDMONTHFIN_DEBTOWNERSTOTAL", "Задолженность собственников за услуги управления за отчетный период, тыс. руб." },
						{ "MKDMONTHFIN_CHARGEDOWNERSTOTAL", "Взыскано с собственников за услуги управления за отчетный период, тыс. руб." }
					});

					// The three claim sub-rows are read with the shared Claims headers, in the
					// same order as FP_5_1 to FP_5_3.
					Row claims = table["Выплаты по искам и договорам управления за отчетный период, тыс. руб."];
					monthFin["MKDMONTHFIN_PAIMENTCLAIMCOMPENS", FieldMode] = claims.SubRow(Claims[0]).Value;
					monthFin["MKDMONTHFIN_PAIMENTCLAIMREFUSAL", FieldMode] = claims.SubRow(Claims[1]).Value;
					monthFin["MKDMONTHFIN_PAIMENTCLAIMNOTDEL", FieldMode] = claims.SubRow(Claims[2]).Value;

					monthFin["MKDMONTHFIN_REPAIRWORK", FieldMode] = table["Объем работ по ремонту за отчетный период, тыс. руб."].Value;
					monthFin["MKDMONTHFIN_BEAUTYWORK", FieldMode] = table["Объем работ по благоустройству за отчетный период, тыс. руб."].Value;

					// These funding sub-headers are lower-case, unlike the capitalized list used
					// for D_3, so each list must match its own table.
					Row funds = table["Объем привлеченных средств за отчетный период, тыс. руб."];
					monthFin["MKDMONTHFIN_RAISEDFUNDSSUBSID", FieldMode] = funds.SubRow("субсидии").Value;
					monthFin["MKDMONTHFIN_RAISEDFUNDCREDITS", FieldMode] = funds.SubRow("кредиты").Value;
					monthFin["MKDMONTHFIN_RAISEDFUNDLEASING", FieldMode] = funds.SubRow("финансирование по договорам лизинга").Value;
					monthFin["MKDMONTHFIN_RAISEDFUNDENERGY", FieldMode] = funds.SubRow("финансирование по энергосервисным договорам").Value;
					monthFin["MKDMONTHFIN_RAISEDFUNDCONTRIB", FieldMode] = funds.SubRow("целевые взносы жителей").Value;
					monthFin["MKDMONTHFIN_RAISEDFUNDOTHERS", FieldMode] = funds.SubRow("иные источники").Value;

					// коммунальные услуги: подстроки идут в порядке услуг
					table = container["Коммунальные услуги"];
					// Sub-row index i is paired with services[i] as the SERVICE_ID. For example, i
					// = 0 pairs the first sub-row with id 1, and i = 3 pairs the fourth with id 6.
					object[] services = { 1, 2, 3, 6, 7, 8 };
					for (int i = 0; i < services.Length; i++)
					{
						// One row per house, report month and service. The first three fields are
						// filled for all six services.
						DBSetExtension.DBRow serviceInfo = @set.GetRowOrNew("MKDPUBSERVMONTHINFO", SelectMode, new object[] { "MKD_ID", mkd["MKD_ID", FieldMode], "MKDPUBSERVMONTHINFO_MONTHCALC", reportMonth, "SERVICE_ID", services[i] });
						serviceInfo["MKDPUBSERVMONTHINFO_INCOMESUP", FieldMode] = table["Доход от поставки КУ за отчетный период, тыс. руб."].SubRow(i).Value;
						serviceInfo["MKDPUBSERVMONTHINFO_DUTYEND", FieldMode] = table["Задолженность собственников за КУ за отчетный период, тыс. руб."].SubRow(i).Value;
						serviceInfo["MKDPUBSERVMONTHINFO_LEVIED", FieldMode] = table["Взыскано с собственников за КУ за отчетный период, тыс. руб."].SubRow(i).Value;

						// по водоотведению оплат по приборам учета нет
						if (i != 5)
						{
							// Runs for i = 0..4 only, so for the sixth service these two fields
							// keep whatever value they already had.
							serviceInfo["MKDPUBSERVMONTHINFO_SUMSALE", FieldMode] = table["Оплачено КУ по показаниям общедомовых ПУ за отчетный период, тыс. руб."].SubRow(i).Value;
							serviceInfo["MKDPUBSERVMONTHINFO_PAIDHOUSE", FieldMode] = table["Оплачено ресурсов по счетам на общедомовые нужды за отчетный период, тыс. руб."].SubRow(i).Value;
						}
					}

					#endregion
				}
			}
		}
	}
}

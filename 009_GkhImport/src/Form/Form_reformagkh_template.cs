/*
 * Reads a workbook laid out by the Reforma GKH template into the database set, one sheet at a
 * time, and saves once at the end. FillDataBase first detects the template version with
 * getTemplateVersion, then walks every sheet and picks a parser by the sheet's exact name; sheets
 * with other names are ignored. Each parser starts at a fixed row and reads cells left to right
 * through the Structure_excelSequence cursor. It matches houses by the address text in column 1,
 * so the same address ties rows on different sheets to one HOME and MKD pair. Firm sheets share
 * firmId, so "Адм" attaches penalties to the last firm read from "Орг" and relies on that sheet
 * coming first.
 */
using System;
using GkhImport.ImportCore;

namespace GkhImport.Form
{
	/// <summary>Импорт в ЖКХ для данных подготовленных по шаблону Реформы ЖКХ</summary>
	class Form_reformagkh_template : ImportBase
	{
		/// <summary>
		/// Most sheets start reading at this row; the "Адм" sheet starts one row earlier, at 6.
		/// </summary>
		const Int32 startRowIndex = 7;//индекс первой строки в документе со значениями

		const Int16 entranceCount = 50;//Максимальное количество подъездов в доме
		const Int16 accounDataCount = 40;//Максимальное количество признаков

		#region Ctors
		/// <summary>Создаёт и инициализирует новый экземпляр класса <see cref="Form_reformagkh_template"/>.</summary>
		public Form_reformagkh_template()
			: base()
		{
			// The sequential Excel structure supplies the cell cursor used by every parser.
			// RowIndex and ColumnIndex position it, Current() reads the cell under it, and Next()
			// moves one column right and reads that cell. All the column skip counts below depend
			// on Next() advancing exactly one column.
			this.importFormStructure = new FormStructure.Structure_excelSequence();
		}
		#endregion Ctors

		#region Public methods
		/// <summary>Заполнение базы данными с указанием пути к клиентской базе данных</summary>
		public override void FillDataBase(string dbPath, string dbClientLibPath = null, string dbCachePath = null)
		{
			// The base implementation runs before any sheet is read; everything below works on set
			// and importSetting as they stand after it.
			base.FillDataBase(dbPath, dbClientLibPath, dbCachePath);

			FormStructure.Structure_excelSequence staffStructure = (FormStructure.Structure_excelSequence)importFormStructure;
			// Because of the as cast, a setting object of another type gives null here, and the
			// first access to setting.ClearUserData then throws NullReferenceException.
			FormSetting.Setting_reformagkh_template setting = importSetting as FormSetting.Setting_reformagkh_template;

			// The version is read before the sheet loop because getTemplateVersion moves
			// doc.SheetIndex while it searches. The loop sets SheetIndex again for each sheet, so
			// the position the probe leaves behind has no effect.
			int templateVersion = getTemplateVersion(staffStructure);

			// The clearing runs after the version probe and before this import writes any row.
			if (setting.ClearUserData)
				FormHelper.ClearUserData(set);

			// firmId carries the last firm read on "Орг" into the "Адм" sheet and stays null if
			// "Адм" is reached first. home and mkdId are reassigned for every address row and only
			// ever hold the current house.
			Object firmId = null;
			DBSetExtension.DBRow home;
			Object mkdId = null;
			// Sheets are handled in workbook order. The C# string switch matches names exactly and
			// case-sensitively, and a sheet that matches no case is passed over.
			for (int sheetIndex = 0; sheetIndex < staffStructure.doc.SheetsCount; sheetIndex++)
			{
				staffStructure.doc.SheetIndex = sheetIndex;
				switch (staffStructure.doc.SheetName)
				{
					case "Орг":
						// On firm rows, column 0 holds the full name and column 1 the short name,
						// which is the lookup key for FIRM. A row whose column 0 is empty is
						// skipped entirely.
						staffStructure.RowIndex = startRowIndex;
						while (staffStructure.RowIndex < staffStructure.doc.RowsCount)
						{
							staffStructure.ColumnIndex = 0;
							if (DBData.IsEmpty(staffStructure.Current())) { }
							else
							{
								Object firmName = staffStructure.Current();
								Object input = staffStructure.Next();

								// The firm is found or created by its short name. Two rows with
								// the same short name therefore write into one FIRM row, and the
								// values of the later row win.
								DBSetExtension.DBRow firm = set.GetRowOrNew("FIRM", "FIRM_NAME", input);//Поиск в базе управляющей организации по наименованию
								// Each firm has one FIRMEXTEN row, keyed by FIRM_ID. Assigning
								// FIRM_ID again on the next line ties a newly created extension
								// row to the firm.
								DBSetExtension.DBRow firmexten = set.GetRowOrNew("FIRMEXTEN", "FIRM_ID", firm["FIRM_ID"]);
								firmexten["FIRM_ID"] = firm["FIRM_ID"];

								firmId = firm["FIRM_ID"];

								firm["FIRM_NAME"] = input;
								firm["FIRM_FULLNAME"] = firmName;

								firm["FIRM_ORGFORM"] = staffStructure.Next();
								firm["FIRM_FIO"] = staffStructure.Next();
								firm["FIRM_INN"] = staffStructure.Next();
								firm["FIRM_NUMBEROGRN"] = staffStructure.Next();
								firm["FIRM_ADDRESSLEG"] = staffStructure.Next();
								firm["FIRM_ADDRESSACT"] = staffStructure.Next();
								firm["FIRM_ADDRESSMAIL"] = staffStructure.Next();
								firm["FIRM_MODEOPERAT"] = staffStructure.Next();
								firm["FIRM_DISPSERVADDRESS"] = staffStructure.Next();
								firm["FIRM_DISPSERVPHONES"] = staffStructure.Next();
								firm["FIRM_DISPSERVWORKMODE"] = staffStructure.Next();
								firm["FIRM_TELEPHONE"] = staffStructure.Next();
								firm["FIRM_FAX"] = staffStructure.Next();
								firm["FIRM_EMAIL"] = staffStructure.Next();
								firm["FIRM_SITE"] = staffStructure.Next();
								firm["FIRM_SHARERF"] = staffStructure.Next();
								firm["FIRM_SHAREMUN"] = staffStructure.Next();
								// Columns switch between the two rows here: house count and area
								// go to FIRMEXTEN, and the staff counts go back to FIRM. A column
								// inserted anywhere in the sheet shifts every later field.
								firmexten["FIRMEXTEN_HOMECOUNT"] = staffStructure.Next();
								firmexten["FIRMEXTEN_S"] = staffStructure.Next();
								firm["FIRM_STAFFTOTAL"] = staffStructure.Next();
								firm["FIRM_STAFFADMIN"] = staffStructure.Next();
								firm["FIRM_STAFFENGINEER"] = staffStructure.Next();
								firm["FIRM_STAFFWORKER"] = staffStructure.Next();
								firm["FIRM_SHAREORG"] = staffStructure.Next();

								firmexten["FIRMEXTEN_FP_ENDDATE"] = staffStructure.Next();
								firmexten["FIRMEXTEN_FP_BEGINDATE"] = staffStructure.Next();
								firmexten["FIRMEXTEN_FP_1"] = staffStructure.Next();
								firmexten["FIRMEXTEN_FP_4"] = staffStructure.Next();
								firmexten["FIRMEXTEN_FP_6"] = staffStructure.Next();
								firmexten["FIRMEXTEN_FP_6_9"] = staffStructure.Next();
								firmexten["FIRMEXTEN_FP_6_1"] = staffStructure.Next();
								firmexten["FIRMEXTEN_FP_6_7"] = staffStructure.Next();
								firmexten["FIRMEXTEN_FP_6_4"] = staffStructure.Next();
								firmexten["FIRMEXTEN_FP_6_5"] = staffStructure.Next();
								firmexten["FIRMEXTEN_FP_6_6"] = staffStructure.Next();
								firmexten["FIRMEXTEN_FP_6_3"] = staffStructure.Next();
								firmexten["FIRMEXTEN_FP_6_2"] = staffStructure.Next();
								firmexten["FIRMEXTEN_FP_6_8"] = staffStructure.Next();

								// Licences are rebuilt each time the firm is imported. The firm's
								// existing FIRMLICENSE rows are deleted and passed to the set
								// before the licence slots are read.
								DBSetExtension.DBRowCollection exsistingFirmLicenses = set.GetRows("FIRMLICENSE", "FIRM_ID", firmId);
								exsistingFirmLicenses.DeleteRows();
								set.AddRows(exsistingFirmLicenses);
								// There are five licence slots of four cells each: number, date,
								// issuing body and file. An empty number skips the other three
								// cells, so slot j always starts at the same column. ROWNUM keeps
								// the slot position, so filled slots 1 and 3 produce rows numbered
								// 1 and 3.
								for (int j = 0; j < 5; j++)
								{
									Object input1 = staffStructure.Next();
									if (DBData.IsEmpty(input1))
									{
										staffStructure.ColumnIndex += 3;
										continue;
									}
									DBSetExtension.DBRow newFirmLicense = set.NewRow("FIRMLICENSE", true);

									newFirmLicense["FIRM_ID"] = firmId;
									newFirmLicense["FIRMLICENSE_NUMBER"] = input1;
									newFirmLicense["FIRMLICENSE_DATE"] = staffStructure.Next();
									newFirmLicense["FIRMLICENSE_ORGAN"] = staffStructure.Next();
									newFirmLicense["FIRMLICENSE_FILE"] = staffStructure.Next();

									newFirmLicense["FIRMLICENSE_ROWNUM"] = j + 1;
								}
							}

							staffStructure.RowIndex++;
						}
						break;

					case "Адм":
						#region Administrative penalties
						if (g.breaking)
							System.Diagnostics.Debugger.Break();

						// Before any row is read, every FIRMOFFENSE row of firmId is deleted
						// together with the DOCUMENT row it points to. Offenses without a
						// DOCUMENT_ID are deleted without a document lookup.
						DBSetExtension.DBRowCollection existingFirmOffenses = set.GetRows("FIRMOFFENSE", "FIRM_ID", firmId);
						foreach (DBSetExtension.DBRow fo in existingFirmOffenses)
						{
							var documentId = fo["DOCUMENT_ID"];
							if (DBData.IsEmpty(documentId))
								continue;

							DBSetExtension.DBRowCollection rows = set.GetRows("DOCUMENT", "DOCUMENT_ID", documentId);
							rows.DeleteRows();
							set.AddRows(rows);
						}
						existingFirmOffenses.DeleteRows();
						set.AddRows(existingFirmOffenses);

						int personOffenseRowNum = 1;

						// Reading starts at row 6 and column 0, where the penalty date sits.
						staffStructure.RowIndex = startRowIndex - 1;
						while (staffStructure.RowIndex < staffStructure.doc.RowsCount)
						{
							staffStructure.ColumnIndex = 0;
							if (DBData.IsEmpty(staffStructure.Current())) { }
							else
							{
								Object input = staffStructure.Current();
								if (!DBData.IsEmpty(input))
								{
									DBSetExtension.DBRow offense = set.NewRow("FIRMOFFENSE", true);

									offense["FIRM_ID"] = firmId;

									offense["FIRMOFFENSE_PERSONDATE"] = input;

									// The person type is looked up by name in PERSONTYPE, and the
									// id returned by GetValue is stored.
									offense["PERSONTYPE_ID"] = set.GetValue("PERSONTYPE", "PERSONTYPE_ID", "PERSONTYPE_NAME", staffStructure.Next());

									offense["FIRMOFFENSE_PERSONFIO"] = staffStructure.Next();
									offense["FIRMOFFENSE_PERSONPOST"] = staffStructure.Next();
									offense["FIRMOFFENSE_OBJECT"] = staffStructure.Next();
									offense["FIRMOFFENSE_CONTROLORGAN"] = staffStructure.Next();
									offense["FIRMOFFENSE_COUNT"] = staffStructure.Next();
									offense["FIRMOFFENSE_FINESUM"] = staffStructure.Next();

									// ROWNUM counts imported offenses across the whole sheet, so
									// the third filled row gets 3.
									offense["FIRMOFFENSE_ROWNUM"] = personOffenseRowNum;

									// The penalty document takes four cells: name, date, number
									// and file. The date is converted to DateTime before it is
									// stored. With no name, the three following cells are skipped
									// so that the elimination cell is still read from its own
									// column.
									var docName = staffStructure.Next();
									if (!DBData.IsEmpty(docName))
									{
										DBSetExtension.DBRow document = set.NewRow("DOCUMENT", true);
										document["DOCUMENT_NAME"] = docName;
										document["DOCUMENT_DATE"] = DBData.Convert(staffStructure.Next(), typeof(DateTime));
										document["DOCUMENT_NUMBER"] = staffStructure.Next();
										document["DOCUMENT_FILE"] = staffStructure.Next();

										offense["DOCUMENT_ID"] = document["DOCUMENT_ID"];
									}
									else
									{
										staffStructure.ColumnIndex += 3;
									}

									offense["FIRMOFFENSE_ELIMINATION"] = staffStructure.Next();

									personOffenseRowNum++;
								}
							}
							staffStructure.RowIndex++;
						}
						break;
					#endregion Administrative penalties

					case "Общ"://Общие данные
						staffStructure.RowIndex = startRowIndex;
						#region Обработка общих данных
						while (staffStructure.RowIndex < staffStructure.doc.RowsCount)
						{
							staffStructure.ColumnIndex = 1;
							if (DBData.IsEmpty(staffStructure.Current())) { }
							else
							{
								//Поиск по адресу созданного дома и присвоение переменной для работы дальше
								Object address = staffStructure.Current();
								// Houses are keyed by the exact address text in column 1, and
								// every house-based sheet uses this same lookup. An address
								// spelled differently on another sheet therefore creates a second
								// house.
								home = set.GetRowOrNew("HOME", "HOME_ADDRESS", address);

								// There is one MKD row per house, found or created through
								// HOME_ID, and mkdId taken from it keys the child tables below.
								DBSetExtension.DBRow mkd = set.GetRowOrNew("MKD", "HOME_ID", home["HOME_ID"]);

								mkdId = mkd["MKD_ID"];

								mkd["MKD_YEARBUILD"] = staffStructure.Next();
								mkd["MKD_YEARCOMMIS"] = staffStructure.Next();

								Object getRecordHolder = staffStructure.Next();
								if (!DBData.IsEmpty(getRecordHolder))
								{
									// House type and MKD type are found or created by name, so an
									// unfamiliar name adds a new dictionary entry. An empty cell
									// leaves the current value unchanged.
									mkd["HOMETYPE_ID"] = set.GetRowOrNew("HOMETYPE", "HOMETYPE_NAME", getRecordHolder)["HOMETYPE_ID"];
								}

								getRecordHolder = staffStructure.Next();
								if (!DBData.IsEmpty(getRecordHolder))
								{
									mkd["MKDTYPE_ID"] = set.GetRowOrNew("MKDTYPE", "MKDTYPE_NAME", getRecordHolder)["MKDTYPE_ID"];
								}

								mkd["MKD_FACTDOCAH"] = staffStructure.Next();
								mkd["MKD_NUMDOCAH"] = staffStructure.Next();
								mkd["MKD_REASONDOCAH"] = staffStructure.Next();
								mkd["MKD_FONDFORMMETHOD"] = staffStructure.Next();
								mkd["MKD_NUMFLOORMX"] = staffStructure.Next();
								mkd["MKD_NUMFLOORMN"] = staffStructure.Next();
								mkd["MKD_NUMENTRAN"] = staffStructure.Next();
								mkd["MKD_LIFTCOUNT"] = staffStructure.Next();
								mkd["MKD_CLASSENEF"] = staffStructure.Next();
								mkd["MKD_NUMFLATALL"] = staffStructure.Next();
								mkd["MKD_NUMFLAT"] = staffStructure.Next();
								mkd["MKD_NLIFENO"] = staffStructure.Next();
								mkd["MKD_SHOME"] = staffStructure.Next();
								mkd["MKD_SLIFETOTAL"] = staffStructure.Next();
								mkd["MKD_SUNLIFETOTAL"] = staffStructure.Next();

								// The common area total goes to its own MKDCOMMONAREAS row, one
								// per house, even though it is read in the middle of the MKD
								// columns.
								DBSetExtension.DBRow mkdcommonareas = set.GetRowOrNew("MKDCOMMONAREAS", "MKD_ID", mkdId);
								mkdcommonareas["MKDCOMMONAREAS_STOTAL"] = staffStructure.Next();
								mkd["MKD_AREAMEZEV"] = staffStructure.Next();
								mkd["MKD_AREAPARKING"] = staffStructure.Next();
								mkd["MKD_AREANUMKAD"] = staffStructure.Next();

								// A cell holding 0 or 1 is stored unchanged. Any other text
								// becomes true only when it equals "ИМЕЕТСЯ" after upper-casing,
								// so "имеется" gives true and "нет" gives false. An empty cell
								// leaves the field as it was; the next cell follows the same rule.
								Object HavePlatch = staffStructure.Next();
								if (!DBData.IsEmpty(HavePlatch))
								{
									if (!DBData.IsEquals(HavePlatch, 0) && !DBData.IsEquals(HavePlatch, 1))
										HavePlatch = DBData.IsEquals(HavePlatch.ToString().ToUpperInvariant(), "ИМЕЕТСЯ");
									mkd["MKD_HAVEPLATCH"] = HavePlatch;
								}

								Object HavePlatsp = staffStructure.Next();
								if (!DBData.IsEmpty(HavePlatsp))
								{
									if (!DBData.IsEquals(HavePlatsp, 0) && !DBData.IsEquals(HavePlatsp, 1))
										HavePlatsp = DBData.IsEquals(HavePlatsp.ToString().ToUpperInvariant(), "ИМЕЕТСЯ");
									mkd["MKD_HAVEPLATSP"] = HavePlatsp;
								}

								mkd["MKD_PLATOTHER"] = staffStructure.Next();
								mkd["MKD_ADDITINFO"] = staffStructure.Next();

								// Columns gated by version are appended at the end of the row. A
								// version 17 file reads the seven version 16 cells and then the
								// GIS cadastral cell, eight extra cells in all.
								if (templateVersion >= 16)
								{
									home["HOME_FIAS"] = staffStructure.Next();
									mkd["MKD_IZNOS"] = staffStructure.Next();
									home["HOME_OKTMO"] = staffStructure.Next();
									mkd["MKD_CULTURALHERITAGE"] = staffStructure.Next();
									mkd["MKD_BUILTUPAREA"] = staffStructure.Next();
									mkd["MKD_UNDERGROUNDFLOORCOUNT"] = staffStructure.Next();
									mkd["MKD_OVERHAULYEAR"] = staffStructure.Next();
								}
								if (templateVersion >= 17)
								{
									mkd["MKD_AREANUMKADGIS"] = staffStructure.Next();
								}
							}
							staffStructure.RowIndex++;
						}
						#endregion Обработка общих данных
						break;


					case "Элем"://Элементы
						staffStructure.RowIndex = startRowIndex;
						while (staffStructure.RowIndex < staffStructure.doc.RowsCount)
						{
							staffStructure.ColumnIndex = 1;
							if (!DBData.IsEmpty(staffStructure.Current()))
							{
								Object address = staffStructure.Current();
								home = set.GetRowOrNew("HOME", "HOME_ADDRESS", address);

								DBSetExtension.DBRow mkd = set.GetRowOrNew("MKD", "HOME_ID", home["HOME_ID"]);

								// Foundation, overlap, wall and chute types come from dictionary
								// lookups by name. The wall lookup matches TYPEWALLS_NAMEREFORMA
								// and the chute lookup matches MKDCHUTEPZKTYPE_REFORMANAME instead
								// of the plain name columns.
								mkdId = mkd["MKD_ID"];

								/***** Foundation *****/
								mkd["MKDFOUNDATIONTYPE_ID"] = set.GetValue("MKDFOUNDATIONTYPE", "MKDFOUNDATIONTYPE_ID",
									"MKDFOUNDATIONTYPE_NAME", g.rel["MKDFOUNDATIONTYPE", staffStructure.Next()]); // Фундамент

								/***** Overlap *****/
								mkd["TYPEOVERLAP_ID"] = set.GetValue("TYPEOVERLAP", "TYPEOVERLAP_ID", "TYPEOVERLAP_NAME",
									g.rel["TYPEOVERLAP", staffStructure.Next()]); // Перекрытия

								/***** Wall *****/
								mkd["TYPEWALLS_ID"] = set.GetValue("TYPEWALLS", "TYPEWALLS_ID", "TYPEWALLS_NAMEREFORMA",
									g.rel["TYPEWALLS", staffStructure.Next()]); // Наружные стены
								mkd["MKD_STEHNPODV"] = staffStructure.Next();

								/***** Chute *****/
								mkd["MKDCHUTEPZKTYPE_ID"] = set.GetValue("MKDCHUTEPZKTYPE", "MKDCHUTEPZKTYPE_ID",
									"MKDCHUTEPZKTYPE_REFORMANAME", g.rel["MKDCHUTEPZKTYPE", staffStructure.Next()]); // Мусоропровод
								mkd["MKD_CHUTECOUNT"] = staffStructure.Next();

								/***** Facade [Фасад] *****/
								DBSetExtension.DBRowCollection facades = set.GetRows("MKDFACADE", "MKD_ID", mkdId);
								// The house's existing facades are handled by the set and deleted
								// before the three facade cells are read. Each cell holds one
								// facade type, so an empty slot needs no column skip.
								set.AddRows(facades);
								facades.DeleteRows();

								for (int i = 0; i < 3; i++) // Если колонки п. c.1, 2, 3 заполнены
								{
									Object ftname1 = staffStructure.Next();
									if (DBData.IsEmpty(ftname1)) continue;

									DBSetExtension.DBRow facade = set.NewRow("MKDFACADE", true);

									facade["MKD_ID"] = mkdId;
									facade["MKDFACADETYPE_ID"] = set.GetValue("MKDFACADETYPE", "MKDFACADETYPE_ID",
										"MKDFACADETYPE_NAME", g.rel["MKDFACADETYPE", ftname1]);
								}

								/***** Roof [Крыша] *****/
								DBSetExtension.DBRowCollection roofs = set.GetRows("MKDROOF", "MKD_ID", mkdId);
								// There are three roof slots of two cells: roof type, then roofing
								// material. A slot is kept when either cell is filled, and a
								// missing half goes through its lookup as empty.
								set.AddRows(roofs);
								roofs.DeleteRows();

								for (int i = 0; i < 3; i++) // Если колонки п. д.1, 2 или д.3, 4, или д.5, 6 заполнены
								{
									Object roofTypeName = staffStructure.Next();
									Object roofMaterialName = staffStructure.Next();
									if (DBData.IsEmpty(roofTypeName) && DBData.IsEmpty(roofMaterialName)) continue;
									DBSetExtension.DBRow roof = set.NewRow("MKDROOF", true);

									roof["MKD_ID"] = mkdId;
									roof["MKDROOFTYPE_ID"] = set.GetValue("MKDROOFTYPE", "MKDROOFTYPE_ID",
									"MKDROOFTYPE_NAME", g.rel["MKDROOFTYPE", roofTypeName]);
									roof["MKDROOFINGTYPE_ID"] = set.GetValue("MKDROOFINGTYPE", "MKDROOFINGTYPE_ID",
									"MKDROOFINGTYPE_NAME", g.rel["MKDROOFINGTYPE", roofMaterialName]);
								}

								/***** UtilitesOther [Прочие коммунальные системы] *****/
								DBSetExtension.DBRowCollection utilitesOthers = set.GetRows("UTILITESOTHER", "MKD_ID", mkdId);
								set.AddRows(utilitesOthers);
								utilitesOthers.DeleteRows();

								// There are ten slots of name and purpose for other utility
								// systems, 20 cells in all, after the existing rows of the house
								// are deleted. A slot with both cells empty is skipped.
								for (int i = 0; i < 10; i++)
								{
									Object ucname = staffStructure.Next();
									Object uadd = staffStructure.Next();
									if (DBData.IsEmpty(ucname) && DBData.IsEmpty(uadd)) continue;
									DBSetExtension.DBRow utilitesOther = set.NewRow("UTILITESOTHER", true);

									utilitesOther["MKD_ID"] = mkdId;
									utilitesOther["UTILITESOTHER_NAME"] = ucname;
									utilitesOther["UTILITESOTHER_DESTINATION"] = uadd;
								}

								#region версия 0.16
								// Version 16 and later append inner wall material and project type
								// after the 20 utility cells.
								if (templateVersion >= 16)
								{
									mkd["MKD_INNERWALLMATERIAL"] = staffStructure.Next();
									mkd["MKD_PROJECTTYPE"] = staffStructure.Next();
								}
								#endregion версия 0.16
							}

							staffStructure.RowIndex++;
						}
						break;

					case "Инж"://Инженерия
						staffStructure.RowIndex = startRowIndex;
						while (staffStructure.RowIndex < staffStructure.doc.RowsCount)
						{
							staffStructure.ColumnIndex = 1;
							if (!DBData.IsEmpty(staffStructure.Current()))
							{
								Object address = staffStructure.Current();
								home = set.GetRowOrNew("HOME", "HOME_ADDRESS", address);

								DBSetExtension.DBRow mkd = set.GetRowOrNew("MKD", "HOME_ID", home["HOME_ID"]);

								mkdId = mkd["MKD_ID"];

								#region Electricity
								// Each engineering system gets one child row per house, found or
								// created by MKD_ID, and its type is set from a dictionary lookup
								// by name. The cells must appear in the order these blocks read
								// them.
								DBSetExtension.DBRow mkdEl = set.GetRowOrNew("MKDELECTRICITY", "MKD_ID", mkdId);
								mkdEl["MKDELECTRICITYTYPE_ID"] = set.GetValue("MKDELECTRICITYTYPE", "MKDELECTRICITYTYPE_ID",
										"MKDELECTRICITYTYPE_NAME", g.rel["MKDELECTRICITYTYPE", staffStructure.Next()]);
								// This is the default electricity input row, keyed by MKD_ID,
								// PROPERTY_ID and ISDEFAULT true. The "ПрУч" sheet looks up the
								// same key, so both sheets write into one row and the sheet read
								// later sets the values that stay.
								DBSetExtension.DBRow mkdEl_IN = set.GetRowOrNew("MKDSERVICEINPUTS", "MKD_ID", mkdId,
									"PROPERTY_ID", (int)PropertyType.Electricity, "MKDSERVICEINPUTS_ISDEFAULT", true);
								mkdEl_IN["MKDSERVICEINPUTS_COUNT"] = staffStructure.Next();
								#endregion Electricity

								#region Heating
								DBSetExtension.DBRow mkdHeat = set.GetRowOrNew("MKDHEATING", "MKD_ID", mkdId);
								mkdHeat["MKDHEATINGTYPE_ID"] = set.GetValue("MKDHEATINGTYPE", "MKDHEATINGTYPE_ID",
										"MKDHEATINGTYPE_NAME", g.rel["MKDHEATINGTYPE", staffStructure.Next()]);
								#endregion Heating

								#region HotWaterSupply
								DBSetExtension.DBRow mkdHotWS = set.GetRowOrNew("MKDHOTWS", "MKD_ID", mkdId);
								mkdHotWS["MKDHOTWSTYPE_ID"] = set.GetValue("MKDHOTWSTYPE", "MKDHOTWSTYPE_ID",
										"MKDHOTWSTYPE_NAME", g.rel["MKDHOTWSTYPE", staffStructure.Next()]);
								#endregion HotWaterSupply

								#region WaterSupply
								DBSetExtension.DBRow mkdColdWS = set.GetRowOrNew("MKDCOLDWS", "MKD_ID", mkdId);
								mkdColdWS["MKDCOLDWSTYPE_ID"] = set.GetValue("MKDCOLDWSTYPE", "MKDCOLDWSTYPE_ID",
										"MKDCOLDWSTYPE_NAME", g.rel["MKDCOLDWSTYPE", staffStructure.Next()]);
								#endregion WaterSupply

								#region WaterDrainage
								DBSetExtension.DBRow mkdSev = set.GetRowOrNew("MKDSEVERAGE", "MKD_ID", mkdId);
								mkdSev["MKDSEVERAGETYPE_ID"] = set.GetValue("MKDSEVERAGETYPE", "MKDSEVERAGETYPE_ID",
										"MKDSEVERAGETYPE_NAME", g.rel["MKDSEVERAGETYPE", staffStructure.Next()]);
								mkdSev["MKDSEVERAGE_SINKHOLEVOLUME"] = staffStructure.Next();
								#endregion WaterDrainage

								#region Gas
								DBSetExtension.DBRow mkdGas = set.GetRowOrNew("MKDGAS", "MKD_ID", mkdId);
								mkdGas["MKDGASTYPE_ID"] = set.GetValue("MKDGASTYPE", "MKDGASTYPE_ID",
										"MKDGASTYPE_NAME", g.rel["MKDGASTYPE", staffStructure.Next()]);
								#endregion Gas

								#region Ventilation
								DBSetExtension.DBRow mkdVentilation = set.GetRowOrNew("MKDVENTILATION", "MKD_ID", mkdId);
								mkdVentilation["MKDVENTILATIONTYPE_ID"] = set.GetValue("MKDVENTILATIONTYPE", "MKDVENTILATIONTYPE_ID",
										"MKDVENTILATIONTYPE_NAME", g.rel["MKDVENTILATIONTYPE", staffStructure.Next()]);
								#endregion Ventilation

								#region FireSystem
								// The fire system type is stored on MKD itself, not in a child
								// row.
								mkd["MKDFIRESYSTEMTYPE_ID"] = set.GetValue("MKDFIRESYSTEMTYPE", "MKDFIRESYSTEMTYPE_ID",
										"MKDFIRESYSTEMTYPE_NAME", g.rel["MKDFIRESYSTEMTYPE", staffStructure.Next()]);
								#endregion FireSystem

								#region SewageDrain
								DBSetExtension.DBRow mkdDrain = set.GetRowOrNew("MKDDRAIN", "MKD_ID", mkdId);
								mkdDrain["MKDDRAINTYPE_ID"] = set.GetValue("MKDDRAINTYPE", "MKDDRAINTYPE_ID",
										"MKDDRAINTYPE_NAME", g.rel["MKDDRAINTYPE", staffStructure.Next()]);
								#endregion SewageDrain
							}
							staffStructure.RowIndex++;
						}
						break;

					case "Лифт"://Лифты
						// Only one lift layout is imported. With VerticalLiftSheet set this sheet
						// is skipped and "Лифт (В)" is read; otherwise it is the other way round.
						if (setting.VerticalLiftSheet)
							break;
						staffStructure.RowIndex = startRowIndex;
						while (staffStructure.RowIndex < staffStructure.doc.RowsCount)
						{

							staffStructure.ColumnIndex = 1;
							if (!DBData.IsEmpty(staffStructure.Current()))
							{
								Object address = staffStructure.Current();
								home = set.GetRowOrNew("HOME", "HOME_ADDRESS", address);

								DBSetExtension.DBRow mkd = set.GetRowOrNew("MKD", "HOME_ID", home["HOME_ID"]);

								mkdId = mkd["MKD_ID"];
								// From version 10, the first cell after the address is the lift
								// existence flag, which moves every lift slot one column right.
								if (templateVersion >= 10)
									mkd["EXISTENCETYPE_ID_LIFT"] = set.GetValue("EXISTENCETYPE", "EXISTENCETYPE_ID", "EXISTENCETYPE_NAME", g.rel["EXISTENCETYPE", staffStructure.Next()]);

								// There are fifteen lift slots of three cells: entrance number,
								// lift type and year. A slot with all three cells empty adds
								// nothing.
								for (int j = 0; j < 15; j++)
								{
									Object entranceNum = staffStructure.Next();
									Object entranceTypeName = staffStructure.Next();
									Object entranceDate = staffStructure.Next();

									if (DBData.IsEmpty(entranceNum) && DBData.IsEmpty(entranceTypeName) && DBData.IsEmpty(entranceDate)) continue;

									DBSetExtension.DBRow mkdLift = set.NewRow("MKDLIFT", true);

									mkdLift["MKD_ID"] = mkdId;
									mkdLift["MKDLIFT_ENTRANCENUM"] = entranceNum;

									mkdLift["MKDLIFTTYPE_ID"] = set.GetValue("MKDLIFTTYPE", "MKDLIFTTYPE_ID",
										"MKDLIFTTYPE_NAME", g.rel["MKDLIFTTYPE", entranceTypeName]);
									mkdLift["MKDLIFT_YEARIN"] = entranceDate;
								}
							}
							staffStructure.RowIndex++;
						}
						break;

					case "Лифт (В)": //Лифты (Вертикально)
						if (!setting.VerticalLiftSheet)
							break;
						staffStructure.RowIndex = startRowIndex;
						while (staffStructure.RowIndex < staffStructure.doc.RowsCount)
						{

							staffStructure.ColumnIndex = 1;
							if (!DBData.IsEmpty(staffStructure.Current()))
							{
								Object address = staffStructure.Current();
								home = set.GetRowOrNew("HOME", "HOME_ADDRESS", address);

								DBSetExtension.DBRow mkd = set.GetRowOrNew("MKD", "HOME_ID", home["HOME_ID"]);

								mkdId = mkd["MKD_ID"];
								if (templateVersion >= 10)
									mkd["EXISTENCETYPE_ID_LIFT"] = set.GetValue("EXISTENCETYPE", "EXISTENCETYPE_ID", "EXISTENCETYPE_NAME", g.rel["EXISTENCETYPE", staffStructure.Next()]);


								// The vertical sheet holds one lift per row, so a house with
								// several lifts repeats its address. Each repeated row finds the
								// same MKD and adds one MKDLIFT row when any of the three cells is
								// filled.
								Object entranceNum = staffStructure.Next();
								Object entranceTypeName = staffStructure.Next();
								Object entranceDate = staffStructure.Next();

								if (!DBData.IsEmpty(entranceNum) || !DBData.IsEmpty(entranceTypeName) || !DBData.IsEmpty(entranceDate))
								{
									DBSetExtension.DBRow mkdLift = set.NewRow("MKDLIFT", true);
									mkdLift["MKD_ID"] = mkdId;
									mkdLift["MKDLIFT_ENTRANCENUM"] = entranceNum;


									mkdLift["MKDLIFTTYPE_ID"] = set.GetValue("MKDLIFTTYPE", "MKDLIFTTYPE_ID",
										"MKDLIFTTYPE_NAME", g.rel["MKDLIFTTYPE", entranceTypeName]);

									mkdLift["MKDLIFT_YEARIN"] = entranceDate;
								}
							}
							staffStructure.RowIndex++;
						}
						break;
					case "ПрУч":
					case "ПрУч (доп.)":
						staffStructure.RowIndex = startRowIndex;
						while (staffStructure.RowIndex < staffStructure.doc.RowsCount)
						{
							staffStructure.ColumnIndex = 1;
							if (!DBData.IsEmpty(staffStructure.Current()))
							{
								Object address = staffStructure.Current();
								home = set.GetRowOrNew("HOME", "HOME_ADDRESS", address);

								DBSetExtension.DBRow mkd = set.GetRowOrNew("MKD", "HOME_ID", home["HOME_ID"]);
								mkdId = mkd["MKD_ID"];

								// This sets the number of metering points per resource. Version 15
								// and later read 1 point on "ПрУч" and 9 on "ПрУч (доп.)"; older
								// templates read 1 and 2. A version 15 supplementary sheet thus
								// reads 9 points for five resources and 6 for heating, 51 points
								// of five cells each.
								int pointsCount = (templateVersion >= 15 ? staffStructure.doc.SheetName != "ПрУч (доп.)" ? 1 : 9 : staffStructure.doc.SheetName != "ПрУч (доп.)" ? 1 : 2);

								// This array sets the order of the resource column groups on the
								// sheet. Heating has to stay last, because its early break below
								// stops reading without skipping the columns of its unread points.
								long[] propIds = new long[] { (int)PropertyType.ColdWater, (int)PropertyType.Gas, (int)PropertyType.HotWaterSupply, (int)PropertyType.Waterdisposal,
																(int)PropertyType.Electricity, (int)PropertyType.Heating };

								for (int curPropIdx = 0; curPropIdx < propIds.Length; curPropIdx++)
								{
									for (int i = 0; i < pointsCount; i++)
									{
										// From version 15, heating has only six points, so the
										// loop stops at i = 6 even when pointsCount is 9.
										if ((templateVersion >= 15 && propIds[curPropIdx] == (int)PropertyType.Heating) && i >= 6)
											break;

										// Each point is five cells: install type, meter type,
										// unit, commissioning date and check date. An empty
										// install type skips the other four cells, so the next
										// point starts in its own column.
										Object inst1 = staffStructure.Next();
										if (DBData.IsEmpty(inst1))
										{
											staffStructure.ColumnIndex += 4;
											continue;
										}

										DBSetExtension.DBRow holder;
										// On the main sheet, a filled point goes to the single
										// default input row of its resource. On the supplementary
										// sheet, each filled point becomes a new non-default row.
										if (staffStructure.doc.SheetName == "ПрУч")
											holder = set.GetRowOrNew("MKDSERVICEINPUTS", "MKD_ID", mkdId,
												"PROPERTY_ID", propIds[curPropIdx], "MKDSERVICEINPUTS_ISDEFAULT", true);
										else
											holder = set.NewRow("MKDSERVICEINPUTS", "MKD_ID", mkdId,
												"PROPERTY_ID", propIds[curPropIdx], "MKDSERVICEINPUTS_ISDEFAULT", false);

										holder["MKDACCOUNTINSTALLTYPE_ID"] =
											set.GetValue("MKDACCOUNTINSTALLTYPE", "MKDACCOUNTINSTALLTYPE_ID",
											"MKDACCOUNTINSTALLTYPE_NAME", g.rel["MKDACCOUNTINSTALLTYPE", inst1]);

										Object holderType = staffStructure.Next();
										// The text "Отсутствует, установка не требуется" leaves
										// MKDACCOUNTTYPE_ID unchanged; any other value goes
										// through the lookup.
										if (!DBData.IsEquals(holderType, "Отсутствует, установка не требуется"))
											holder["MKDACCOUNTTYPE_ID"] = set.GetValue("MKDACCOUNTTYPE", "MKDACCOUNTTYPE_ID",
												"MKDACCOUNTTYPE_NAME", g.rel["MKDACCOUNTTYPE", holderType]);

										Object unit = staffStructure.Next();

										holder["UNIT_ID"] = set.GetValue("UNIT", "UNIT_ID", "UNIT_NAME", g.rel["UNIT", unit]);

										holder["MKDSERVICEINPUTS_DATEON"] = staffStructure.Next();
										holder["MKDSERVICEINPUTS_DATECHECK"] = staffStructure.Next();
									}
								}
							}

							staffStructure.RowIndex++;
						}
						break;

					case "Дог":
						staffStructure.RowIndex = startRowIndex;
						while (staffStructure.RowIndex < staffStructure.doc.RowsCount)
						{

							staffStructure.ColumnIndex = 1;
							if (!DBData.IsEmpty(staffStructure.Current()))
							{

								Object address = staffStructure.Current();
								home = set.GetRowOrNew("HOME", "HOME_ADDRESS", address);

								DBSetExtension.DBRow mkd = set.GetRowOrNew("MKD", "HOME_ID", home["HOME_ID"]);

								mkdId = mkd["MKD_ID"];

								// There is one management contract row per house, keyed by MKD_ID,
								// so a repeated address overwrites it.
								DBSetExtension.DBRow mkdManageFirm = set.GetRowOrNew("MKDMANAGEFIRM", "MKD_ID", mkdId);

								mkdManageFirm["MKDMANAGEFIRM_DATEMANAGESTART"] = staffStructure.Next();
								mkdManageFirm["MKDMANAGEFIRM_MANAGEBASETYPE"] = staffStructure.Next();
								mkdManageFirm["MKDMANAGEFIRM_NAMEDOC"] = staffStructure.Next();
								mkdManageFirm["MKDMANAGEFIRM_DATEDOC"] = staffStructure.Next();
								mkdManageFirm["MKDMANAGEFIRM_NUMDOC"] = staffStructure.Next();
								mkdManageFirm["MKDMANAGEFIRM_DATEZAKLDOC"] = staffStructure.Next();

								mkdManageFirm["MKDMANAGEFIRM_DOCCOPY"] = staffStructure.Next();
								// Version 16 adds three cells after the document copy. Version 17
								// and later instead read a block of eight, where the purchase
								// number and end dates sit at other positions. Because the first
								// test is an equality, a version 16 file never reads the version
								// 17 block.
								if (templateVersion == 16)
								{
									mkdManageFirm["MKDMANAGEFIRM_DATEENDDOC"] = staffStructure.Next();
									mkdManageFirm["MKDMANAGEFIRM_DATEMANAGEEND"] = staffStructure.Next();
									mkdManageFirm["MKDMANAGEFIRM_OKPURCHASENUMBER"] = staffStructure.Next();
								}
								if (templateVersion >= 17)
								{
									mkdManageFirm["MKDMANAGEFIRM_MANAGEBASETYPEGIS"] = staffStructure.Next();
									mkdManageFirm["MKDMANAGEFIRM_NUMDOCGIS"] = staffStructure.Next();
									mkdManageFirm["MKDMANAGEFIRM_OKPURCHASENUMBER"] = staffStructure.Next();
									mkdManageFirm["MKDMANAGEFIRM_DATEDOCGIS"] = staffStructure.Next();
									mkdManageFirm["MKDMANAGEFIRM_DATEZAKLDOCGIS"] = staffStructure.Next();
									mkdManageFirm["MKDMANAGEFIRM_DATEENDDOC"] = staffStructure.Next();
									mkdManageFirm["MKDMANAGEFIRM_DATEMNGSTARTGIS"] = staffStructure.Next();
									mkdManageFirm["MKDMANAGEFIRM_DATEMANAGEEND"] = staffStructure.Next();
								}
								// Version 24 adds termination date and reason. Version 25 then
								// adds four day and month pairs after them, for meter readings
								// start, readings end, billing and payment.
								if (templateVersion >= 24)
								{
									mkdManageFirm["MKDMANAGEFIRM_TERMINATEDATE"] = staffStructure.Next();
									mkdManageFirm["MKDMANAGEFIRM_TERMINATEREASON"] = staffStructure.Next();
								}
								if (templateVersion >= 25)
								{
									// Days are stored as text: "Последний" or anything
									// Int32.TryParse accepts. So "15" is stored, while "15-е" is
									// only logged as a warning. Convert.ToString turns a null cell
									// into an empty string, which is skipped without a warning.
									string day = Convert.ToString(staffStructure.Next());
									int day_int;
									if (!DBData.IsEmpty(day))
									{
										if (DBData.IsEquals(day, "Последний") || Int32.TryParse(day, out day_int))
										{
											mkdManageFirm["MKDMANAGEFIRM_METSTARTDAY"] = day;
										}
										else
											base.OnLog("Не верный формат поля Договор: День месяца начала передачи показаний", FenveVik.Logging.LogLevel.Warning);
									}

									string month = Convert.ToString(staffStructure.Next());
									if (!DBData.IsEmpty(month))
									{
										// The month is coded 0 for "Текущий" and 1 for
										// "Следующий". Any other text is logged and leaves the
										// field as it was; the three later pairs follow the same
										// rules.
										if (DBData.IsEquals(month, "Текущий"))
											mkdManageFirm["MKDMANAGEFIRM_METSTARTCURMON"] = 0;
										else if (DBData.IsEquals(month, "Следующий"))
											mkdManageFirm["MKDMANAGEFIRM_METSTARTCURMON"] = 1;
										else
											OnLog("Не верный формат поля Договор: Месяц начала передачи показаний", FenveVik.Logging.LogLevel.Warning);
									}

									day = Convert.ToString(staffStructure.Next());
									if (!DBData.IsEmpty(day))
									{
										if (DBData.IsEquals(day, "Последний") || Int32.TryParse(day, out day_int))
										{
											mkdManageFirm["MKDMANAGEFIRM_METENDDAY"] = day;
										}
										else
											base.OnLog("Не верный формат поля Договор: День месяца окончания передачи показаний", FenveVik.Logging.LogLevel.Warning);
									}

									month = Convert.ToString(staffStructure.Next());
									if (!DBData.IsEmpty(month))
									{
										if (DBData.IsEquals(month, "Текущий"))
											mkdManageFirm["MKDMANAGEFIRM_METENDCURMON"] = 0;
										else if (DBData.IsEquals(month, "Следующий"))
											mkdManageFirm["MKDMANAGEFIRM_METENDCURMON"] = 1;
										else
											OnLog("Не верный формат поля Договор: Месяц окончания передачи показаний", FenveVik.Logging.LogLevel.Warning);
									}

									day = Convert.ToString(staffStructure.Next());
									if (!DBData.IsEmpty(day))
									{
										if (DBData.IsEquals(day, "Последний") || Int32.TryParse(day, out day_int))
										{
											mkdManageFirm["MKDMANAGEFIRM_PAYDOCDAY"] = day;
										}
										else
											base.OnLog("Не верный формат поля Договор: День месяца выставления платежных документов", FenveVik.Logging.LogLevel.Warning);
									}

									month = Convert.ToString(staffStructure.Next());
									if (!DBData.IsEmpty(month))
									{
										if (DBData.IsEquals(month, "Текущий"))
											mkdManageFirm["MKDMANAGEFIRM_PAYDOCCURMON"] = 0;
										else if (DBData.IsEquals(month, "Следующий"))
											mkdManageFirm["MKDMANAGEFIRM_PAYDOCCURMON"] = 1;
										else
											OnLog("Не верный формат поля Договор: Месяц выставления платежных документов", FenveVik.Logging.LogLevel.Warning);
									}

									day = Convert.ToString(staffStructure.Next());
									if (!DBData.IsEmpty(day))
									{
										if (DBData.IsEquals(day, "Последний") || Int32.TryParse(day, out day_int))
										{
											mkdManageFirm["MKDMANAGEFIRM_PAYDAY"] = day;
										}
										else
											base.OnLog("Не верный формат поля Договор: День месяца внесения платы за жилищно-коммунальные услуги", FenveVik.Logging.LogLevel.Warning);
									}

									month = Convert.ToString(staffStructure.Next());
									if (!DBData.IsEmpty(month))
									{
										if (DBData.IsEquals(month, "Текущий"))
											mkdManageFirm["MKDMANAGEFIRM_PAYCURMON"] = 0;
										else if (DBData.IsEquals(month, "Следующий"))
											mkdManageFirm["MKDMANAGEFIRM_PAYCURMON"] = 1;
										else
											OnLog("Не верный формат поля Договор: Месяц внесения платы за жилищно-коммунальные услуги", FenveVik.Logging.LogLevel.Warning);
									}
								}

								// Up to 5 agreement pairs of number and date. An empty number
								// skips its date cell as well, so the next pair starts at its own
								// column. Existing agreements are not cleared, so importing
								// again adds duplicates.
								for (int i = 0; i < 5; i++)
								{
									if (DBData.IsEmpty(staffStructure.Next()))
									{
										staffStructure.ColumnIndex++;
									}
									else
									{
										DBSetExtension.DBRow agreementsContract = set.NewRow("MKDAGREEMENTSCONTRACT", true);

										// Current() rereads the number cell that Next() has just
										// tested, so the cursor still points at it and the date is
										// the next cell.
										agreementsContract["MKDAGREEMENTSCONTRACT_NUMBER"] = staffStructure.Current();
										agreementsContract["MKDAGREEMENTSCONTRACT_DATE"] = staffStructure.Next();
										agreementsContract["MKDAGREEMENTSCONTRACT_ROWNUM"] = i + 1;
										agreementsContract["MKDMANAGEFIRM_ID"] = mkdManageFirm["MKDMANAGEFIRM_ID"];
									}

								}
							}
							staffStructure.RowIndex++;
						}
						break;

					case "ЦО":
					case "ЭЭ":
					case "Газ":
					case "ГВС":
					case "ХВС":
					case "Кан":
					case "ТепГВС":
					case "ХолГВС":
					case "ГазГВС":
					case "КомпТепГВС":
					case "КомпТепНосГВС":
					case "ТвКомОтх":
						{
							#region Инициализация типов услуг по наименованию листа
							// All service sheets share one layout. Only the SERVICE_ID written to
							// MKDPUBSERVICE differs, and it is chosen from the sheet name.
							int serviceID;
							switch (staffStructure.doc.SheetName)
							{
								case "ЦО":
									serviceID = (int)ServiceType.Heating;
									break;
								case "ЭЭ":
									serviceID = (int)ServiceType.Electricity;
									break;
								case "Газ":
									serviceID = (int)ServiceType.Gas;
									break;
								case "ГВС":
									serviceID = (int)ServiceType.HotWaterSupply;
									break;
								case "ХВС":
									serviceID = (int)ServiceType.ColdWater;
									break;
								case "Кан":
									serviceID = (int)ServiceType.Waterdisposal;
									break;
								case "ТепГВС":
									serviceID = (int)ServiceType.HeatingAndHotWater;
									break;
								case "ХолГВС":
									serviceID = (int)ServiceType.ColdAndHotWater;
									break;
								case "ГазГВС":
									serviceID = (int)ServiceType.GasAndHotWater;
									break;
								case "КомпТепГВС":
									serviceID = (int)ServiceType.ColdHotHeating;
									break;
								case "КомпТепНосГВС":
									serviceID = (int)ServiceType.ColdHotHeatingWater;
									break;
								case "ТвКомОтх":
									serviceID = (int)ServiceType.HardTraffic;
									break;
								default:
									continue;
							}
							#endregion

							staffStructure.RowIndex = startRowIndex;
							while (staffStructure.RowIndex < staffStructure.doc.RowsCount)
							{
								staffStructure.ColumnIndex = 1;
								if (!DBData.IsEmpty(staffStructure.Current()))
								{
									Object address = staffStructure.Current();
									home = set.GetRowOrNew("HOME", "HOME_ADDRESS", address);

									DBSetExtension.DBRow mkd = set.GetRowOrNew("MKD", "HOME_ID", home["HOME_ID"]);
									mkdId = mkd["MKD_ID"];

									if (g.breaking)
										System.Diagnostics.Debugger.Break();

									#region Биллинг
									// There is one MKDPUBSERVICE row per house and service, so
									// different service sheets fill separate rows of the same
									// house. "ОтчКомУсл" later writes into these same rows.
									DBSetExtension.DBRow mkdServices = set.GetRowOrNew("MKDPUBSERVICE", "MKD_ID", mkdId,
										"SERVICE_ID", serviceID);

									// The provision state is coded 1 for "Предоставляется", 2 for
									// "Не предоставляется" and 3 for "Прекращено". A cell equal to
									// 0 becomes 2, and a value that matches none of these, such as
									// a numeric 1, is stored unchanged.
									Object input1 = staffStructure.Next();
									if (DBData.IsEquals(input1, 0))
										input1 = 2;
									if (DBData.IsEquals(input1, "Предоставляется"))
										input1 = 1;
									else if (DBData.IsEquals(input1, "Не предоставляется"))
										input1 = 2;
									else if (DBData.IsEquals(input1, "Прекращено"))
										input1 = 3;

									mkdServices["MKDPUBSERVICE_SUBMITTING"] = input1;

									Object input2 = staffStructure.Next();
									// The management base type is looked up directly by name,
									// without the name mapping applied to the other dictionaries.
									mkdServices["MANAGEBASETYPE_ID"] = set.GetValue("MANAGEBASETYPE", "MANAGEBASETYPE_ID", "MANAGEBASETYPE_NAME", input2);

									mkdServices["MKDPUBSERVICE_DIFFERENCETARIFS"] = staffStructure.Next();

									mkdServices["MKDPUBSERVICE_OVERUO"] = staffStructure.Next();
									mkdServices["MKDPUBSERVICE_UOINN"] = staffStructure.Next();
									mkdServices["MKDPUBSERVICE_UONAME"] = staffStructure.Next();
									mkdServices["MKDPUBSERVICE_UOADDITINFO"] = staffStructure.Next();

									mkdServices["MKDPUBSERVICE_DOCUMENTDATE"] = staffStructure.Next();
									mkdServices["MKDPUBSERVICE_DOCUMENTNUMBER"] = staffStructure.Next();

									// The tariffs of this service row are deleted before the new
									// ones are read. Each tariff then takes three cells: start
									// date, cost and unit, and an empty date skips the other two.
									DBSetExtension.DBRowCollection exsistingCollection1 = set.GetRows("MKDSERVICETARIF", "MKDPUBSERVICE_ID", mkdServices["MKDPUBSERVICE_ID"]);
									exsistingCollection1.DeleteRows();
									set.AddRows(exsistingCollection1);

									//такой цикл чтобы чередовать: сщначала ТХВС, КХВС, ТГВС, КГВС, водоотвед и после них ТСОИ, КСОИ, ТООИ, КООИ, ВООИ
									int iTmax = templateVersion >= 19 ? 10 : 5;
									// повеление, введённое в связи с ошибками 4239-037
									if (templateVersion == 19 && staffStructure.doc.SheetName == "Кан")
										iTmax = 5;
									// Version 19 and later read 10 tariffs, 30 cells; older files
									// read 5 tariffs, 15 cells. A version 19 "Кан" sheet also
									// reads only 5.
									for (int i = 0; i < iTmax; i++)
									{
										Object valid = staffStructure.Next();
										if (DBData.IsEmpty(valid))
										{
											staffStructure.ColumnIndex += 2;
											continue;
										}

										DBSetExtension.DBRow tariffsi = set.NewRow("MKDSERVICETARIF", true);
										tariffsi["MKDPUBSERVICE_ID"] = mkdServices["MKDPUBSERVICE_ID"];

										tariffsi["MKDSERVICETARIF_BEGINDATE"] = valid;

										tariffsi["MKDSERVICETARIF_TARIFCOST"] = staffStructure.Next();

										Object tariffUnit = staffStructure.Next();

										tariffsi["UNIT_ID"] = set.GetValue("UNIT", "UNIT_ID", "UNIT_NAME", g.rel["UNIT", tariffUnit]);
									}

									// Version 9 added three legal act cells before the living
									// norm; older files go straight from the tariffs to the norm.
									if (templateVersion >= 9)
									{
										mkdServices["MKDPUBSERVICE_NPANUMBER"] = staffStructure.Next();
										mkdServices["MKDPUBSERVICE_NPADATE"] = staffStructure.Next();
										mkdServices["MKDPUBSERVICE_NPAORGANNAME"] = staffStructure.Next();
									}
									mkdServices["MKDPUBSERVICE_LIFENORM"] = staffStructure.Next();

									Object unitLifeNorm = staffStructure.Next();

									mkdServices["UNIT_ID_LIFENORM"] = set.GetValue("UNIT", "UNIT_ID", "UNIT_NAME", g.rel["UNIT", unitLifeNorm]);

									mkdServices["MKDPUBSERVICE_LIFEADDIT"] = staffStructure.Next();
									mkdServices["MKDPUBSERVICE_GENERALNORM"] = staffStructure.Next();

									Object unitGenNorm = staffStructure.Next();

									mkdServices["UNIT_ID_GENERALNORM"] = set.GetValue("UNIT", "UNIT_ID", "UNIT_NAME", g.rel["UNIT", unitGenNorm]);

									mkdServices["MKDPUBSERVICE_GENERALADDIT"] = staffStructure.Next();

									// Norm documents are rebuilt the same way. The service's
									// MKDSERVICENPA rows are deleted, then five slots of date,
									// number and name are read, and an empty date skips two cells.
									DBSetExtension.DBRowCollection exsistingCollection2 = set.GetRows("MKDSERVICENPA", "MKDPUBSERVICE_ID", mkdServices["MKDPUBSERVICE_ID"]);
									exsistingCollection2.DeleteRows();
									set.AddRows(exsistingCollection2);

									for (int i = 0; i < 5; i++)
									{
										Object normDate = staffStructure.Next();
										if (DBData.IsEmpty(normDate))
										{
											staffStructure.ColumnIndex += 2;
											continue;
										}

										DBSetExtension.DBRow servicesnpai = set.NewRow("MKDSERVICENPA", true);

										servicesnpai["MKDPUBSERVICE_ID"] = mkdServices["MKDPUBSERVICE_ID"];
										servicesnpai["MKDSERVICENPA_NORMDATE"] = normDate;

										servicesnpai["MKDSERVICENPA_NORMNUMBER"] = staffStructure.Next();
										servicesnpai["MKDSERVICENPA_NORMNAME"] = staffStructure.Next();
									}
									#endregion Биллинг
								}
								staffStructure.RowIndex++;
							}
							break;
						}

					case "КапРем":
						staffStructure.RowIndex = startRowIndex;
						while (staffStructure.RowIndex < staffStructure.doc.RowsCount)
						{

							staffStructure.ColumnIndex = 1;
							if (!DBData.IsEmpty(staffStructure.Current()))
							{

								Object address = staffStructure.Current();
								home = set.GetRowOrNew("HOME", "HOME_ADDRESS", address);

								DBSetExtension.DBRow mkd = set.GetRowOrNew("MKD", "HOME_ID", home["HOME_ID"]);

								mkdId = mkd["MKD_ID"];
								// From version 10, an existence flag comes before the owner data.
								if (templateVersion >= 10)
									mkd["EXISTENCETYPE_ID_GENERALREPAIR"] = set.GetValue("EXISTENCETYPE", "EXISTENCETYPE_ID",
										"EXISTENCETYPE_NAME", g.rel["EXISTENCETYPE", staffStructure.Next()]);

								DBSetExtension.DBRow mkdOverhaul = set.GetRowOrNew("MKDOVERHAUL", "MKD_ID", mkdId);
								// An empty owner INN deletes the house's overhaul row, whether
								// found or just created, and leaves the five owner cells after it
								// unread. Since those cells end the row, nothing after them
								// shifts.
								Object ownerInn = staffStructure.Next();
								if (DBData.IsEmpty(ownerInn))
									mkdOverhaul.Delete();
								else
								{
									mkdOverhaul["MKDOVERHAUL_OWNERINN"] = ownerInn;
									mkdOverhaul["MKDOVERHAUL_OWNERNAME"] = staffStructure.Next();
									mkdOverhaul["MKDOVERHAUL_DOCDATE"] = staffStructure.Next();
									mkdOverhaul["MKDOVERHAUL_DOCNUM"] = staffStructure.Next();
									mkdOverhaul["MKDOVERHAUL_VZNOS"] = staffStructure.Next();
									mkdOverhaul["MKDOVERHAUL_ADDITINFO"] = staffStructure.Next();
								}
							}
							staffStructure.RowIndex++;
						}
						break;

					case "Акты":
						staffStructure.RowIndex = startRowIndex;
						while (staffStructure.RowIndex < staffStructure.doc.RowsCount)
						{
							staffStructure.ColumnIndex = 1;
							if (!DBData.IsEmpty(staffStructure.Current()))
							{
								Object address = staffStructure.Current();
								home = set.GetRowOrNew("HOME", "HOME_ADDRESS", address);

								DBSetExtension.DBRow mkd = set.GetRowOrNew("MKD", "HOME_ID", home["HOME_ID"]);

								mkdId = mkd["MKD_ID"];

								// There is one act per house, keyed by MKD_ID, so a later row with
								// the same address overwrites it.
								DBSetExtension.DBRow mCompleteWorkAkt = set.GetRowOrNew("MKDCOMPLETEWORKAKT", "MKD_ID", mkdId);

								mCompleteWorkAkt["MKDCOMPLETEWORKAKT_AKTNUM"] = staffStructure.Next();
								mCompleteWorkAkt["MKDCOMPLETEWORKAKT_AKTDATE"] = staffStructure.Next();
								mCompleteWorkAkt["MKDCOMPLETEWORKAKT_FIOZAKAZ"] = staffStructure.Next();
								mCompleteWorkAkt["MKDCOMPLETEWORKAKT_FLATNUM"] = staffStructure.Next();
								mCompleteWorkAkt["MKDCOMPLETEWORKAKT_MANAGEBASE"] = staffStructure.Next();

								mCompleteWorkAkt["MKDCOMPLETEWORKAKT_FIOISP"] = staffStructure.Next();
								// Sex is stored as a flag that is true only for the exact text
								// "М". Any other value, including an empty cell, gives false; the
								// representative's sex two cells later follows the same rule.
								mCompleteWorkAkt["MKDCOMPLETEWORKAKT_SEXISP"] = DBData.IsEquals(staffStructure.Next(), "М");

								mCompleteWorkAkt["MKDCOMPLETEWORKAKT_FIOPREDST"] = staffStructure.Next();
								mCompleteWorkAkt["MKDCOMPLETEWORKAKT_SEXPREDST"] = DBData.IsEquals(staffStructure.Next(), "М");

								mCompleteWorkAkt["MKDCOMPLETEWORKAKT_DOCPREDST"] = staffStructure.Next();

								mCompleteWorkAkt["MKDCOMPLETEWORKAKT_DOGNUM"] = staffStructure.Next();
								mCompleteWorkAkt["MKDCOMPLETEWORKAKT_DOGDATE"] = staffStructure.Next();
								mCompleteWorkAkt["MKDCOMPLETEWORKAKT_SUMM"] = staffStructure.Next();
								mCompleteWorkAkt["MKDCOMPLETEWORKAKT_PERIODS"] = staffStructure.Next();
								mCompleteWorkAkt["MKDCOMPLETEWORKAKT_PERIODPO"] = staffStructure.Next();
							}

							staffStructure.RowIndex++;
						}
						break;

					case "Прот":
						staffStructure.RowIndex = startRowIndex;
						while (staffStructure.RowIndex < staffStructure.doc.RowsCount)
						{

							staffStructure.ColumnIndex = 1;
							if (DBData.IsEmpty(staffStructure.Current())) { }
							else
							{
								Object address = staffStructure.Current();
								home = set.GetRowOrNew("HOME", "HOME_ADDRESS", address);

								DBSetExtension.DBRow mkd = set.GetRowOrNew("MKD", "HOME_ID", home["HOME_ID"]);
								mkdId = mkd["MKD_ID"];

								if (templateVersion >= 10)
									mkd["EXISTENCETYPE_ID_MEETING"] = set.GetValue("EXISTENCETYPE", "EXISTENCETYPE_ID",
										"EXISTENCETYPE_NAME", g.rel["EXISTENCETYPE", staffStructure.Next()]);

								// Existing MKDMEETING rows of this house are deleted before its
								// meetings are read.
								DBSetExtension.DBRowCollection exsistingCollection = set.GetRows("MKDMEETING", "MKD_ID", mkdId);
								exsistingCollection.DeleteRows();
								set.AddRows(exsistingCollection);

								// There are eighteen meetings of three cells: date, number and
								// file. A meeting is kept when its date or number is filled.
								// ROWNUM keeps the slot, so meetings in slots 1 and 4 produce rows
								// 1 and 4.
								for (int i = 0; i < 18; i++)
								{
									Object mDate = staffStructure.Next();
									Object mNumber = staffStructure.Next();
									Object mFile = staffStructure.Next();

									if (DBData.IsEmpty(mNumber) && DBData.IsEmpty(mDate)) continue;

									DBSetExtension.DBRow meeting = set.NewRow("MKDMEETING", true);

									meeting["MKD_ID"] = mkdId;
									meeting["MKDMEETING_DATE"] = mDate;
									meeting["MKDMEETING_NUMBER"] = mNumber;

									meeting["MKDMEETING_FILE"] = mFile;
									meeting["MKDMEETING_ROWNUM"] = i + 1;
								}
							}
							staffStructure.RowIndex++;
						}
						break;

					case "Помещ":
						staffStructure.RowIndex = startRowIndex;
						while (staffStructure.RowIndex < staffStructure.doc.RowsCount)
						{
							staffStructure.ColumnIndex = 1;
							if (!DBData.IsEmpty(staffStructure.Current()))
							{
								Object address = staffStructure.Current();
								home = set.GetRowOrNew("HOME", "HOME_ADDRESS", address);

								DBSetExtension.DBRow mkd = set.GetRowOrNew("MKD", "HOME_ID", home["HOME_ID"]);
								mkdId = mkd["MKD_ID"];

								if (templateVersion >= 10)
									mkd["EXISTENCETYPE_ID_COMMONPROPERTY"] = set.GetValue("EXISTENCETYPE", "EXISTENCETYPE_ID",
										"EXISTENCETYPE_NAME", g.rel["EXISTENCETYPE", staffStructure.Next()]);


								// Rooms are rebuilt for each house. The existing MKDROOM rows are
								// deleted, then fifteen slots of twelve cells are read.
								DBSetExtension.DBRowCollection mkdRooms = set.GetRows("MKDROOM", "MKD_ID", mkdId);
								mkdRooms.DeleteRows();
								set.AddRows(mkdRooms);

								for (int i = 0; i < 15; i++)
								{
									Object genName = staffStructure.Next();
									// An empty name skips the eleven remaining cells of the slot,
									// so the 15 slots always span 180 cells.
									if (DBData.IsEmpty(genName))
									{
										staffStructure.ColumnIndex += 11;
										continue;
									}

									DBSetExtension.DBRow mkdRoom = set.NewRow("MKDROOM", true);
									mkdRoom["MKD_ID"] = mkdId;
									mkdRoom["MKDROOM_GENERALPROPNAME"] = genName;
									mkdRoom["MKDROOM_PROPPURPOSE"] = staffStructure.Next();
									mkdRoom["MKDROOM_PROPS"] = staffStructure.Next();
									mkdRoom["MKDROOM_ARENDA"] = staffStructure.Next();
									mkdRoom["MKDROOM_OWNERINN"] = staffStructure.Next();
									mkdRoom["MKDROOM_OWNERNAME"] = staffStructure.Next();
									mkdRoom["MKDROOM_DOCDATE"] = staffStructure.Next();
									mkdRoom["MKDROOM_DOCNUMBER"] = staffStructure.Next();
									mkdRoom["MKDROOM_DOCBEGINDATE"] = staffStructure.Next();
									mkdRoom["MKDROOM_MONTHSUM"] = staffStructure.Next();
									mkdRoom["MKDROOM_PROTOCOLDATE"] = staffStructure.Next();
									mkdRoom["MKDROOM_PROTOCOLNUMBER"] = staffStructure.Next();
								}
							}
							staffStructure.RowIndex++;
						}
						break;

					case "План":
						// The horizontal plan sheet is read only when VerticalCompleteWorkSheet is
						// off; otherwise plan costs come from "Факт(В)".
						if (setting.VerticalCompleteWorkSheet)
							break;
						staffStructure.RowIndex = startRowIndex;
						while (staffStructure.RowIndex < staffStructure.doc.RowsCount)
						{

							staffStructure.ColumnIndex = 1;
							if (!DBData.IsEmpty(staffStructure.Current()))
							{
								Object address = staffStructure.Current();
								home = set.GetRowOrNew("HOME", "HOME_ADDRESS", address);

								DBSetExtension.DBRow mkd = set.GetRowOrNew("MKD", "HOME_ID", home["HOME_ID"]);

								mkdId = mkd["MKD_ID"];

								DBSetExtension.DBRow mkdWorkPlanCost;
								// Work types 1 to 13 are the thirteen cells after the address.
								// Each filled cell is converted to double and rounded to 2 places,
								// so 1234.567 becomes 1234.57. The result is written to that
								// type's MKDCOMPLETEWORK row, found or created by MKD_ID and type.
								for (int i = 1; i <= 13; i++)
								{
									Object input = staffStructure.Next();
									if (!DBData.IsEmpty(input))
										input = Math.Round(DBData.Convert<double>(input, true), 2);
									if (!DBData.IsEmpty(input))
									{
										mkdWorkPlanCost = set.GetRowOrNew("MKDCOMPLETEWORK", "MKD_ID", mkdId,
											"MKDCOMPLETEWORKTYPE_ID", i);

										mkdWorkPlanCost["MKDCOMPLETEWORK_PLANWORKCOST"] = input;
									}
								}

								// Type 14 holds named extra works, and its existing rows for the
								// house are deleted first. Since this case runs only with
								// VerticalCompleteWorkSheet off, the loop then reads 10 cost and
								// name pairs. A pair is stored only when both of its cells are
								// filled.
								DBSetExtension.DBRowCollection exsistingCollection = set.GetRows("MKDCOMPLETEWORK", "MKD_ID", mkdId, "MKDCOMPLETEWORKTYPE_ID", 14);
								exsistingCollection.DeleteRows();
								set.AddRows(exsistingCollection);

								for (int j = 0; j < (setting.VerticalCompleteWorkSheet ? 100 : 10); j++)
								{
									Object input1 = staffStructure.Next();
									if (!DBData.IsEmpty(input1))
										input1 = Math.Round(DBData.Convert<double>(input1, true), 2);
									Object input2 = staffStructure.Next();
									if (!DBData.IsEmpty(input1) && !DBData.IsEmpty(input2))
									{
										DBSetExtension.DBRow workPlanCost = set.NewRow("MKDCOMPLETEWORK", "MKD_ID", mkdId,
											"MKDCOMPLETEWORKTYPE_ID", 14);
										workPlanCost["MKDCOMPLETEWORK_PLANWORKCOST"] = input1;
										workPlanCost["MKDCOMPLETEWORK_WORKNAME"] = input2;
									}
								}
							}
							staffStructure.RowIndex++;
						}
						break;

					case "Факт":
						// This sheet is skipped when VerticalCompleteFactWorkSheet is set, and
						// "Факт(В)" is read instead.
						if (setting.VerticalCompleteFactWorkSheet)
							break;
						staffStructure.RowIndex = startRowIndex;
						while (staffStructure.RowIndex < staffStructure.doc.RowsCount)
						{

							staffStructure.ColumnIndex = 1;
							if (!DBData.IsEmpty(staffStructure.Current()))
							{
								Object address = staffStructure.Current();
								home = set.GetRowOrNew("HOME", "HOME_ADDRESS", address);

								DBSetExtension.DBRow mkd = set.GetRowOrNew("MKD", "HOME_ID", home["HOME_ID"]);

								mkdId = mkd["MKD_ID"];
								// Fourteen work types follow in fixed column order, and indx is
								// the type number.
								for (int indx = 1; indx <= 14; indx++)
								{
									// Before version 17, each type is five cells: fact cost, work
									// name, periodicity, unit and unit cost. Cost and name are
									// read first, so an empty name skips the three cells that
									// remain.
									if (templateVersion < 17)
									{
										Object input1 = staffStructure.Next();
										if (!DBData.IsEmpty(input1))
											input1 = Math.Round(DBData.Convert<double>(input1, true), 2);
										Object workName = staffStructure.Next();
										if (DBData.IsEmpty(workName))
										{
											staffStructure.ColumnIndex += 3;
											continue;
										}
										DBSetExtension.DBRow completeWorkFact;
										if (!DBData.IsEmpty(indx))
										{
											completeWorkFact = set.GetRowOrNew("MKDCOMPLETEWORK", DBSetExtension.DBSelectMode.StrictSelect, "MKD_ID", mkdId,
												"MKDCOMPLETEWORKTYPE_ID", indx);
										}
										else
										{
											completeWorkFact = set.GetRowOrNew("MKDCOMPLETEWORK", DBSetExtension.DBSelectMode.StrictSelect, "MKD_ID", mkdId,
												"MKDCOMPLETEWORKTYPE_ID", 14, "MKDCOMPLETEWORK_WORKNAME", workName);
										}
										// Each filled type adds a new MKDCOMPLETESUBWORK row under
										// the type's work row, while the fact cost is written on
										// the work row itself.
										DBSetExtension.DBRow workSubKind = set.NewRow("MKDCOMPLETESUBWORK", "MKDCOMPLETEWORK_ID", completeWorkFact["MKDCOMPLETEWORK_ID"]);

										completeWorkFact["MKDCOMPLETEWORK_FACTWORKCOST"] = input1;

										workSubKind["MKDCOMPLETESUBWORK_WORKNAME"] = workName;
										workSubKind["MKDCOMPLETESUBWORK_PERIODIC"] = staffStructure.Next();

										Object subWorkUnit = staffStructure.Next();
										workSubKind["UNIT_ID"] = set.GetValue("UNIT", "UNIT_ID", "UNIT_NAME", g.rel["UNIT", subWorkUnit]);

										Object input2 = staffStructure.Next();
										if (!DBData.IsEmpty(input2))
											input2 = Math.Round(DBData.Convert<double>(input2, true), 2);
										workSubKind["MKDCOMPLETESUBWORK_UNITCOST"] = input2;
									}
									// From version 17, each type is six cells: name, plan cost,
									// fact cost, periodicity, unit and unit cost. An empty name
									// skips five cells. For example, type 3 starts at column index
									// 1 + 2 × 6 + 1 = 14.
									if (templateVersion >= 17)
									{
										Object workName = staffStructure.Next();
										if (DBData.IsEmpty(workName))
										{
											staffStructure.ColumnIndex += 5;
											continue;
										}
										DBSetExtension.DBRow completeWork;
										if (!DBData.IsEmpty(indx))
										{
											completeWork = set.GetRowOrNew("MKDCOMPLETEWORK", DBSetExtension.DBSelectMode.StrictSelect, "MKD_ID", mkdId,
												"MKDCOMPLETEWORKTYPE_ID", indx);
										}
										else
										{
											completeWork = set.GetRowOrNew("MKDCOMPLETEWORK", DBSetExtension.DBSelectMode.StrictSelect, "MKD_ID", mkdId,
												"MKDCOMPLETEWORKTYPE_ID", 14, "MKDCOMPLETEWORK_WORKNAME", workName);
										}
										DBSetExtension.DBRow workSubKind = set.NewRow("MKDCOMPLETESUBWORK", "MKDCOMPLETEWORK_ID", completeWork["MKDCOMPLETEWORK_ID"]);

										workSubKind["MKDCOMPLETESUBWORK_WORKNAME"] = workName;

										//работа по плану
										Object input1 = staffStructure.Next();
										if (!DBData.IsEmpty(input1))
											input1 = Math.Round(DBData.Convert<double>(input1, true), 2);

										completeWork["MKDCOMPLETEWORK_PLANWORKCOST"] = input1;

										//работа ФАКТ
										Object input2 = staffStructure.Next();
										if (!DBData.IsEmpty(input2))
											input2 = Math.Round(DBData.Convert<double>(input2, true), 2);

										completeWork["MKDCOMPLETEWORK_FACTWORKCOST"] = input2;

										workSubKind["MKDCOMPLETESUBWORK_PERIODIC"] = staffStructure.Next();

										Object subWorkUnit = staffStructure.Next();
										workSubKind["UNIT_ID"] = set.GetValue("UNIT", "UNIT_ID", "UNIT_NAME", g.rel["UNIT", subWorkUnit]);

										Object input3 = staffStructure.Next();
										if (!DBData.IsEmpty(input3))
											input3 = Math.Round(DBData.Convert<double>(input3, true), 2);
										workSubKind["MKDCOMPLETESUBWORK_UNITCOST"] = input3;
									}
								}
							}
							staffStructure.RowIndex++;
						}
						break;

					case "Факт(В)":
						// The vertical sheet is read when either vertical option is on, and the
						// option set decides which fields it writes.
						if (!setting.VerticalCompleteFactWorkSheet && !setting.VerticalCompleteWorkSheet)
							break;
						staffStructure.RowIndex = startRowIndex;

						while (staffStructure.RowIndex < staffStructure.doc.RowsCount)
						{
							staffStructure.ColumnIndex = 1;
							if (!DBData.IsEmpty(staffStructure.Current()))
							{
								Object address = staffStructure.Current();
								home = set.GetRowOrNew("HOME", "HOME_ADDRESS", address);

								DBSetExtension.DBRow mkd = set.GetRowOrNew("MKD", "HOME_ID", home["HOME_ID"]);

								mkdId = mkd["MKD_ID"];

								// Before version 17, only fact data is read, one work per row in
								// seven cells: type name, fact cost, work name, sub-work name,
								// periodicity, unit and unit cost. With only
								// VerticalCompleteWorkSheet on, such a row adds nothing.
								if (templateVersion < 17 && setting.VerticalCompleteFactWorkSheet)
								{
									Object completeWorkTypeName = staffStructure.Next();

									Object input2 = staffStructure.Next();
									if (!DBData.IsEmpty(input2))
										input2 = Math.Round(DBData.Convert<double>(input2, true), 2);

									Object completeWorkName = staffStructure.Next();
									Object subCompleteWorkName = staffStructure.Next();
									Object subCompleteWorkPeriodic = staffStructure.Next();
									Object subCompleteWorkMU = staffStructure.Next();

									Object input3 = staffStructure.Next();
									if (!DBData.IsEmpty(input3))
										input3 = Math.Round(DBData.Convert<double>(input3, true), 2);


									if (!DBData.IsEmpty(completeWorkTypeName))
									{
										// The work type is found by its name. An unknown name is
										// only logged, and the row then adds nothing.
										Object completeWorkTypeId = set.GetValue("MKDCOMPLETEWORKTYPE", "MKDCOMPLETEWORKTYPE_ID", "MKDCOMPLETEWORKTYPE_NAME", completeWorkTypeName);

										if (DBData.IsEmpty(completeWorkTypeId))
											Logs.WriteWarning($"{completeWorkTypeName}: неизвестно");
										else
										{
											DBSetExtension.DBRow completeWork;
											// Types other than 14 have one work row per house and
											// type. Type 14 rows are told apart by work name, so
											// each distinct name gets its own row.
											if (!DBData.IsEquals(completeWorkTypeId, 14))
											{
												completeWork = set.GetRowOrNew("MKDCOMPLETEWORK", DBSetExtension.DBSelectMode.StrictSelect, "MKD_ID", mkdId,
													"MKDCOMPLETEWORKTYPE_ID", completeWorkTypeId);
											}
											else
											{
												completeWork = set.GetRowOrNew("MKDCOMPLETEWORK", DBSetExtension.DBSelectMode.StrictSelect, "MKD_ID", mkdId,
													"MKDCOMPLETEWORKTYPE_ID", 14, "MKDCOMPLETEWORK_WORKNAME", completeWorkName);
											}

											//fact
											completeWork["MKDCOMPLETEWORK_FACTWORKCOST"] = input2;

											if (!DBData.IsEmpty(subCompleteWorkName))
											{
												DBSetExtension.DBRow completeSubWork = set.NewRow("MKDCOMPLETESUBWORK", "MKDCOMPLETEWORK_ID", completeWork["MKDCOMPLETEWORK_ID"]);
												completeSubWork["MKDCOMPLETESUBWORK_WORKNAME"] = subCompleteWorkName;
												completeSubWork["MKDCOMPLETESUBWORK_PERIODIC"] = subCompleteWorkPeriodic;
												completeSubWork["UNIT_ID"] = set.GetValue("UNIT", "UNIT_ID", "UNIT_NAME", g.rel["UNIT", subCompleteWorkMU]);
												completeSubWork["MKDCOMPLETESUBWORK_UNITCOST"] = input3;
											}
										}
									}
								}

								// From version 17, the row has eight cells: type name, plan cost,
								// fact cost, work name, sub-work name, periodicity, unit and unit
								// cost. Version 23 adds the sub-work cost and a current flag.
								if (templateVersion >= 17)
								{
									Object completeWorkTypeName = staffStructure.Next();

									Object input2 = staffStructure.Next();
									if (!DBData.IsEmpty(input2))
										input2 = Math.Round(DBData.Convert<double>(input2, true), 2);

									Object input3 = staffStructure.Next();
									if (!DBData.IsEmpty(input3))
										input3 = Math.Round(DBData.Convert<double>(input3, true), 2);

									Object completeWorkName = staffStructure.Next();
									Object subCompleteWorkName = staffStructure.Next();
									Object subCompleteWorkPeriodic = staffStructure.Next();
									Object subCompleteWorkMU = staffStructure.Next();

									Object input4 = staffStructure.Next();
									if (!DBData.IsEmpty(input4))
										input4 = Math.Round(DBData.Convert<double>(input4, true), 2);
									Object currValue = 0;
									Object input22 = null;
									if (templateVersion >= 23)
									{
										input22 = staffStructure.Next();
										if (!DBData.IsEmpty(input22))
											input22 = Math.Round(DBData.Convert<double>(input22, true), 2);

										Object hz = staffStructure.Next();
										// The current flag is 1 for "Да" or "1" and 0 otherwise.
										// It also stays 0 before version 23, where the cell is not
										// read.
										if (DBData.IsEquals(hz, "Да") || DBData.IsEquals(hz, "1"))
											currValue = 1;
									}

									if (!DBData.IsEmpty(completeWorkTypeName))
									{
										Object completeWorkTypeId = set.GetValue("MKDCOMPLETEWORKTYPE", "MKDCOMPLETEWORKTYPE_ID", "MKDCOMPLETEWORKTYPE_NAME", completeWorkTypeName);
										if (DBData.IsEmpty(completeWorkTypeId))
											Logs.WriteWarning($"{completeWorkTypeName}: неизвестно");
										else
										{
											DBSetExtension.DBRow completeWork;
											if (!DBData.IsEquals(completeWorkTypeId, 14))
											{

												completeWork = set.GetRowOrNew("MKDCOMPLETEWORK", DBSetExtension.DBSelectMode.StrictSelect, "MKD_ID", mkdId,
													"MKDCOMPLETEWORKTYPE_ID", completeWorkTypeId);
											}
											else
											{
												completeWork = set.GetRowOrNew("MKDCOMPLETEWORK", DBSetExtension.DBSelectMode.StrictSelect, "MKD_ID", mkdId,
													"MKDCOMPLETEWORKTYPE_ID", 14, "MKDCOMPLETEWORK_WORKNAME", completeWorkName);
											}
											//plan
											if (setting.VerticalCompleteWorkSheet)
												completeWork["MKDCOMPLETEWORK_PLANWORKCOST"] = input2;
											// Plan cost is written only with
											// VerticalCompleteWorkSheet, and fact cost and the
											// sub-work only with VerticalCompleteFactWorkSheet. A
											// sub-work row is added only when its name is filled.
											if (setting.VerticalCompleteFactWorkSheet)
											{
												//fact
												completeWork["MKDCOMPLETEWORK_FACTWORKCOST"] = input3;

												if (!DBData.IsEmpty(subCompleteWorkName))
												{
													DBSetExtension.DBRow completeSubWork = set.NewRow("MKDCOMPLETESUBWORK", "MKDCOMPLETEWORK_ID", completeWork["MKDCOMPLETEWORK_ID"]);

													completeSubWork["MKDCOMPLETESUBWORK_WORKNAME"] = subCompleteWorkName;
													completeSubWork["MKDCOMPLETESUBWORK_PERIODIC"] = subCompleteWorkPeriodic;
													completeSubWork["UNIT_ID"] = set.GetValue("UNIT", "UNIT_ID", "UNIT_NAME", g.rel["UNIT", subCompleteWorkMU]);
													completeSubWork["MKDCOMPLETESUBWORK_UNITCOST"] = input4;
													completeSubWork["MKDCOMPLETESUBWORK_COST"] = input22;
													completeSubWork["MKDCOMPLETESUBWORK_CURRENT"] = currValue;
												}
											}
										}
									}
								}
							}
							staffStructure.RowIndex++;
						}
						break;

					case "ОтчКомУсл":
						staffStructure.RowIndex = startRowIndex;
						while (staffStructure.RowIndex < staffStructure.doc.RowsCount)
						{

							staffStructure.ColumnIndex = 1;
							if (!DBData.IsEmpty(staffStructure.Current()))
							{
								Object address = staffStructure.Current();
								home = set.GetRowOrNew("HOME", "HOME_ADDRESS", address);

								DBSetExtension.DBRow mkd = set.GetRowOrNew("MKD", "HOME_ID", home["HOME_ID"]);

								mkdId = mkd["MKD_ID"];

								// There are twelve service groups in this column order, which
								// differs from the order of the single-service sheets. Each group
								// is ten cells.
								int[] serviceIDs =
								{
									(int)ServiceType.Electricity,
									(int)ServiceType.HotWaterSupply,
									(int)ServiceType.Heating,
									(int)ServiceType.ColdWater,
									(int)ServiceType.Gas,
									(int)ServiceType.Waterdisposal,
									(int)ServiceType.HeatingAndHotWater,
									(int)ServiceType.ColdHotHeating,
									(int)ServiceType.ColdAndHotWater,
									(int)ServiceType.GasAndHotWater,
									(int)ServiceType.ColdHotHeatingWater,
									(int)ServiceType.HardTraffic
								};

								for (int index = 0; index < serviceIDs.Length; index++)
								{
									int serviceID = serviceIDs[index];
									{
										{
											// The first cell of a group is the provision value for
											// the report, and an empty one skips the other nine
											// cells so the next service stays aligned. A filled
											// one finds or creates that service's MKDPUBSERVICE
											// row, the same row the service sheets fill.
											Object input1 = staffStructure.Next();
											if (DBData.IsEmpty(input1))
											{
												staffStructure.ColumnIndex += 9;
												continue;
											}
											{
												DBSetExtension.DBRow mkdServices = set.GetRowOrNew("MKDPUBSERVICE", "MKD_ID", mkdId,
													"SERVICE_ID", serviceID);

												mkdServices["MKDPUBSERVICE_SUBMITTINGREP"] = input1;

												mkdServices["UNIT_ID"] = set.GetValue("UNIT", "UNIT_ID", "UNIT_NAME", g.rel["UNIT", staffStructure.Next()]);
												mkdServices["MKDPUBSERVICE_CREDITPOTR"] = staffStructure.Next();
												mkdServices["MKDPUBSERVICE_GENERPOTR"] = staffStructure.Next();
												mkdServices["MKDPUBSERVICE_DEBITPOTR"] = staffStructure.Next();
												mkdServices["MKDPUBSERVICE_DEBTPOTR"] = staffStructure.Next();
												mkdServices["MKDPUBSERVICE_CREDITPROVID"] = staffStructure.Next();
												mkdServices["MKDPUBSERVICE_DEBITPROV"] = staffStructure.Next();
												mkdServices["MKDPUBSERVICE_DEBTPROV"] = staffStructure.Next();
												mkdServices["MKDPUBSERVICE_PENALTY"] = staffStructure.Next();
											}
										}
									}
								}
							}
							staffStructure.RowIndex++;
						}
						break;

					case "ФинОтч":
						staffStructure.RowIndex = startRowIndex;
						while (staffStructure.RowIndex < staffStructure.doc.RowsCount)
						{

							staffStructure.ColumnIndex = 1;
							if (!DBData.IsEmpty(staffStructure.Current()))
							{
								Object address = staffStructure.Current();
								home = set.GetRowOrNew("HOME", "HOME_ADDRESS", address);

								DBSetExtension.DBRow mkd = set.GetRowOrNew("MKD", "HOME_ID", home["HOME_ID"]);
								mkdId = mkd["MKD_ID"];

								// There is one finance row per house, and the 34 cells after the
								// address map one-to-one onto its fields in this order.
								DBSetExtension.DBRow mkdFinance = set.GetRowOrNew("MKDFINANCE", "MKD_ID", mkdId);
								mkdFinance["MKDFINANCE_STARTAVANS"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_STARTOSTATOK"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_STARTDEBTPOTR"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_NACHALL"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_NACHHOME"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_NACHTR"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_NACHMANAGE"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_POLALL"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_POLMONEY"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_POLVZNOS"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_POLSUBSID"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_POLPROPERTY"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_POLOTHER"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_ALLWITHOSTAT"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_ENDAVANS"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_ENDPEREHOD"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_ENDDEBT"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_KSTARTAVANS"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_KSTARTOSTATOK"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_KSTARTDEBTPOTR"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_KENDAVANS"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_KENDPEREHOD"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_KENDDEBT"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_KCLAIMCOUNT"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_KCOMPCLAIMCOUNT"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_KCOMPDISCLAIMCOUNT"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_KRECALCSUM"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_DIRECTCLAIMCOUNT"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_DIRECTISKCOUNT"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_FINCLAIMSUM"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_CLAIMCOUNT"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_COMPCLAIMCOUNT"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_COMPDISCLAIMCOUNT"] = staffStructure.Next();
								mkdFinance["MKDFINANCE_RECALCSUM"] = staffStructure.Next();
							}
							staffStructure.RowIndex++;
						}
						break;
				}
			}
			// All rows built across every sheet are saved in a single call after the last sheet.
			Save();
		}
		#endregion Public methods

		#region Private methods

		/// <summary>
		/// Works out the template version in three probes, each of which scans every sheet. An
		/// "info" sheet gives the number in cell [1, 0], or 14 when that cell is empty. Otherwise a
		/// "Лифт" sheet whose cell [2, 4] holds the exact text compared below gives 10, and a "ХВС"
		/// sheet with the matching text in cell [26, 4] gives 9. If none match, the result is 8.
		/// The first match returns, and doc.SheetIndex is left on the last sheet inspected.
		/// </summary>
		private int getTemplateVersion(FormStructure.Structure_excelSequence str)
		{
			if (g.breaking)
				System.Diagnostics.Debugger.Break();

			for (int sheet = 0; sheet < str.doc.SheetsCount; sheet++)
			{
				str.doc.SheetIndex = sheet;
				if (str.doc.SheetName == "info")
				{
					if (DBData.IsEmpty(str.doc[1, 0]))
						return 14;
					else
						return Convert.ToInt32(str.doc[1, 0]);
				}
			}
			//Определения шаблона на основании строки в таблице Лифт
			for (int sheet = 0; sheet < str.doc.SheetsCount; sheet++)
			{
				str.doc.SheetIndex = sheet;
				if (str.doc.SheetName == "Лифт")
				{
					//Для 10 версии в эту ячейку пишется MKD(EXISTENCETYPE_ID_LIFT=EXISTENCETYPE_ID)EXISTENCETYPE.EXISTENCETYPE_NAME
					var value = str.doc[2, 4].ToString().Trim().ToUpperInvariant();
					if (value == "MKD(EXISTENCETYPE_ID_LIFT=EXISTENCETYPE_ID)EXISTENCETYPE.EXISTENCETYPE_NAME")
						return 10;
				}
			}
			//Определения шаблона на основании строки в таблице ХВС
			for (int sheet = 0; sheet < str.doc.SheetsCount; sheet++)
			{
				str.doc.SheetIndex = sheet;
				if (str.doc.SheetName == "ХВС")
				{
					//Для 9 версии в эту ячейку пишется MKDPUBSERVICE:F{SERVICE_ID=7}.MKDPUBSERVICE_NPANUMBER
					var value = str.doc[26, 4].ToString().Trim().ToUpperInvariant();
					if (value == "MKDPUBSERVICE:F{SERVICE_ID=7}.MKDPUBSERVICE_NPANUMBER")
						return 9;
				}
			}
			return 8;
		}
		#endregion Private methods
	}
}

/*
 * Turns Reformagkh version 1.0 HTML fragments into a tree of Table, Row and sub-row objects,
 * downloads the documents linked from those rows into a cache, and later copies the cached
 * documents into the database or into folders. getTable drives parsing through parseTable, which
 * recurses into nested tables and uses getDocumentList and getProviderFirmInfo for links and
 * supplier cells. downloadFiles then fetches each link. saveOrganizationDocuments and
 * saveFilesInFolder find the same cache entries through getCacheFileName(URL), so they only find
 * content after a download has run. ReformaFilePathHelper731 builds relative archive folder paths
 * from INN, year and section, and the import setting flags gate every download and save step.
 */
using DBSetExtension;
using GkhImport.FormSetting;
using GkhImport.ImportCore;
using GkhImport.ImportCore.FormatHandler;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FenveVik.Export;

namespace GkhImport.Form
{
	public partial class Form_reformagkh
	{
		#region Конвертор данных Reformagkh версии 1.0 (HTML)
		private static class ReformaFilePathHelper731
		{
			/// <summary>
			/// Maps each questionnaire section name to its numbered subfolders. The keys are the
			/// public path properties below, so GetAnketaFolder throws KeyNotFoundException for any
			/// other partition or for an index not listed here.
			/// </summary>
			private static Dictionary<string, Dictionary<int, string>> anketaFolders = new Dictionary<string, Dictionary<int, string>>
    {
	    {AnketaGenericPath
	    , new Dictionary<int, string>
	    {
		    {1, "Копии документов о применении мер административного воздействия"}
		    ,{2, "Дополнительные файлы"}
			}
	    },
	    {AnketaFinancePath
	    , new Dictionary<int, string>
	    {
		    {1, "Годовая бухгалтерская отчетность"}
		    ,{2, "Сметы доходов и расходов ТСЖ или ЖСК"}
		    ,{3, "Отчет о выполнении сметы доходов и расходов"}
		    ,{4, "Протоколы общих собраний"}
		    ,{5, "Заключения ревизионной комиссии"}
		    ,{6, "Аудиторские заключения"}
			}
	    },
	    {AnketaManagePath 
	    , new Dictionary<int, string>
	    {
		    {1, "Проект договора управления"}
		    ,{2, "Стоимость услуг"}
		    ,{3, "Тарифы"}
			}
			}
    };

			/// <summary>
			/// Subfolder names for building data, keyed 1 to 5; GetMKDFolder throws for any other
			/// index.
			/// </summary>
			private static Dictionary<int, string> mkdFolders = new Dictionary<int, string>
    {
	    {1, "Выполняемые работы" },
	    {2, "Выполнение обязательств" },
	    {3, "Стоимость услуг" },
	    {4, "Средства ТСЖ или ЖСК" },
	    {5, "Условия оказания услуг ТСЖ или ЖСК" }
    };


			private static string GetRootPath(object year, string inn)
			{
				// Year is an object and is formatted by interpolation, so year 2020 and INN "123"
				// give "Файлы\123\Архив\2020\".
				return $"Файлы\\{inn}\\Архив\\{year}\\";
			}

			private static string AnketaRootPath => "Анкета";
			private static string MKDRootPath => "МКД";

			public static string AnketaGenericPath => "Общие сведения об организации";
			public static string AnketaFinancePath => "Финансовые показатели";
			public static string AnketaManagePath => "Деятельность по управлению МКД";

			/// <summary>
			/// Example: ("123", 2020, AnketaFinancePath, 4) gives
			/// "Файлы\123\Архив\2020\Анкета\Финансовые показатели\Протоколы общих собраний".
			/// </summary>
			public static string GetAnketaFolder(string inn, object year, string partition, int folderIndex)
			{
				var result = GetRootPath(year, inn);
				result = Path.Combine(result, AnketaRootPath);
				result = Path.Combine(result, partition);
				result = Path.Combine(result, anketaFolders[partition][folderIndex]);

				return result;
			}

			public static string GetMKDFolder(string inn, object year, string address, int folderIndex)
			{
				var result = GetRootPath(year, inn);
				result = Path.Combine(result, MKDRootPath);
				result = Path.Combine(result, mkdFolders[folderIndex]);
				// The address becomes the deepest folder, below the category folder, after passing
				// through ReformaFilePathHelper882.CorrectPathName.
				result = Path.Combine(result, ReformaFilePathHelper882.CorrectPathName(address));

				return result;
			}
		}

		internal partial class Reforma_v1
		{
			public class TableContainer
			{
				public string Name { get; set; }
				public List<Table> Tables { get; set; }
				public string ID { get; set; }

				/// <summary>
				/// Returns the first table with that name, or null when none matches, unlike the
				/// Table row indexer, which throws.
				/// </summary>
				public Table this[string tableName]
				{
					get
					{
						for (var i = 0; i < Tables.Count; i++) if (Tables[i].Name == tableName) return Tables[i];

						return null;
					}
				}

				public TableContainer()
				{
					Tables = new List<Table>();
				}
			}
			public class Table
			{
				public string Name { get; set; }
				public List<Row> Rows { get; set; }

				public Row this[string rowHeader]
				{
					get
					{
						for (var i = 0; i < Rows.Count; i++) if (Rows[i].Header == rowHeader) return Rows[i];

						throw new Exception(rowHeader + ": не найден");
					}
				}

				/// <summary>
				/// Appends the other table's Row objects themselves, so both tables then hold the
				/// same rows.
				/// </summary>
				public void Merge(Table table)
				{
					Rows.AddRange(table.Rows);
				}

				public Table()
				{
					Rows = new List<Row>();
				}

				public override string ToString()
				{
					return Name;
				}
			}
			public class Row
			{
				public string Header { get; set; }
				public object Value { get; set; }
				public List<DocFile> DocFiles { get; set; }
				public Table SubRows { get; set; }


				/// <summary>
				/// Both overloads throw a plain Exception when the row has no sub-table; the index
				/// overload also throws for an index outside Rows.
				/// </summary>
				public Row SubRow(string rowHeader)
				{
					if (SubRows != null) return SubRows[rowHeader];
					else throw new Exception();
				}
				public Row SubRow(int index)
				{
					if (SubRows != null) return SubRows.Rows[index];
					else throw new Exception();
				}

				public override string ToString()
				{
					return Header;
				}
			}
			public class DocFile
			{
				public string Name { get; set; }
				public string URL { get; set; }

				public override string ToString()
				{
					return Name;
				}
			}
			public class ProviderFirmInfo
			{
				public string DopInfo { get; set; }
				public string Name { get; set; }
				public string FullName { get; set; }
				public string INN { get; set; }
				public bool ViaUO { get; set; }
			}

			/// <summary>
			/// Throws InvalidCastException if the form's importSetting is not a Setting_reformagkh.
			/// </summary>
			public Reforma_v1(Form_reformagkh importForm)
			{
				this.importForm = importForm;
				this.setting = (Setting_reformagkh)importForm.importSetting;
			}

			#region base
			/// <summary>
			/// Prefix for the relative href values of document links.
			/// </summary>
			string url_main
			{
				get { return "https://www.reformagkh.ru"; }
			}

			/// <summary>
			/// Parses every tr in the fragment and then downloads the files of the top-level rows;
			/// files on sub-rows are not downloaded here.
			/// </summary>
			private Table getTable(string html, bool needParseProviderFirm)
			{
				var table = new Table();
				var reader = new HTMLReader(html);
				var tr_list = reader._Filter(reader.MainNode, x => x.Name == "tr");
				table.Rows = parseTable(tr_list, needParseProviderFirm);
				downloadFiles(table);
				return table;
			}
			/// <summary>
			/// Walks the tr list with a manual index because some layouts consume two tr elements
			/// per row. A first cell with colspan 2 carries a complete row; any other tr is a
			/// header whose value is in the next tr.
			/// </summary>
			private List<Row> parseTable(HtmlAgilityPack.HtmlNodeCollection tr_list, bool needParseProviderFirm)
			{
				var rows = new List<Row>();

				for (int i = 0; i < tr_list.Count; i++)
				{
					var td_list = HTMLReader.Filter(tr_list[i], x => x.Name == "td");
					// Text, b and br nodes are dropped, so the child indexes below count only
					// element nodes.
					var children = HTMLReader.Filter(td_list[0], x => x.Name != "#text" && x.Name != "b" && x.Name!="br");

					//скорее всего это дополнительный таб
					if (td_list[0].Attributes["colspan"] != null && td_list[0].Attributes["colspan"].Value == "2")
					{
						if (children[0].Name == "span")
						{
							//name и value
							if (children.Count == 1) continue;
							// A span followed by a span is a header/value pair; a third child that
							// is an ol list supplies the document links.
							if (children[1].Name == "span")
							{
								//new row
								if (children.Count == 3 && children[2].Name == "ol") //<------------ списки(заголовок ставится деятельность организации, отбор в отдельные cписки )
								{
									var row = new Row() { Header = getText(children[0].InnerText), Value = getValue(children[1].InnerText) };
									row.DocFiles = getDocumentList(children[2]);
									rows.Add(row);
								}
								else
								{
									// If the value span holds no element nodes, it is read as
									// plain text; otherwise the links are collected from its first
									// element.
									var n3 = HTMLReader.Filter(children[1], x => x.Name != "#text" && x.Name != "b" && x.Name != "br");
									if (n3.Count == 0)
									{
										var row = new Row() { Header = getText(children[0].InnerText), Value = getValue(children[1].InnerText) };
										rows.Add(row);
									}
									else
									{
										var row = new Row() { Header = getText(children[0].InnerText), DocFiles = getDocumentList(n3[0]) };
										rows.Add(row);
									}
								}
							}
							else if (children[1].Name == "table")
							{
								//new row
								var tbody = HTMLReader.Filter(children[1], x => x.Name == "tbody");
								tbody = HTMLReader.Filter(tbody[0], x => x.Name == "tr");
								// A span header followed by a table becomes a row whose SubRows
								// are the parsed table rows, without supplier parsing.
								var subRow = new Row() { Header = getText(children[0].InnerText), SubRows = new Table() { Rows = parseTable(tbody, false) } };
								rows.Add(subRow);
							}
						}
						else if (children[0].Name == "table")
						{
							var tbody = HTMLReader.Filter(children[0], x => x.Name == "tbody");
							tbody = HTMLReader.Filter(tbody[0], x => x.Name == "tr");
							if ((children.Count == 2) && children[1].Name == "table") //<----- это таблицы в полях "виды деятельности организации", "информация об управляющей организации"
							{
								// With two tables, the first row of the first table becomes the
								// row and the second table becomes its sub-rows.
								var row = parseTable(tbody, false)[0];

								tbody = HTMLReader.Filter(children[1], x => x.Name == "tbody");
								tbody = HTMLReader.Filter(tbody[0], x => x.Name == "tr");
								row.SubRows = new Table() { Rows = parseTable(tbody, false) };
								rows.Add(row);
							}
							else
							{
								//<----- это поле "Вступительный взнос"
								var r1 = parseTable(tbody, false);
								// A lone table attaches its rows as SubRows of the row added just
								// before it.
								var row = rows[rows.Count - 1];
								row.SubRows = new Table() { Rows = r1 };
								// Skips the following tr as well.
								i++;
							}
						}
						else if (children[0].Name == "div")
						{							
							var divChildren = HTMLReader.Filter(children[0], x => x.Name != "#text" && x.Name != "b" && x.Name!="br");

							// A div starting with a table takes its header from the first th and
							// its value from the whole tbody text.
							if (divChildren[0].Name=="table") //Лицензии и разрешения, Камеры видеонаблюдения
							{
								var row = new Row();
								row.Header = getText(HTMLReader.FindElements(divChildren[0], x => x.Name == "th")[0].InnerText);
								row.Value = getValue(HTMLReader.FindElements(divChildren[0], x => x.Name == "tbody")[0].InnerText);
								rows.Add(row);
							}
							else
							{
								var row = new Row();
								row.Header = getText(divChildren[0].InnerText);
								row.Value = getValue(divChildren[1].InnerText);
								// Links are gathered from all of the div's element children, not
								// only from the value element.
								row.DocFiles = getDocumentList(divChildren);
								rows.Add(row);
							}
						}
					}
					else //обычная строка
					{
						// The ++i consumes the value tr, so the header and value rows are handled
						// as one pair and the loop continues after them.
						var td_list2 = HTMLReader.Filter(tr_list[++i], x => x.Name == "td");

						var row = new Row();
						row.Header = getText(td_list[0].InnerText);

						// In supplier mode the value is a ProviderFirmInfo or DBNull.Value, not
						// text.
						if (needParseProviderFirm) row.Value = getProviderFirmInfo(td_list2[1].InnerHtml);
						else
						{
							var td_list3 = HTMLReader.Filter(td_list2[1], x => x.Name == "span");
							// When the span has several child nodes, only its first text node is
							// read, and nested markup is ignored.
							if (td_list3[0].ChildNodes.Count > 1) td_list3 = HTMLReader.Filter(td_list3[0], x => x.Name == "#text");
							row.Value = getValue(td_list3[0].InnerText);
						}

						rows.Add(row);
					}
				}

				return rows;
			}

			private void pargeOrganizationSubTab(TableContainer organizationInfo, HtmlAgilityPack.HtmlNode subtab_node, string name)
			{
				// Pages that report no data add no table at all.
				if (!subtab_node.InnerText.Contains("Данные не предоставлены"))
				{
					Table resTable = new Table() { Name = name };

					// Only the first table of each div is used, and its parsed rows are merged
					// into one table named after the sub-tab.
					var divs = HTMLReader.FindElements(subtab_node, x => x.Name == "div");
					foreach (var div in divs)
					{
						var table_list = HTMLReader.Filter(div, x => x.Name == "table");
						if (table_list.Count > 0)
						{
							var tbody = HTMLReader.Filter(table_list[0], x => x.Name == "tbody");
							var table1 = getTable(tbody[0].InnerHtml, false);
							downloadFiles(table1);
							resTable.Merge(table1);
						}
					}

					// Empty results are not added, so the TableContainer indexer returns null for
					// them.
					if (resTable.Rows.Count > 0) organizationInfo.Tables.Add(resTable);
				}
			}
			private List<DocFile> getDocumentList(object a_container)
			{
				HtmlAgilityPack.HtmlNodeCollection nodes = null;
				// Accepts either a single node or a node collection and collects every a element
				// found in it.
				if (a_container is HtmlAgilityPack.HtmlNode) nodes = HTMLReader.FindElements((HtmlAgilityPack.HtmlNode)a_container, x => x.Name == "a");
				else if (a_container is HtmlAgilityPack.HtmlNodeCollection) nodes = HTMLReader.FindElements((HtmlAgilityPack.HtmlNodeCollection)a_container, x => x.Name == "a");

				var res = new List<DocFile>();
				foreach (var node in nodes)
				{
					var doc = new DocFile();
					doc.Name = getText(node.InnerText);
					// Each href is appended to url_main and passed through prepareUrl; an a
					// element with no href attribute throws here.
					doc.URL = prepareUrl(url_main + node.Attributes["href"].Value);
					res.Add(doc);
				}
				return res;
			}
			private object getProviderFirmInfo(object value)
			{
				if (DBData.IsEmpty(value)) return DBNull.Value;

				var res = new ProviderFirmInfo();
				var reader = new HTMLReader((string)value);

				// Empty input and the text "нет данных" both give DBNull.Value instead of an
				// object.
				if (getText(reader.MainNode.InnerText).ToLower() == "нет данных") return DBNull.Value;

				var collect = new List<string>();
				var ViaUO = false;
				// Only the children of the first top-level node are read. An input sets ViaUO from
				// whether it has a checked attribute, and a later input overrides an earlier one.
				var rootSpan = reader.MainNode.ChildNodes[0];
				for (var i = 0; i < rootSpan.ChildNodes.Count; i++)
				{
					var item = rootSpan.ChildNodes[i];
					if (item.Name == "input")
					{
						ViaUO = item.Attributes["checked"] != null;
					}
					else
					{
						var text = item.InnerText.Replace("&quot;", "\"").Trim();
						// Blank entries and the fixed delivery label are dropped, so collect holds
						// only the optional additional info, the name and the INN line.
						if (text.Length == 0 || text == "Поставляется через УО") continue;
						collect.Add(text);
					}
				}

				try
				{
					var DopInfo = string.Empty;
					var idx = 0;
					var offset = 1;

					// When additional info comes first, the name and INN move one place down. With
					// ["Дополнительная информация: x", "ООО А   Общество А", "ИНН: 123"], idx is 1
					// and offset is 2, giving Name "ООО А", FullName "Общество А" and INN "123".
					if (!string.IsNullOrEmpty(collect[0]) && collect[0].StartsWith("Дополнительная информация"))
					{
						DopInfo = collect[0].Replace("Дополнительная информация:", "");
						// Several lines are each trimmed and joined with no separator.
						DopInfo = DopInfo.Split('\n').Aggregate((ss1, ss2) => ss1.Trim() + ss2.Trim());
						idx++;
						offset++;
					}

					// A run of three spaces separates the short name from the full name, for
					// example "X   Y" gives ["X","Y"]. The full name is read from the second part.
					var split_name = collect[idx].Replace("   ", ";").Split(';');
					for (int i = 0; i < split_name.Length; i++)
						split_name[i] = split_name[i].Trim();
					res.Name = res.FullName = split_name[0];
					if (split_name.Length > 1)
						res.FullName = split_name[1];

					res.DopInfo = DopInfo;
					// Fewer entries than expected cause an index error here or above, which the
					// catch turns into a warning and DBNull.Value.
					res.INN = collect[offset].Replace("ИНН:", "").Trim();
					res.ViaUO = ViaUO;
				}
				catch
				{
					Logs.WriteWarning("Не удалось распарсить поставщика");
					return DBNull.Value;
				}

				return res;
			}
			private void downloadFiles(Table table)
			{
				foreach (var row in table.Rows)
				{
					if (row.DocFiles != null)
					{
						foreach (var doc in row.DocFiles)
						{
							// Checked for each document, so with GetFileInfo off no file is
							// requested and the loops only iterate.
							if (!setting.GetFileInfo) continue;

							if (setting.OneThreadMode) Logs.WriteLogInfo("   -Загрузка файла \"" + doc.Name + "\"...");

							// A cancellation check before each download lets the user stop a long
							// run between files.
							importForm.CheckCancel();

							var f = getCacheFileName(doc.URL);
							try
							{
								// GetFileData and UpdateCache are passed straight to the request
								// along with the cache file name derived from the URL.
								Request.Content(doc.URL, f, null, setting.GetFileData, setting.UpdateCache, null);
							}
							catch (Exception ex)
							{
								// A failed download is logged and the loop moves on to the next
								// file.
								Logs.WriteLogInfo("Ошибка загрузки файла: " + ex.Message);
							}
						}
					}
				}
			}
			#endregion

			private void saveOrganizationDocuments(DBSet set, Row row, DBRow rowFIRM)
			{
				// Both flags must be on; without GetFileInfo nothing was downloaded, so the cache
				// would hold nothing to save.
				if (!setting.SaveFilesIntoDB) return;
				if (!setting.GetFileInfo) return;

				var row_header = row.Header;
				var rowDocFiles = row.DocFiles;

				if (rowDocFiles != null)
				{
					// The row header is used as the category name, and a category is created if
					// none exists.
					var tf1 = set.GetRowOrNew("FIRMDOCSCATEGORY", "FIRMDOCSCATEGORY_NAME", row_header);

					// Existing documents of this firm and category are removed first, so
					// re-importing replaces them instead of adding duplicates.
					foreach (DBRow row1 in set.Select("FIRMDOCS", "FIRMDOCSCATEGORY_ID", tf1["FIRMDOCSCATEGORY_ID"], "FIRM_ID", rowFIRM["FIRM_ID"]))
					{
						set.AddRows(row1, true);
						row1["FIRMDOCS_FILEDATA", DBRowFieldMode.None] = null;
						row1.Delete();
					}
					foreach (DocFile doc in rowDocFiles)
					{
						// A document missing from the cache is skipped.
						var t1 = Cache.ReadContent(getCacheFileName(doc.URL), true);
						if (t1 == null) continue;
						var newRow = set.NewRow("FIRMDOCS", true);
						newRow["FIRMDOCS_URL"] = doc.URL;
						newRow["FIRMDOCS_FILENAME"] = t1.Name;
						newRow["FIRMDOCS_FILELENGTH"] = t1.Length;
						// Only the name, length and URL are stored unless GetFileData is on.
						if (setting.GetFileData) newRow["FIRMDOCS_FILEDATA"] = t1.Data;
						newRow["FIRMDOCSCATEGORY_ID"] = tf1["FIRMDOCSCATEGORY_ID"];
						newRow["FIRM_ID"] = rowFIRM["FIRM_ID"];

						// Each document is saved on its own, then the FIRMDOCS table is cleared so
						// rows and file data do not accumulate in the set.
						set.Save();
						set["FIRMDOCS"].Clear();
					}
				}
			}
			private void saveFilesInFolder(List<DocFile> docs, string path)
			{
				// Nothing is done, not even creating the folder, when there are no documents.
				if (docs == null || docs.Count == 0) return;
				var folderPath = path;
				if (!Directory.Exists(folderPath)) Directory.CreateDirectory(folderPath);
				foreach (DocFile doc in docs)
				{
					if (string.IsNullOrEmpty(doc.URL)) continue;
					var t1 = Cache.ReadContent(getCacheFileName(doc.URL), true);
					if (t1 == null)
					{
						continue;
					}
					if (t1.Data != null)
					{
						// Only the file-name part of the cached name is used, and empty, "." and
						// ".." names are skipped, so a file is written only inside folderPath.
						var fileName = Path.GetFileName(t1.Name);
						if (string.IsNullOrEmpty(fileName) || fileName == "." || fileName == "..") continue;
						var filePath = Path.Combine(folderPath, fileName);
						filePath = ReformaFilePathHelper882.CorrectPathName(filePath);
						// An existing file with the same name is deleted and then rewritten with
						// the cached bytes.
						if (File.Exists(filePath)) File.Delete(filePath);
						File.WriteAllBytes(filePath, t1.Data);
					}
				}
			}
		}
		#endregion
	}
}

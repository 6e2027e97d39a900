/*
 * Builds a local SQLite database of land parcels from the cadastral map service, in two phases
 * that must run in order. First the nested ImportFormStructure walks the cadastral hierarchy over
 * HTTP. It goes from the districts of the configured area to blocks, then parcel numbers, then
 * per-parcel details, an identify reply and three PNG plan exports, caching each reply under a
 * name built from the cadastral number parts. Each level after the first spreads its requests over
 * a ThreadQueue and merges results into a shared list under a lock. FillDataBase then works only
 * from that cache and ParcelList: it copies an empty template database and writes parcel, lookup
 * and picture rows, saving in batches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using GkhImport.FormSetting;
using GkhImport.ImportCore;
using GkhImport.ImportCore.FormatHandler;
using FenveVik;
using DBSetExtension;
using DBSetExtension.Provider;
using FirebirdSql.Data.FirebirdClient;
using System.Data.SQLite;
using System.Threading;

namespace GkhImport.Form
{
	/// <summary>
	/// FillDataBase reads ImportFormStructure.ParcelList and the cache files written by
	/// FillStructure, so FillStructure must have completed first; a missing cache file stops the
	/// import with an exception.
	/// </summary>
	internal class Form_rosreestr : ImportBase
	{
		/// <summary>
		/// Crawl state for one import: setting is read when FillStructure starts, and ParcelList
		/// ends up holding full cadastral numbers of the form okrug:rayon:kvartal:parcel, which
		/// FillDataBase splits back into four parts.
		/// </summary>
		private class ImportFormStructure : IImportStructure, IDisposable
		{
			/// <summary>
			/// The highest leading digit used when a district reply hits the server's transfer
			/// limit. Each sub-query covers the block ids that start with one digit from 0 to 9.
			/// </summary>
			private const int KVARTAL_QUERY_PARTS = 9;

			/// <summary>
			/// Back reference used for importSetting and for CheckCancel, which the parcel image
			/// loop and every Join callback call so a cancel stops the crawl.
			/// </summary>
			private Form_rosreestr importForm;
			private Setting_rosreestr setting;

			public List<string> ParcelList { get; set; }


			/// <summary>
			/// Each entry is appended after "show" in the layers parameter of one export request;
			/// entry i is cached as rosreestr_plan{i+1}, and FillDataBase reads exactly three of
			/// these files.
			/// </summary>
			private string[] imageLayers = new string[] { "%3A0%2C1", "%3A0", "%3A1" };

			public ImportFormStructure(Form_rosreestr importForm) : base()
			{
				this.importForm = importForm;
			}

			/// <summary>
			/// Each step's result is one level deeper than its variable name suggests: okrug_list
			/// holds district numbers, rayon_list block numbers and kvartal_list full parcel
			/// numbers. parseParcelList only fills the cache, so ParcelList is set to the parcel
			/// number list.
			/// </summary>
			public void FillStructure(string address)
			{
				setting = importForm.importSetting as Setting_rosreestr;
				// For example CadastrOkrug 5 becomes "05", the first part of every cadastral
				// number built later.
				var cadastr_okrug = setting.CadastrOkrug.ToString("00");


				var okrug_list = parseOkrug(cadastr_okrug);
				var rayon_list = parseRayonList(okrug_list);
				var kvartal_list = parseKvartalList(rayon_list);
				parseParcelList(kvartal_list);
				ParcelList = kvartal_list;
			}

			/// <summary>
			/// Returns district numbers such as "05:03"; a non-zero CadastrRayon skips the network
			/// and limits the crawl to that one district.
			/// </summary>
			private List<string> parseOkrug(string okrug_item)
			{
				var rayon_list = new List<string>();

				if (setting.CadastrRayon != 0)
				{
					var rayon_item = setting.CadastrRayon.ToString("00");
					rayon_list.Add(okrug_item + ":" + rayon_item);
					return rayon_list;
				}

				Logs.WriteLogInfo("Округ \"{0}\": получение районов...", okrug_item);
				var request = "http://maps.rosreestr.ru/arcgis/rest/services/Cadastre/CadastreSelected/MapServer/3/query?f=json&where=CAD_NUM%20like%20%27" + okrug_item + "%3A%25%27&returnGeometry=false&outFields=CAD_NUM";
				var cache_name = string.Format("rosreestr_1_{0}.json", okrug_item);
				// Request.Text is given the cache name and the UpdateCache flag, and the same
				// cache name pattern is used on later runs for the same area.
				var text = Request.Text(request, cache_name, null, setting.UpdateCache);
				var reader = new JSONReader(text);
				// Only CAD_NUM was asked for in outFields, so the first attribute of each feature
				// is the district number.
				foreach (JsonNode f in reader["features"])
					rayon_list.Add(f["attributes"][0].Value);
				reader.Dispose();
				return rayon_list;
			}

			/// <summary>
			/// Returns block numbers for all given districts; the per-district requests run in
			/// parallel and add into kvartal_list in whatever order they finish.
			/// </summary>
			private List<string> parseRayonList(List<string> rayon_list)
			{
				var kvartal_list = new List<string>();

				if (setting.CadastrKvartal != 0)
				{
					// A fixed block uses only the first district: district "05:03" and
					// CadastrKvartal 123 give the single entry "05:03:0000123".
					var kvartal_item = setting.CadastrKvartal.ToString("0000000");
					kvartal_list.Add(rayon_list[0] + ":" + kvartal_item);
					return kvartal_list;
				}

				int counter = 0;
				// A count below one is raised to one, and Math.Min keeps the thread count no
				// larger than the number of districts, so 2 districts with 8 threads set use 2.
				if (setting.ThreadsCount < 1) setting.ThreadsCount = 1;
				var threadsCount = Math.Min(rayon_list.Count, setting.ThreadsCount);
				var threads = new ThreadQueue(threadsCount, rayon_list.Count);
				threads.Start((index_rayon) =>
				{
					var parse_rayon_item = rayon_list[index_rayon];
					var parse_rayon_items = parse_rayon_item.Split(':');
					string parse_okrug = parse_rayon_items[0];
					string parse_rayon = parse_rayon_items[1];

					// The lock keeps the shared counter increment and the log line together, so
					// each progress number is printed once.
					lock (threads)
					{
						Logs.WriteLogInfo("({0}/{1}) Район \"{2}\": получение кварталов...", ++counter, rayon_list.Count, parse_rayon);
					}

					var request = "http://maps.rosreestr.ru/arcgis/rest/services/Cadastre/CadastreSelected/MapServer/2/query?f=json&where=CAD_NUM%20like%20%27" + parse_okrug + "%3A" + parse_rayon + "%3A%25%27&returnGeometry=false&outFields=CAD_NUM";
					var cache_name = string.Format("rosreestr_2_{0}.{1}.json", parse_okrug, parse_rayon);
					var text = Request.Text(request, cache_name, null, setting.UpdateCache);
					var reader = new JSONReader(text);
					// A reply without features adds no blocks for this district.
					if (reader["features"] == null) { reader.Dispose(); return; }
					// Without the exceededTransferLimit flag the single reply is complete. With
					// the flag, the district is fetched again in ten parts, each with its own
					// cache file.
					if (reader["exceededTransferLimit"] == null)
					{
						lock (kvartal_list)
						{
							foreach (JsonNode f in reader["features"])
							{
								kvartal_list.Add(f["attributes"][0].Value);
							}
						}
						reader.Dispose();
					}
					else
					{
						// The loop bound is inclusive, so this makes ten requests, for prefixes 0
						// through 9 of KVARTAL_ID under okrug:rayon.
						for (int i = 0; i <= KVARTAL_QUERY_PARTS; i++)
						{
							// Запрос необходимо разбить, так как сервер ограничивает количество получаемых данных.
							request = "http://maps.rosreestr.ru/arcgis/rest/services/Cadastre/CadastreSelected/MapServer/2/query?f=json&where=KVARTAL_ID%20like%20%27" + parse_okrug + "%3A" + parse_rayon + "%3A" + i + "%25%27&returnGeometry=false&outFields=CAD_NUM";
							cache_name = string.Format("rosreestr_2_{0}.{1}_{2}.json", parse_okrug, parse_rayon, i);
							text = Request.Text(request, cache_name, null, setting.UpdateCache);
							if (setting.oneThreadMode)
								Logs.WriteLogInfo(string.Format(" ({0}/{1}) Загрузка района...", i + 1, KVARTAL_QUERY_PARTS + 1));
							// On the first pass this disposes the reader of the full-district
							// reply; later passes dispose the reader of the previous part.
							reader.Dispose();
							reader = new JSONReader(text);
							lock (kvartal_list)
							{
								foreach (JsonNode f in reader["features"])
								{
									kvartal_list.Add(f["attributes"][0].Value);
								}
							}
							reader.Dispose();
						}
					}
				});
				// Join is handed a callback that checks for cancel and then sleeps 500 ms; the
				// method returns the merged list after Join.
				threads.Join(() =>
				{
					importForm.CheckCancel();
					Thread.Sleep(500);
				});
				return kvartal_list;
			}

			/// <summary>
			/// Returns parcel numbers for all given blocks using the same ThreadQueue pattern as
			/// parseRayonList; each block's numbers come from layer 1 features whose CAD_NUM starts
			/// with okrug:rayon:kvartal:.
			/// </summary>
			private List<string> parseKvartalList(List<string> kvartal_list)
			{
				var parcel_list = new List<string>();

				int counter = 0;
				if (setting.ThreadsCount < 1) setting.ThreadsCount = 1;
				var threadsCount = Math.Min(kvartal_list.Count, setting.ThreadsCount);
				var threads = new ThreadQueue(threadsCount, kvartal_list.Count);
				threads.Start((index_kvartal) =>
				{
					var parse_kvartal_item = kvartal_list[index_kvartal];
					var parse_kvartal_items = parse_kvartal_item.Split(':');
					string parse_okrug = parse_kvartal_items[0];
					string parse_rayon = parse_kvartal_items[1];
					string parse_kvartal = parse_kvartal_items[2];

					lock (threads)
					{
						Logs.WriteLogInfo("({0}/{1}) Квартал \"{2}:{3}\": получение участков...",
							++counter, kvartal_list.Count, parse_rayon, parse_kvartal);
					}

					// Only CAD_NUM is requested and geometry is off, so each feature carries just
					// the full parcel number.
					var request = "http://maps.rosreestr.ru/arcgis/rest/services/Cadastre/CadastreSelected/MapServer/1/query?where=CAD_NUM+like+%27" + parse_okrug + "%3A"
						+ parse_rayon + "%3A" + parse_kvartal + "%3A%25%27&outFields=CAD_NUM&returnGeometry=false&f=json";
					var cache_name = string.Format("rosreestr_3_{0}.{1}.{2}.json", parse_okrug, parse_rayon, parse_kvartal);
					var text = Request.Text(request, cache_name, null, setting.UpdateCache);
					var reader = new JSONReader(text);
					if (reader["features"] == null)
					{
						reader.Dispose();
						return;
					}
					else if (reader["features"].Childs.Count == 1000)
						throw new Exception("Сделать инкремент для извлечения участков");
					lock (parcel_list)
					{
						foreach (JsonNode f in reader["features"])
						{
							parcel_list.Add(f["attributes"][0].Value);
						}
					}
					reader.Dispose();
				});
				threads.Join(() =>
				{
					importForm.CheckCancel();
					Thread.Sleep(500);
				});
				return parcel_list;
			}

			/// <summary>
			/// Produces no list: for each parcel it caches the find reply, the identify reply and
			/// the plan images under the names FillDataBase later reads.
			/// </summary>
			private void parseParcelList(List<string> parcel_list)
			{
				int counter = 0;
				if (setting.ThreadsCount < 1) setting.ThreadsCount = 1;
				var threadsCount = Math.Min(parcel_list.Count, setting.ThreadsCount);
				var threads = new ThreadQueue(threadsCount, parcel_list.Count);
				threads.Start((index_parcel) =>
				{
					var parse_parcel_item = parcel_list[index_parcel];
					var parse_parcel_items = parse_parcel_item.Split(':');
					string parse_okrug = parse_parcel_items[0];
					string parse_rayon = parse_parcel_items[1];
					string parse_kvartal = parse_parcel_items[2];
					string parse_parcel = parse_parcel_items[3];

					lock (threads)
					{
						Logs.WriteLogInfo("({0}/{1}) Участок \"{2}\": получение информации...",
							++counter, parcel_list.Count, parse_parcel_item);
					}

					// The find reply gives the attribute block whose centre (XC, YC) and extent
					// (XMIN to YMAX) drive the next two kinds of request.
					var request = "http://maps.rosreestr.ru/arcgis/rest/services/Cadastre/CadastreSelected/MapServer/exts/GKNServiceExtension/online/parcel/find?cadNum=" + parse_okrug + "%3A"
						+ parse_rayon + "%3A" + parse_kvartal + "%3A" + parse_parcel + "&onlyAttributes=false&returnGeometry=true&onlyIds=false&f=json";
					var cache_name = string.Format("rosreestr_4_{0}.{1}.{2}.{3}.json", parse_okrug, parse_rayon, parse_kvartal, parse_parcel);
					var text = Request.Text(request, cache_name, null, setting.UpdateCache);
					var reader = new JSONReader(text);

					// A parcel without features gets neither an identify reply nor images;
					// FillDataBase skips such a parcel before it looks for those files.
					if (reader["features"] == null) return;
					var attributes = reader["features"][0]["attributes"];
					// Decimal commas are turned into dots because these values are placed straight
					// into the request URLs.
					var xc = attributes["XC"].Value.Replace(',', '.');
					var yc = attributes["YC"].Value.Replace(',', '.');
					var xmin = attributes["XMIN"].Value.Replace(',', '.');
					var xmax = attributes["XMAX"].Value.Replace(',', '.');
					var ymin = attributes["YMIN"].Value.Replace(',', '.');
					var ymax = attributes["YMAX"].Value.Replace(',', '.');

					// The identify request queries the point at the parcel centre inside the
					// parcel extent; FillDataBase reads its results[0].attributes for the status,
					// category and identifier fields.
					request = "http://maps.rosreestr.ru/arcgis/rest/services/Cadastre/CadastreSelected/MapServer/identify"
						+ "?geometry=%7B%22x%22%3A" + xc + "%2C%22y%22%3A" + yc + "%7D"
						+ "&geometryType=esriGeometryPoint&tolerance=0"
						+ "&mapExtent=%7B%22xmin%22%3A" + xmin + "%2C%22ymin%22%3A" + ymin + "%2C%22xmax%22%3A" + xmax + "%2C%22ymax%22%3A" + ymax + "%7D"
						+ "&imageDisplay=1080%2C333%2C96&returnGeometry=false&f=json";
					cache_name = string.Format("rosreestr_5_{0}.{1}.{2}.{3}.json", parse_okrug, parse_rayon, parse_kvartal, parse_parcel);
					text = Request.Text(request, cache_name, null, setting.UpdateCache);

					var n_xmin = Convert.ToDouble(xmin.Replace('.', ','));
					var n_xmax = Convert.ToDouble(xmax.Replace('.', ','));
					var n_ymin = Convert.ToDouble(ymin.Replace('.', ','));
					var n_ymax = Convert.ToDouble(ymax.Replace('.', ','));
					// Widens the box so the exported image shows a margin around the parcel.
					convertForImage(ref n_xmin, ref n_xmax, ref n_ymin, ref n_ymax);
					xmin = n_xmin.ToString().Replace(',', '.');
					xmax = n_xmax.ToString().Replace(',', '.');
					ymin = n_ymin.ToString().Replace(',', '.');
					ymax = n_ymax.ToString().Replace(',', '.');

					// Если участок многоконтурный, то возникает ошибку при загрузки (400 вместо 200). Исправляем:
					string cad_num = attributes["CAD_NUM"].Value;
					cad_num = cad_num.Replace(":", "%3A");

					// One export per layer variant, filtered through layerDefs to this parcel's
					// CAD_NUM, at 560 by 560 pixels over the widened box.
					for (int i = 0; i < imageLayers.Length; i++)
					{
						importForm.CheckCancel();
						request = "http://maps.rosreestr.ru/arcgis/rest/services/Cadastre/CadastreOriginal/MapServer/export"
							+ "?dpi=96&transparent=true&format=png8"
							+ "&layers=show" + imageLayers[i]
							+ "&bbox=" + xmin + "%2C" + ymin + "%2C" + xmax + "%2C" + ymax
							+ "&size=560%2C560&layerDefs=%7B%220%22%3A%22CAD_NUM%20%3D%20%27" + cad_num
							+ "%27%22%2C%221%22%3A%22CAD_NUM%20%3D%20%27" + cad_num + "%27%22%7D&f=image";
						cache_name = string.Format("rosreestr_plan{0}_{1}.{2}.{3}.{4}.png", i + 1, parse_okrug, parse_rayon, parse_kvartal, parse_parcel);

						// An image already in the cache is not downloaded again, whatever
						// UpdateCache is set to.
						if (Cache.Exists(cache_name)) continue;

						var ci = Request.Content(request, null, null, true, setting.UpdateCache);
						ci.Name = cache_name;
						if (ci.Length == 446) // Пустое изображение.
							ci.Data = null;
						Cache.WriteContent(cache_name, ci);
					}
					reader.Dispose();}
					);
				// Waits for all parcel workers while polling for cancel every 500 ms.
				threads.Join(() =>
				{
					importForm.CheckCancel();
					Thread.Sleep(500);
				});

			}

			/// <summary>
			/// Moves each side outward by a tenth of the box size: xmin 100 and xmax 200 give a
			/// step of 10, so the x range becomes 90 to 210; y is handled the same way.
			/// </summary>
			public static void convertForImage(ref double xmin, ref double xmax, ref double ymin, ref double ymax)
			{
				// Отступ 10%
				var xsize10 = (xmax - xmin) / 10.0;
				var ysize10 = (ymax - ymin) / 10.0;
				xmin = xmin - xsize10;
				xmax = xmax + xsize10;
				ymin = ymin - ysize10;
				ymax = ymax + ysize10;
			}

			/// <summary>
			/// Only empties ParcelList; if FillStructure never ran, ParcelList is null and this
			/// call throws.
			/// </summary>
			public void Dispose()
			{
				ParcelList.Clear();
			}
		}

		/// <summary>
		/// The structure keeps this form as its back reference and reads the setting from it only
		/// when FillStructure runs.
		/// </summary>
		public Form_rosreestr() : base()
		{
			importFormStructure = new ImportFormStructure(this);
		}

		/// <summary>
		/// This turns a millisecond count into a date. 1969 years are added to 1 Jan of year 1,
		/// then the milliseconds are added, so 0 gives 1 Jan 1970. An empty or blank value gives
		/// null.
		/// </summary>
		private object toDate(string json_value)
		{
			json_value = json_value.Trim();
			if (json_value == "") return null;
			var unixTime = (Int64)DBData.Convert(json_value, typeof(Int64));
			var start_date = new DateTime(1, 1, 1);
			start_date = start_date.AddYears(1969);
			start_date = start_date.AddMilliseconds(unixTime);
			return start_date;
		}

		/// <summary>
		/// Starts every import from a fresh copy of the empty template database and returns a DBSet
		/// that owns the opened SQLite connection through its provider.
		/// </summary>
		private DBSet prepareDBSet()
		{
			string copyFrom = @"data\rosreestr_clear.sqlite3";
			// Rooted, so that File.Delete, File.Copy and SQLite (each through Path.GetFullPath) take one file: under
			// MONO_IOMAP that maps a rooted name (Fb/Db/rosreestr.sqlite3) but not a relative one.
			string copyTo = Path.GetFullPath(@"Fb\Db\rosreestr.sqlite3");

			// File.Delete does nothing when the file is absent, and File.Copy without overwrite
			// would throw if the target existed, so the delete must come first.
			File.Delete(copyTo);
			File.Copy(copyFrom, copyTo);
			SQLiteConnection connClient = g.CreateSQLiteConnection(copyTo);
			connClient.Open();

			DBSetDataHandler dataHandler = new DBSetDataHandler();
			// These delegates decide how DBSet compares, converts and tests values for equality;
			// comparison and conversion go through DBData.
			dataHandler.DataCompare = (object a, object b) => DBData.Compare(a, b);
			dataHandler.DataConvert = (object a, Type b) => DBData.Convert(a, b);
			dataHandler.DataEquals = (object a, object b) => object.Equals(a, b);
			
			var provider = new SQLiteProvider(connClient);

			var dbset = new DBSet(provider, dataHandler);
			return dbset;
		}

		/// <summary>
		/// Reads only the cache written by FillStructure and writes one parcel row per ParcelList
		/// entry that has features, plus lookup and picture rows.
		/// </summary>
		public override void FillDataBase(string dbPath, string dbClientLibPath = null, string dbCachePath = null)
		{
			SaveDataSet = false;
			var dbset = prepareDBSet();

			var imp = (ImportFormStructure)importFormStructure;
			DBData.CancelLogs = true;

			// Column 0 of the first sheet maps a usage code to the name in column 1; a duplicate
			// code in the sheet makes Add throw.
			var utilNamesDict = new Dictionary<string,string>();
			var utilNamesReader = new XLSReader(@"data\rosreestr_util.xlsx");
			utilNamesReader.SheetIndex = 0;
			for (int i = 0; i < utilNamesReader.RowsCount; i++)
				utilNamesDict.Add(utilNamesReader[0, i].ToString(), utilNamesReader[1, i].ToString());
			utilNamesReader.Dispose();

			// currentCounter is compared before it is incremented, so the first save happens on
			// the 301st parcel and every 301 parcels after a reset; counter is the 1-based number
			// of the parcel just handled.
			int saveCounter = 300;
			int currentCounter = 0;
			int counter = 1;
			foreach (string parse_parcel_item in imp.ParcelList)
			{
				CheckCancel();
				var parse_parcel_items = parse_parcel_item.Split(':');
				string parse_okrug = parse_parcel_items[0];
				string parse_rayon = parse_parcel_items[1];
				string parse_kvartal = parse_parcel_items[2];
				string parse_parcel = parse_parcel_items[3];

				var pImages = new List<ContentInfo>();

				var cache_name = string.Format("rosreestr_4_{0}.{1}.{2}.{3}.json", parse_okrug, parse_rayon, parse_kvartal, parse_parcel);
				var text = Cache.ReadText(cache_name);
				// A missing find reply means the cache does not match ParcelList, and the import
				// stops instead of writing a partial parcel.
				if (text == null) throw new Exception(cache_name + ": не найден в кэше");

				var reader = new JSONReader(text);
				// A parcel without features is skipped here, before the identify reply that
				// parseParcelList never fetched for it would be looked up.
				if (reader["features"] == null) continue;
				var attributes = reader["features"][0]["attributes"];

				cache_name = string.Format("rosreestr_5_{0}.{1}.{2}.{3}.json", parse_okrug, parse_rayon, parse_kvartal, parse_parcel);
				text = Cache.ReadText(cache_name);
				if (text == null) throw new Exception(cache_name + ": не найден в кэше");

				// Only the first identify result is used; its attributes are looked up by their
				// Russian field names below.
				var rosreestr5JsonReader = (new JSONReader(text))["results"][0]["attributes"];
				
				
				// The bound of three matches the three entries of imageLayers and the plan1 to
				// plan3 cache names.
				for (int i = 0; i < 3; i++)
				{
					cache_name = string.Format("rosreestr_plan{0}_{1}.{2}.{3}.{4}.png", i + 1, parse_okrug, parse_rayon, parse_kvartal, parse_parcel);

					ContentInfo imgContent = Cache.ReadContent(cache_name, true);

					// Missing or zero-length images are left out, so a parcel can get from zero to
					// three pictures.
					if(imgContent!=null && imgContent.Length > 0) pImages.Add(imgContent);
				}

				var parcel = dbset.NewRow("parcel", true);
				parcel["parcel_cadnum", DBRowFieldMode.Update] = attributes["CAD_NUM"].Value;
				parcel["parcel_cadnum_short", DBRowFieldMode.Update] = attributes["OBJECT_ID"].Value;
				parcel["parcel_cadcost", DBRowFieldMode.Update] = attributes["CAD_COST"].Value;
				parcel["parcel_areavalue", DBRowFieldMode.Update] = attributes["AREA_VALUE"].Value;
				// Both dates go through toDate, so a blank value is stored as null.
				parcel["parcel_datecreate", DBRowFieldMode.Update] = toDate(attributes["DATE_CREATE"].Value);
				parcel["parcel_dateremove", DBRowFieldMode.Update] = toDate(attributes["DATE_REMOVE"].Value);
				parcel["parcel_yearbuilt", DBRowFieldMode.Update] = attributes["YEAR_BUILT"].Value;
				if (rosreestr5JsonReader["Идентификатор ПКК"] != null) parcel["parcel_ppk", DBRowFieldMode.Update] = rosreestr5JsonReader["Идентификатор ПКК"].Value;
				parcel["parcel_address_address", DBRowFieldMode.Update] = attributes["OBJECT_ADDRESS"].Value;
				parcel["parcel_address_place_prefix", DBRowFieldMode.Update] = attributes["PLACE_TYPE"].Value;
				parcel["parcel_address_place", DBRowFieldMode.Update] = attributes["OBJECT_PLACE"].Value;
				parcel["parcel_address_street_prefix", DBRowFieldMode.Update] = attributes["STREET_TYPE"].Value;
				parcel["parcel_address_street", DBRowFieldMode.Update] = attributes["OBJECT_STREET"].Value;
				parcel["parcel_address_house", DBRowFieldMode.Update] = attributes["OBJECT_HOUSE"].Value;
				parcel["parcel_address_apartment", DBRowFieldMode.Update] = attributes["OBJECT_APARTMENT"].Value;
				parcel["parcel_coord_xmin", DBRowFieldMode.Update] = attributes["XMIN"].Value;
				parcel["parcel_coord_xmax", DBRowFieldMode.Update] = attributes["XMAX"].Value;
				parcel["parcel_coord_ymin", DBRowFieldMode.Update] = attributes["YMIN"].Value;
				parcel["parcel_coord_ymax", DBRowFieldMode.Update] = attributes["YMAX"].Value;
				parcel["parcel_coord_xc", DBRowFieldMode.Update] = attributes["XC"].Value;
				parcel["parcel_coord_yc", DBRowFieldMode.Update] = attributes["YC"].Value;

				if (rosreestr5JsonReader["Статус земельного участка (код)"] != null)
				{
					string name = rosreestr5JsonReader["Статус земельного участка (код)"].Value.Trim();
					if (!DBData.IsEmpty(name))
					{
						// Lookup rows are found by name or created, and the parcel stores the
						// row's ID, so repeated names share one status row; category, utilclass
						// and utilbydoc follow the same pattern.
						var row = dbset.GetRowOrNew("status", new object[] { "status_name", name });
						row["status_name", DBRowFieldMode.Update] = name;
						parcel["status_ID", DBRowFieldMode.Update] = row["status_ID", DBRowFieldMode.Update];
					}
				}

				if (rosreestr5JsonReader["Категория земель (код)"] != null)
				{
					string name = rosreestr5JsonReader["Категория земель (код)"].Value.Trim();
					if (!DBData.IsEmpty(name))
					{
						var row = dbset.GetRowOrNew("category", new object[] { "category_name", name });
						row["category_name", DBRowFieldMode.Update] = name;
						parcel["category_ID", DBRowFieldMode.Update] = row["category_ID", DBRowFieldMode.Update];
					}
				}

				if (attributes["UTIL_CODE"] != null)
				{
					string utilcode = attributes["UTIL_CODE"].Value.Trim();
					if (!DBData.IsEmpty(utilcode))
					{
						var row = dbset.GetRowOrNew("utilclass", new object[] { "utilclass_code", utilcode });
						row["utilclass_code", DBRowFieldMode.Update] = utilcode;
						// A code missing from the sheet makes this dictionary lookup throw
						// KeyNotFoundException and stops the import.
						row["utilclass_name", DBRowFieldMode.Update] = utilNamesDict[utilcode];
						parcel["utilclass_ID", DBRowFieldMode.Update] = row["utilclass_ID", DBRowFieldMode.Update];
					}
				}

				if (attributes["UTIL_BY_DOC"] != null)
				{
					object value = attributes["UTIL_BY_DOC"].Value;
					if (!DBData.IsEmpty(value))
					{
						var row = dbset.GetRowOrNew("utilbydoc", new object[] { "utilbydoc_name", value });
						row["utilbydoc_name", DBRowFieldMode.Update] = value;
						parcel["utilbydoc_ID", DBRowFieldMode.Update] = row["utilbydoc_ID", DBRowFieldMode.Update];
					}
				}

				foreach (var cInfo in pImages)
				{
					// Images whose data is empty create no picture row.
					if (cInfo.Data.Length == 0) continue;
					var parcel_ID = parcel["parcel_ID", DBRowFieldMode.Update];
					var picture = dbset.NewRow("picture", true);
					picture["picture_name", DBRowFieldMode.Update] = cInfo.Name;
					picture["picture_data", DBRowFieldMode.Update] = cInfo.Data;
					picture["parcel_ID", DBRowFieldMode.Update] = parcel_ID;
				}

				// Saving and clearing the DBSet after each batch keeps the number of rows held in
				// memory bounded.
				if (currentCounter++ == saveCounter)
				{
					dbset.Save();
					dbset.Clear(true);
					currentCounter = 0;
					Logs.WriteLogInfo("Сохранение... (" + counter + "/" + imp.ParcelList.Count + ")");
				}
				++counter;
				attributes.Dispose();
				rosreestr5JsonReader.Dispose();
				pImages.Clear();
			} // foreach (string parse_parcel_item in imp.ParcelList)

			// The final Save writes the parcels after the last full batch, then the connection and
			// provider are disposed.
			dbset.Save();
			dbset.Provider.DBConnection.Dispose();
			dbset.Provider.Dispose();
			dbset.Dispose();

			utilNamesDict.Clear();
		} // public override void FillDataBase(string dbPath, string dbClientLibPath = null, string dbCachePath = null)
	}
}

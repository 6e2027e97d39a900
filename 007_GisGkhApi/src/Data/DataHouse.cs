/*
 * Moves one apartment building's data between the local database and the remote house-management
 * service, in both directions. FillFromDB reads the HOME, MKD, ENTRANCEMKD, PREMISES and
 * MKDSPECIFIED rows into the properties, the Entrances and Premises lists and the OGFData array of
 * coded attributes. FillFromApi fills the same state from the service's house export, and SaveToDB
 * writes it back to those tables. CreateOrUpdate asks the service for the house, then either
 * builds a creation request or takes the exported data, lays local values over it and sends an
 * update. The request uses the UO or the RSO form, chosen by HouseImportType. Client settings
 * decide whether entrances and premises go into any request, and those lists must be filled before
 * Create or Update runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GisGkhApi.Enums;
using GisGkhApi.HouseManagementService;

namespace GisGkhApi.Data
{
	/// <summary>
	/// Данные по дому
	/// </summary>
	public class DataHouse : DataBase
	{
		/// <summary>
		/// Local value for the address. While it is null, HomeAddress falls back to the base value,
		/// so assigning null brings the base reading back.
		/// </summary>
		private string homeAdress;
		/// <summary>
		/// Local value for the FIAS code, with the same null fallback. GetApiData reads
		/// base.HomeFIAS directly, so a value stored here does not change which house the service
		/// is asked for.
		/// </summary>
		private string homeFIAS;

		/// <summary>
		/// True when the client settings ask for entrances. The setting is read on every access, so
		/// a change between calls takes effect at once. Create and update requests carry entrance
		/// arrays only when this is true. In the creation paths, residential premises are also sent
		/// only when this is true.
		/// </summary>
		private bool IsEntrancesNeeded
		{
			get { return DataHelper.Client.Setting.ExportPod; }
		}

		/// <summary>
		/// True when the client settings ask for premises. It gates every premise array in the
		/// create and update requests. Non-residential premises need only this flag. In creation,
		/// residential premises also need IsEntrancesNeeded.
		/// </summary>
		private bool IsPremisesNeeded
		{
			get { return DataHelper.Client.Setting.ExportRooms; }
		}

		/// <summary>
		/// Hands the database row to the base. FillFromDB later throws unless RowData is non-null.
		/// </summary>
		public DataHouse(ProfileDataHelper dataHelper, object rowData) : base(dataHelper, rowData)
		{
		}

		/// <summary>
		/// Forwards the FIAS code, the optional export data and the flag to the base constructor
		/// unchanged. apiData defaults to null and immediatelyExport defaults to true.
		/// </summary>
		public DataHouse(ProfileDataHelper dataHelper, string homeFIAS, object apiData = null, bool immediatelyExport = true)
			: base(dataHelper, homeFIAS, apiData, immediatelyExport)
		{
		}

		/// <summary>
		/// Passes true to the base constructor that takes the helper and a flag. What the flag
		/// controls is decided there.
		/// </summary>
		public DataHouse(ProfileDataHelper dataHelper) : base(dataHelper, true)
		{
		}

		/// <summary>
		/// Список подъездов для дома
		/// </summary>
		public List<DataEntrance> Entrances { get; set; }

		/// <summary>
		/// Список помещений в доме
		/// </summary>
		public List<DataPremise> Premises { get; set; }

		/// <summary>
		/// Код Классификатора муниципальных образований и территорий
		/// </summary>
		public string OKTMO { get; set; }

		/// <summary>
		/// Фронтенная строка для вывода адреса дома при импорте (выбор адреса для выгрузки)
		/// </summary>
		public string HomeAddress
		{
			// Returns the value set on this class first, and the base value only when none was
			// set. This property hides the base member rather than overriding it, so code holding
			// a DataBase reference reads the base value.
			get { return homeAdress ?? base.HomeAddress; }
			set { homeAdress = value; }
		}

		/// <summary>
		/// Код ФИАС дома
		/// </summary>
		public string HomeFIAS
		{
			// Same fallback as HomeAddress. FillFromApi() stores the exported GUID here, and
			// requests and SaveToDB use that value, while GetApiData keeps reading base.HomeFIAS.
			get { return homeFIAS ?? base.HomeFIAS; }
			set { homeFIAS = value; }
		}

		/// <summary>
		/// Кадастровый номер дома
		/// </summary>
		public string CadastralNumber { get; set; }

		/// <summary>
		/// Общая площадь помещения
		/// </summary>
		public Decimal TotalSquare { get; set; }

		/// <summary>
		/// Год ввода в эксплуатацию
		/// </summary>
		public int UsedYear { get; set; }

		/// <summary>
		/// Количество этажей
		/// </summary>
		public int? FloorCount { get; set; }

		/// <summary>
		/// Объект культурного наследия
		/// </summary>
		public bool IsCulturalHeritage { get; set; }

		/// <summary>
		/// Количество этажей (подземных)
		/// </summary>
		public int UndergroundFloorCount { get; set; }

		/// <summary>
		/// Минимальное количество этажей
		/// </summary>
		public int? MinFloorCount { get; set; }

		/// <summary>
		/// Состояние здания
		/// </summary>
		public string State { get; set; }

		/// <summary>
		/// Картификат ОГФ
		/// </summary>
		public OGFData[] OGFData { get; set; }

		/// <summary>
		/// Выбранный пользователем тип импорта
		/// </summary>
		public HouseImportType? HouseImportType { get; set; }

		/// <summary>
		/// Коллекция, с помощью которой можно определить пары атрибут-значение ОГФ
		/// например в попавшемся атрибуте 11019 (дата постройки), хранится дата (приходится приводить к шотут дата
		/// </summary>
		private readonly Dictionary<string, ItemChoiceType5> hardCodeList = new Dictionary<string, ItemChoiceType5>
		{
			{"20818", ItemChoiceType5.StringValue},
			{"19229", ItemChoiceType5.FloatValue},
			{"12502", ItemChoiceType5.IntegerValue},
			{"11532", ItemChoiceType5.IntegerValue},
			{"10031", ItemChoiceType5.IntegerValue},
			{"11920", ItemChoiceType5.IntegerValue},
			{"17023", ItemChoiceType5.BooleanValue},
			{"20815", ItemChoiceType5.DateTimeValue},
			{"20816", ItemChoiceType5.StringValue},
			{"20817", ItemChoiceType5.DateTimeValue},
			{"11052", ItemChoiceType5.NsiCode},
			{"11053", ItemChoiceType5.DateTimeValue},
			{"20169", ItemChoiceType5.BooleanValue},
			{"20062", ItemChoiceType5.BooleanValue},
			{"20025", ItemChoiceType5.NsiCode},
			{"13026", ItemChoiceType5.DateTimeValue},
			{"14526", ItemChoiceType5.StringValue},
			{"11527", ItemChoiceType5.IntegerValue},
			{"20063", ItemChoiceType5.NsiCode},
			{"13027", ItemChoiceType5.IntegerValue},
			{"11528", ItemChoiceType5.StringValue},
			{"20064", ItemChoiceType5.BooleanValue},
			{"11019", ItemChoiceType5.DateTimeValue},
			{"20065", ItemChoiceType5.DateTimeValue},
			{"20145", ItemChoiceType5.FloatValue},
			{"14532", ItemChoiceType5.FloatValue},
			{"19924", ItemChoiceType5.FloatValue},
			{"14023", ItemChoiceType5.StringValue},
			{"14099", ItemChoiceType5.FloatValue},
			{"20149", ItemChoiceType5.NsiCode},
			{"20901", ItemChoiceType5.NsiCode},
			{"20902", ItemChoiceType5.NsiCode},
			{"20146", ItemChoiceType5.NsiCode},
			{"20819", ItemChoiceType5.BooleanValue},
			{"20055", ItemChoiceType5.NsiCode},
			{"13028", ItemChoiceType5.NsiCode},
			{"20052", ItemChoiceType5.NsiCode},
			{"20147", ItemChoiceType5.NsiCode}
		};

		/// <summary>
		/// Attribute codes dropped both when OGFData is built from MKDSPECIFIED rows and when
		/// SaveToDB writes OGF rows. All six are typed NsiCode in hardCodeList, so FillOGFData
		/// skips them before any directory lookup.
		/// </summary>
		private static readonly string[] nonExistingCodes = new[] {"20146", "20902", "20901", "20063", "20147", "20149"};

		/// <summary>
		/// Подгрузить поля внешних ссылок из базы, которые не были доступны в момент загрузки из коллекции
		/// </summary>
		public override void FillFromDB()
		{
			// Throws when there is no source row, before any property is touched, so a failed call
			// leaves the earlier values in place.
			if (RowData == null) throw new Exception("RowData не может быть null");
			// HOME columns are read through GetDBValue, and MKD columns by qualified name through
			// Get. A non-null address or FIAS code read here goes into the local value, so the
			// base fallback stops applying.
			HomeAddress = GetDBValue<string>("HOME_ADDRESS");
			HomeFIAS = GetDBValue<string>("HOME_FIAS");
			OKTMO = GetDBValue<string>("HOME_OKTMO");
			CadastralNumber = Get<string>("MKD.MKD_AREANUMKADGIS", false);
			TotalSquare = Get<decimal>("MKD.MKD_SHOME", null, null, 1);
			UsedYear = Get<int>("MKD.MKD_YEARCOMMIS");
			// FloorCount is nullable but is read as a plain int here. MinFloorCount below is read
			// as int? and may stay null, and that later decides whether MinFloorCountSpecified is
			// set in requests.
			FloorCount = Get<int>("MKD.MKD_NUMFLOORMX");
			IsCulturalHeritage = Get<bool>("MKD.MKD_CULTURALHERITAGE");
			UndergroundFloorCount = Get<int>("MKD.MKD_UNDERGROUNDFLOORCOUNT");
			MinFloorCount = Get<int?>("MKD.MKD_NUMFLOORMN");
			// A stored number is cast straight to the enum. A null leaves HouseImportType as it
			// was. If the value is neither UO nor RSO, Create and Update send nothing.
			var importType = Get<int?>("MKD.MKD_IMPORTTYPE");
			if (importType != null) HouseImportType = (HouseImportType) importType.Value;
			// FillEntrances must run before FillPremises, because FillPremises issues one
			// residential query per loaded entrance. FillOGFData depends on neither.
			FillEntrances();
			FillOGFData();
			FillPremises();
		}

		private void FillEntrances()
		{
			// The empty list is replaced by the query result on the next statement. It only
			// remains if GetRows throws, and then Entrances is empty rather than holding the
			// previous list.
			Entrances = new List<DataEntrance>();
			// Takes every ENTRANCEMKD row whose MKD_ID equals this house's id. Each row becomes a
			// DataEntrance given the house id, or -1 when MKD_ID is null.
			var rows = Client.@set.GetRows("ENTRANCEMKD", "MKD_ID", MKD_ID);
			Entrances = rows
				.Select(entranceRow => new DataEntrance(DataHelper, entranceRow, MKD_ID ?? -1))
				.ToList();
		}

		private void FillPremises()
		{
			// Premises is rebuilt from scratch on each call. Residential premises come first,
			// grouped by entrance in Entrances order, followed by all non-residential premises.
			Premises = new List<DataPremise>();
			foreach (var entrance in Entrances)
			{
				// Type 1 rows become residential premises and are fetched per entrance by MKD_ID
				// and ENTRANCEMKD_ID. A residential row whose entrance is not in Entrances is
				// never loaded. A house with three entrances costs three queries here plus one
				// below.
				var premiseRows = Client.@set.GetRows("PREMISES", "MKD_ID", MKD_ID, "ENTRANCEMKD_ID", entrance.Id, "PREMISESTYPE_ID", 1);
				Premises.AddRange(premiseRows
				.Select(premiseRow => new DataResidentalPremise(DataHelper, premiseRow))
				.ToList());
			}

			// Type 2 rows become non-residential premises and are taken for the whole house, with
			// no entrance filter.
			var premises = Client.@set.GetRows("PREMISES", "MKD_ID", MKD_ID, "PREMISESTYPE_ID", 2);
			Premises.AddRange(premises.Select(premiseRow => new DataNonResidentalPremise(DataHelper, premiseRow)).ToList());
		}

		private void FillOGFData()
		{
			// Each MKDSPECIFIED row of the house becomes one OGFData item. Its Code is the row's
			// code, and its Value holds a typed Item whose kind comes from hardCodeList.
			var result = new List<OGFData>();
			var rows = Client.@set.GetRows("MKDSPECIFIED", "MKD_ID", MKD_ID);
			foreach (var row in rows)
			{
				var ogfData = new OGFData();
				ogfData.Value = new OGFDataValue();
				ogfData.Code = ((object) row["MKDSPECIFIED_CODE"]).ToString();
				// Single finds the one dictionary entry with this key and throws
				// InvalidOperationException when the code is not listed, which aborts the whole
				// fill. The matched value names which field of the choice type Item stands for,
				// and the switch below converts the row text to match.
				ogfData.Value.ItemElementName = hardCodeList.Where(p => p.Key == ogfData.Code).Single().Value;
				switch (ogfData.Value.ItemElementName)
				{
					case ItemChoiceType5.BooleanValue:
						// Booleans are stored as text, and only the exact string "Да" reads as
						// true. "Нет", an empty value or any other text gives false. SaveToDB
						// writes back "Да" or "Нет", so the pair round-trips.
						ogfData.Value.Item = ((object) row["MKDSPECIFIED_VALUE"]).ToString() == "Да";
						break;
					case ItemChoiceType5.DateTimeValue:
						// Convert.ToDateTime parses with the current culture. SaveToDB stores
						// dates as dd.MM.yyyy, for example 5 March 2010 as "05.03.2010".
						ogfData.Value.Item = Convert.ToDateTime((object) row["MKDSPECIFIED_VALUE"]);
						break;
					case ItemChoiceType5.FloatValue:
						// Float attributes become System.Single. Text that cannot be parsed throws
						// FormatException and stops the fill.
						ogfData.Value.Item = Convert.ToSingle((object) row["MKDSPECIFIED_VALUE"]);
						break;
					case ItemChoiceType5.IntegerValue:
						// Integer attributes become System.Int32. A value outside the Int32 range
						// throws OverflowException.
						ogfData.Value.Item = Convert.ToInt32((object) row["MKDSPECIFIED_VALUE"]);
						break;
					case ItemChoiceType5.NsiCode:
						// This continue applies to the foreach, not the switch, so these codes are
						// left out of result entirely. All six codes in nonExistingCodes are
						// NsiCode entries, which means each of the five remaining NsiCode entries
						// reaches one case below.
						if (nonExistingCodes.Contains(ogfData.Code)) continue;
						switch (ogfData.Code)
						{
							case "20052":
								// The stored text is looked up in the reference directory given by
								// the number, and only the found entry's Code is kept as Item.
								// Each of the five codes uses its own directory.
								ogfData.Value.Item = Nsi.GetNsi<nsiRef>(252, ((object) row["MKDSPECIFIED_VALUE"]).ToString()).Code;
								break;
							case "13028":
								ogfData.Value.Item = Nsi.GetNsi<nsiRef>(102, ((object) row["MKDSPECIFIED_VALUE"]).ToString()).Code;
								break;
							case "20055":
								ogfData.Value.Item = Nsi.GetNsi<nsiRef>(255, ((object) row["MKDSPECIFIED_VALUE"]).ToString()).Code;
								break;
							case "20025":
								ogfData.Value.Item = Nsi.GetNsi<nsiRef>(273, ((object) row["MKDSPECIFIED_VALUE"]).ToString()).Code;
								break;
							case "11052":
								ogfData.Value.Item = Nsi.GetNsi<nsiRef>(12, ((object) row["MKDSPECIFIED_VALUE"]).ToString()).Code;
								break;
						}
						break;
					case ItemChoiceType5.StringValue:
						// Strings are copied as the row's text with no conversion.
						ogfData.Value.Item = ((object) row["MKDSPECIFIED_VALUE"]).ToString();
						break;
				}
				// Items keep row order. OGFData is replaced as a whole, so a house without
				// MKDSPECIFIED rows ends with an empty array, not null.
				result.Add(ogfData);
			}
			OGFData = result.ToArray();
		}

		#region Методы AppToGis

		/// <summary>
		/// Заполнить информацию о доме из API
		/// </summary>
		/// <param name="apiData">Данные из АПИ дома</param>
		/// <param name="homeFIAS">Код ФИАС дома</param>
		public override void FillFromApi(object apiData, string homeFIAS = null)
		{
			// A non-empty homeFIAS wins: the house is fetched again and apiData is ignored.
			// Otherwise apiData must already be an exportHouseResult, and anything else, including
			// null, throws.
			exportHouseResult houseResult = null;
			if (!string.IsNullOrEmpty(homeFIAS))
			{
				houseResult = GetApiData(homeFIAS);
			}
			else if (apiData != null && apiData is exportHouseResult result)
			{
				houseResult = result;
			}
			else
				throw new Exception("ФИАС дома не может быть null");

			// The error code INT002012 is logged and ends the method quietly, leaving Premises and
			// OGFData as they were. Any other error message becomes an exception through
			// ThrowErrorIfExists.
			var errorMessage = GisGkhApiClient.GetErrorMessage(houseResult);
			if (errorMessage != null)
			{
				if (errorMessage.ErrorCode == "INT002012")
				{
					Client.OnLog(errorMessage.ToString(), true);
					return;
				}
				GisGkhApiClient.ThrowErrorIfExists(houseResult);
			}
			// Both casts use "as", so an export that is not an apartment house yields null. Then
			// nothing is filled and no error is raised.
			var house = (houseResult?.Item as exportHouseResultType)?.Item as exportHouseResultTypeApartmentHouse;
			if (house != null)
			{
				// Premises built here get a null FIAS code and the true flag. Unlike the
				// parameterless FillFromApi, this overload leaves Entrances and the scalar
				// properties untouched.
				var nonResidental = house.NonResidentialPremises?.Select(premise => new DataNonResidentalPremise(DataHelper, null, premise, true))?.ToList();
				var residental = house.ResidentialPremises?.Select(premise => new DataResidentalPremise(DataHelper, null, premise, true))?.ToList();
				// Non-residential premises are added before residential ones. A house with neither
				// ends with an empty list.
				Premises = new List<DataPremise>();
				if (nonResidental != null) Premises.AddRange(nonResidental);
				if (residental != null) Premises.AddRange(residental);
				// OGFData takes the export's array reference, so changes to its elements are
				// shared with the export object.
				OGFData = house.BasicCharacteristicts.OGFData;
			}
		}

		/// <summary>
		/// Создать дом в ГИС ЖКХ с помощью API
		/// </summary>
		/// <remarks>
		/// Осуществляется через API importHousesUO метод importHouseUOData
		/// </remarks>
		public override void CreateOrUpdate()
		{
			// The house is fetched once, and that one result both picks the branch and feeds
			// Update. A reply without an error message counts as existing, and its Item, the house
			// export, goes to Update. Any error leads to Create, after ExistsInTheApi has logged
			// it.
			var apiData = GetApiData();
			if (ExistsInTheApi(apiData)) Update(apiData!=null? apiData.Item : null);
			else Create();
		}

		/// <summary>
		/// Sends a fresh export request on every call. Errors are logged, not thrown.
		/// </summary>
		public bool ExistsInTheApi()
		{
			return ExistsInTheApi(GetApiData());
		}

		private bool ExistsInTheApi(exportHouseResult apiData)
		{
			// Returns true exactly when GetErrorMessage finds no error in the result. An error,
			// when present, goes to the log before false is returned.
			var err = GisGkhApiClient.GetErrorMessage(apiData);
			if (err != null)
			{
				Client.OnLog(err.ToString(), true);
			}
			return err == null;
		}

		/// <summary>
		/// Создать дом в ГИС ЖКХ с помощью API
		/// </summary>
		/// <remarks>
		/// Осуществляется через API importHousesUO метод importHouseUOData только для выбранного адреса
		/// но сначала необходимо сформировать список подъездов
		/// </remarks>
		public override void Create()
		{
			// At most one branch runs. When HouseImportType is null or another value, nothing is
			// sent and no error is raised.
			if (HouseImportType == Enums.HouseImportType.UO) CreateAsUO();
			if (HouseImportType == Enums.HouseImportType.RSO) CreateAsRSO();
		}

		/// <summary>
		/// Создать дом в ГИС ЖКХ с помощью API Создать дом в ГИС ЖКХ с помощью API
		/// </summary>
		/// <remarks>
		/// Осуществляется через API метод importHouseRSOData только для выбранного адреса
		/// но сначала необходимо сформировать список подъездов
		/// </remarks>
		private void CreateAsRSO()
		{
			// The request nests three levels: the house wrapper, the to-create item with its
			// transport GUID, and the basic characteristics holding FIAS, OKTMO and time zone.
			Client.OnLog($"	Импортируем новый дом с полномочием РСО", true);
			var houseToCreate = new importHouseRSORequestApartmentHouse();
			var creationInfo = new importHouseRSORequestApartmentHouseApartmentHouseToCreate();
			var creationDate = new HouseBasicRSOType();
			// Items and ItemsElementName are parallel arrays that form one choice: either the
			// cadastral number or a true flag tagged No_RSO_GKN_EGRP_Registered. A null or empty
			// CadastralNumber picks the flag, so "" sends {true}.
			if (!string.IsNullOrEmpty(CadastralNumber))
			{
				creationDate.Items = new object[] {CadastralNumber};
				creationDate.ItemsElementName = new ItemsChoiceType13[] {ItemsChoiceType13.CadastralNumber};
			}
			else
			{
				creationDate.Items = new object[] {true};
				creationDate.ItemsElementName = new[] {ItemsChoiceType13.No_RSO_GKN_EGRP_Registered};
			}
			creationDate.FIASHouseGuid = HomeFIAS;
			creationDate.OKTMO = new OKTMORefType {code = OKTMO};
			creationDate.OlsonTZ = GetOlsonTZ();
			creationInfo.BasicCharacteristicts = creationDate;
			// A new transport GUID is generated for the house item. Entrance and premise items
			// come from their own builders below.
			creationInfo.TransportGUID = ServiceHelper.GenerateGUID();
			houseToCreate.Item = creationInfo;
			// Every loaded entrance is sent for creation, in list order. FillFromDB sets
			// Entrances, while FillFromApi() replaces it only when the export lists entrances.
			if (IsEntrancesNeeded)
			{
				var entrances = new List<importHouseRSORequestApartmentHouseEntranceToCreate>();
				foreach (var entrance in Entrances)
				{
					entrances.Add(entrance.GetCreateDataRSO());
				}

				houseToCreate.EntranceToCreate = entrances.ToArray();
			}

			if (IsPremisesNeeded)
			{
				// Premises are split by runtime type. An item of any other DataPremise subtype
				// lands in neither list and is not sent.
				var residentalPremises = Premises.Where(x => x is DataResidentalPremise).Cast<DataResidentalPremise>().ToList();
				var nonResidentalPremises = Premises.Where(x => x is DataNonResidentalPremise).Cast<DataNonResidentalPremise>().ToList();
				// Non-residential premises are sent whenever any exist. With none, the array stays
				// null rather than empty.
				if (nonResidentalPremises.Count > 0)
				{
					houseToCreate.NonResidentialPremiseToCreate =
						nonResidentalPremises.Select(x => x.GetCreateDataRSO()).ToArray();
				}

				// Residential premises are sent only together with entrances. With the entrance
				// setting off, they are left out even when the premise setting is on.
				if (IsEntrancesNeeded)
				{
					houseToCreate.ResidentialPremises = residentalPremises.Select(x => x.GetCreateDataRSO()).ToArray();
				}
			}

			// SendRequest runs the service call, and ThrowErrorIfExists turns an error reply into
			// an exception. The success line is therefore logged only when the import reports no
			// error.
			GisGkhApiClient.ThrowErrorIfExists(Client.SendRequest(() => Service.importHouseRSOData(houseToCreate)));
			Client.OnLog($"	Создание дома по адресу:{HomeAddress} прошло успешно", true);
		}
		
		
		/// <summary>
		/// Создать дом в ГИС ЖКХ с помощью API Создать дом в ГИС ЖКХ с помощью API
		/// </summary>
		/// <remarks>
		/// Осуществляется через API importHousesUO метод importHouseUOData только для выбранного адреса
		/// но сначала необходимо сформировать список подъездов
		/// </remarks>
		private void CreateAsUO()
		{
			Client.OnLog($"	Импортируем новый дом с полномочием УО", true);
			var houseToCreate = new importHouseUORequestApartmentHouse();
			var creationInfo = new importHouseUORequestApartmentHouseApartmentHouseToCreate();
			// Uses the same choice between cadastral number and flag as the RSO path. The UO
			// characteristics also carry area, year, floors, state, heritage flag and OGFData.
			var creationDate = new ApartmentHouseUOTypeBasicCharacteristicts();
			if (!string.IsNullOrEmpty(CadastralNumber))
			{
				creationDate.Items = new object[] {CadastralNumber};
				creationDate.ItemsElementName = new ItemsChoiceType6[] {ItemsChoiceType6.CadastralNumber};
			}
			else
			{
				creationDate.Items = new object[] {true};
				creationDate.ItemsElementName = new[] {ItemsChoiceType6.No_RSO_GKN_EGRP_Registered};
			}
			creationDate.FIASHouseGuid = HomeFIAS;
			creationDate.TotalSquare = TotalSquare;
			// Each *Specified flag tells XmlSerializer to emit the matching value element. Without
			// it the value is left out even when set.
			creationDate.TotalSquareSpecified = true;
			// State is always the directory entry named "Исправный". The State property of this
			// object is not used here.
			creationDate.State = Nsi.GetNsi<nsiRef>(24, "Исправный");
			// Convert.ToInt16 throws OverflowException above 32767. A year such as 1975 fits.
			creationDate.UsedYear = Convert.ToInt16(UsedYear);
			creationDate.UsedYearSpecified = true;
			// Nullable ToString gives an empty string for null, so a FloorCount of 9 sends "9" and
			// null sends "".
			creationDate.FloorCount = FloorCount.ToString();
			creationDate.OKTMO = new OKTMORefType {code = OKTMO};
			creationDate.OlsonTZ = GetOlsonTZ();
			creationDate.CulturalHeritage = IsCulturalHeritage;
			creationDate.CulturalHeritageSpecified = true;
			// OGFData goes out as loaded, so codes dropped by FillOGFData are absent from the
			// request.
			creationDate.OGFData = OGFData;
			creationInfo.BasicCharacteristicts = creationDate;
			// The underground count goes out as text: 1 becomes "1", and 0 becomes "0", which is
			// still sent.
			creationInfo.UndergroundFloorCount = UndergroundFloorCount.ToString();
			if (MinFloorCount != null)
			{
				// Convert.ToSByte accepts -128 to 127 and throws OverflowException outside that
				// range. A MinFloorCount of 5 sends 5 with MinFloorCountSpecified true. A null
				// leaves the field at its default with the flag false, so the element is omitted.
				creationInfo.MinFloorCount = Convert.ToSByte(MinFloorCount.Value);
			}

			creationInfo.MinFloorCountSpecified = MinFloorCount != null;
			creationInfo.TransportGUID = ServiceHelper.GenerateGUID();
			houseToCreate.Item = creationInfo;
			// Uses the UO builders. Otherwise the entrance and premise steps follow the RSO create
			// path step by step, including sending residential premises only with entrances.
			if (IsEntrancesNeeded)
			{
				var entrances = new List<importHouseUORequestApartmentHouseEntranceToCreate>();
				foreach (var entrance in Entrances)
				{
					entrances.Add(entrance.GetCreateDataUO());
				}

				houseToCreate.EntranceToCreate = entrances.ToArray();
			}

			if (IsPremisesNeeded)
			{
				var residentalPremises = Premises.Where(x => x is DataResidentalPremise).Cast<DataResidentalPremise>().ToList();
				var nonResidentalPremises = Premises.Where(x => x is DataNonResidentalPremise).Cast<DataNonResidentalPremise>().ToList();

				if (nonResidentalPremises.Count > 0)
				{
					houseToCreate.NonResidentialPremiseToCreate =
						nonResidentalPremises.Select(x => x.GetCreateDataUO()).ToArray();
				}

				if (IsEntrancesNeeded)
				{
					houseToCreate.ResidentialPremises = residentalPremises.Select(x => x.GetCreateDataUO()).ToArray();
				}
			}

			// Same error handling as the RSO create: an error reply throws before the success
			// message is logged.
			GisGkhApiClient.ThrowErrorIfExists(Client.SendRequest(() => Service.importHouseUOData(houseToCreate)));
			Client.OnLog($"	Создание дома по адресу:{HomeAddress} прошло успешно", true);
		}

		/// <summary>
		/// Обновить данные по дому в ГИС ЖКХ учитывая его тип
		/// </summary>
		/// <remarks>
		/// Осуществляется через API importHousesUO метод importHouseUOData с одновременной загрузкой данных в нее
		/// все, что есть в экспорте, то есть, обновляется: площадь, код оксмо, год постройки, количество этажей,
		/// количество подземных этажей, состояние объекта, объект культурного наследия, ОГФ данные, коллекция
		/// помещений с такими же значениями как у дома, кол-во этажей, признак общего имущества и состояние
		/// </remarks>
		public override void Update(object apiData)
		{
			// At most one branch runs, and a null HouseImportType sends nothing. From
			// CreateOrUpdate, apiData is the exportHouseResultType that both update paths match
			// entrances and premises against.
			if (HouseImportType == Enums.HouseImportType.UO) UpdateAsUO(apiData);
			if (HouseImportType == Enums.HouseImportType.RSO) UpdateAsRSO(apiData);
		}

		private void UpdateAsRSO(object apiData)
		{
			Client.OnLog($"	Обновляем данные по дому", true);
			// The request starts as a copy of what the service already holds, with every exported
			// entrance and premise listed for update, and the steps below replace parts of it.
			// apiData must be an exportHouseResultType holding an apartment house, because the
			// converter reads it without null checks.
			var houseToCreate = ConvertExportToUpdateRSO(apiData as exportHouseResultType);
			// Local basic characteristics are sent only when the house-data setting is Update.
			// Otherwise the exported characteristics go back as the converter copied them.
			if (DataHelper.Client.Setting.HouseData == FenveVik.Export.GisGkhExportSetting.OGFActionKind.Update)
			{
				var creationInfo = new importHouseRSORequestApartmentHouseApartmentHouseToUpdate();
				creationInfo.BasicCharacteristicts = new HouseBasicUpdateRSOType();
				var creationDate = new HouseBasicUpdateRSOType();
				// FIAS, the cadastral choice, OKTMO and time zone come from this object. The rule
				// matches creation: an empty CadastralNumber sends the true flag instead.
				creationDate.FIASHouseGuid = HomeFIAS;
				if (!string.IsNullOrEmpty(CadastralNumber))
				{
					creationDate.Items = new object[] { CadastralNumber };
					creationDate.ItemsElementName = new ItemsChoiceType13[] { ItemsChoiceType13.CadastralNumber };
				}
				else
				{
					creationDate.Items = new object[] { true };
					creationDate.ItemsElementName = new[] { ItemsChoiceType13.No_RSO_GKN_EGRP_Registered };
				}
				creationDate.OKTMO = new OKTMORefType { code = OKTMO };
				creationDate.OlsonTZ = GetOlsonTZ();
				creationInfo.BasicCharacteristicts = creationDate;
				// The new to-update item gets its own transport GUID and replaces the item the
				// converter built.
				creationInfo.TransportGUID = ServiceHelper.GenerateGUID();
				houseToCreate.Item = creationInfo;
			}
			// The converter's entrance arrays are cleared first, so only the entrances built here
			// go out. With the setting off, every exported entrance stays in EntranceToUpdate as
			// copied.
			if (IsEntrancesNeeded)
			{
				Client.OnLog("Заполнение подъездов", true);
				houseToCreate.EntranceToCreate = null;
				houseToCreate.EntranceToUpdate = null;
				// A null or empty Entrances list sends no entrances at all and only logs that
				// nothing needs importing.
				if (Entrances?.Count > 0)
				{
					var houseApiData = apiData as exportHouseResultType;
					// From here on, apiData must be the export type, or the update stops with an
					// exception before anything is sent.
					if (houseApiData == null) throw new Exception("Ошибка обновления информации о подъездах. Не удалось получить информацию о доме");
					var appartmentHouseApiData = houseApiData.Item as exportHouseResultTypeApartmentHouse;
					var toCreate = Entrances;
					var toUpdate = new List<DataEntrance>();
					// Local entrances are split by matching Number.ToString() against the exported
					// EntranceNum strings. With local entrances 1, 2 and 3 and exported "1" and
					// "2", entrances 1 and 2 are updated and 3 is created. With no exported
					// entrances, every local one is created.
					if (appartmentHouseApiData?.Entrance?.Length > 0)
					{
						toCreate = Entrances.Where(x => !appartmentHouseApiData.Entrance.Any(y => y.EntranceNum ==x.Number .ToString())).ToList();
						toUpdate = Entrances.Where(x => appartmentHouseApiData.Entrance.Any(y => y.EntranceNum == x.Number.ToString())).ToList();
					}
					if (toCreate?.Count > 0)
					{
						var entrancesToCreate=new List<importHouseRSORequestApartmentHouseEntranceToCreate>();
						foreach (var dataEntrance in toCreate)
						{
							entrancesToCreate.Add(dataEntrance.GetCreateDataRSO());
						}
						houseToCreate.EntranceToCreate = entrancesToCreate.ToArray();
					}
					if (toUpdate?.Count > 0)
					{
						var entrancesToUpdate = new List<importHouseRSORequestApartmentHouseEntranceToUpdate>();
						foreach (var entrance in toUpdate)
						{
							// toUpdate was chosen with the same number match, so a match exists
							// for each entry. The first exported entrance with that number
							// supplies the data for GetUpdateDataRSO, and the exception guards
							// that rule.
							var toBeUpdated = appartmentHouseApiData
								?.Entrance
								?.Where(x => x != null)
								.Where(x=>x.EntranceNum==entrance.Number.ToString())
								.FirstOrDefault();
							if (toBeUpdated == null) throw new Exception("Этой ошибки вылететь не должно. Почему-то не нашел подъезд по номеру, хотя выше выбирал по нему же, исправить");
							entrancesToUpdate.Add(entrance.GetUpdateDataRSO(toBeUpdated));
						}
						houseToCreate.EntranceToUpdate = entrancesToUpdate.ToArray();
					}
					Client.OnLog("Заполнение подъездов завершено", true);
				}
				else
				{
					Client.OnLog("Отсутствуют подъезды, требующие импорта или обновления", true);
				}
			}
			// The converter's premise arrays are cleared as well, so with the setting on only the
			// premises built below are sent.
			if (IsPremisesNeeded)
			{
				Client.OnLog("Заполнение помещений", true);
				houseToCreate.NonResidentialPremiseToCreate = null;
				houseToCreate.NonResidentialPremiseToUpdate = null;
				houseToCreate.ResidentialPremises = null;
				if (Premises?.Count >0)
				{
					var houseApiData = apiData as exportHouseResultType;
					if (houseApiData == null) throw new Exception("Ошибка обновления информации о помещениях. Не удалось получить информацию о доме");
					var appartmentHouseApiData = houseApiData.Item as exportHouseResultTypeApartmentHouse;


					// Premises are split by runtime type, as in creation, and other subtypes are
					// ignored.
					var residentalPremises = Premises.Where(x => x is DataResidentalPremise).Cast<DataResidentalPremise>().ToList();
					var nonResidentalPremises = Premises.Where(x => x is DataNonResidentalPremise).Cast<DataNonResidentalPremise>().ToList();
					
					if (nonResidentalPremises.Count > 0)
					{
						var toCreate = nonResidentalPremises;
						var toUpdate = new List<DataNonResidentalPremise>();
						// Matching uses an ordinal comparison of PremisesNum with
						// Number.ToString(). "12" matches only "12", so "012" or a differently
						// cased number counts as a new premise. If the export has no
						// non-residential premises, every local one is created.
						if (appartmentHouseApiData != null && appartmentHouseApiData.NonResidentialPremises?.Length > 0)
						{
							toCreate = nonResidentalPremises
								.Where(x => !appartmentHouseApiData.NonResidentialPremises
									.Any(y => string.CompareOrdinal(y.PremisesNum , x.Number.ToString()) == 0)).ToList();
							toUpdate = nonResidentalPremises.Where(x => appartmentHouseApiData.NonResidentialPremises
								.Any(y => string.CompareOrdinal(y.PremisesNum,x.Number.ToString())==0)).ToList();
						}
						if (toCreate?.Count > 0)
						{
							houseToCreate.NonResidentialPremiseToCreate =
								toCreate.Select(x => x.GetCreateDataRSO()).ToArray();
						}
						if (toUpdate?.Count > 0)
						{
							var premisesToUpdate=new List<importHouseRSORequestApartmentHouseNonResidentialPremiseToUpdate>();
							foreach (var premise in toUpdate)
							{
								// Same guarded lookup as for entrances: the first exported premise
								// with the matching number supplies the data for GetUpdateDataRSO.
								var toBeUpdated = appartmentHouseApiData.NonResidentialPremises.Where(x => string.CompareOrdinal(x.PremisesNum , premise.Number.ToString())==0).FirstOrDefault();
								if (toBeUpdated == null) throw new Exception("Этой ошибки вылететь не должно. Почему-то не нашел нежилое помещение по номеру, хотя выше выбирал по нему же, исправить");
								premisesToUpdate.Add(premise.GetUpdateDataRSO(toBeUpdated));
							}

							houseToCreate.NonResidentialPremiseToUpdate = premisesToUpdate.ToArray();
						}
					}
					// Residential premises get the same create/update split by number. In the
					// update path they are not tied to the entrance setting.
					if (residentalPremises.Count > 0)
					{
						var toCreate = residentalPremises;
						var toUpdate = new List<DataResidentalPremise>();
						if (appartmentHouseApiData != null && appartmentHouseApiData.ResidentialPremises?.Length > 0)
						{
							toCreate = residentalPremises
								.Where(x => !appartmentHouseApiData.ResidentialPremises
									.Any(y => string.CompareOrdinal(y.PremisesNum, x.Number.ToString())==0)).ToList();
							toUpdate = residentalPremises.Where(x => appartmentHouseApiData.ResidentialPremises
								.Any(y => string.CompareOrdinal(y.PremisesNum,x.Number.ToString())==0)).ToList();
						}
						if (toCreate?.Count > 0)
						{
							houseToCreate.ResidentialPremises =
								toCreate.Select(x => x.GetCreateDataRSO()).ToArray();
						}
						if (toUpdate?.Count > 0)
						{
							var premisesToUpdate = new List<importHouseRSORequestApartmentHouseResidentialPremises>();
							foreach (var premise in toUpdate)
							{
								var toBeUpdated = appartmentHouseApiData.ResidentialPremises.Where(x => string.CompareOrdinal(x.PremisesNum, premise.Number.ToString()) == 0).FirstOrDefault();
								if (toBeUpdated == null) throw new Exception("Этой ошибки вылететь не должно. Почему-то не нашел нежилое помещение по номеру, хотя выше выбирал по нему же, исправить");
								premisesToUpdate.Add(premise.GetUpdateDataRSO(toBeUpdated));
							}

							houseToCreate.ResidentialPremises = premisesToUpdate.ToArray();
						}
					}
					Client.OnLog("Заполнение помещений завершено", true);
				}
				else
				{
					Client.OnLog("Отсутствуют помещения, требующие импорта или обновления", true);
				}
			}

			// The cast holds because both the converter and the settings block put an
			// ApartmentHouseToUpdate item in Item. The first choice item is logged: a cadastral
			// number prints as itself, and the flag prints as "True".
			var cadNum =
				((importHouseRSORequestApartmentHouseApartmentHouseToUpdate) houseToCreate.Item).BasicCharacteristicts.Items;
			if (cadNum?.Length > 0)
				Client.OnLog("ГКН: " + Convert.ToString(cadNum[0]), true);
			else
				Client.OnLog("ГКН: значение не указано", true);
			// An error reply throws, so the success line is logged only after the service accepts
			// the import.
			GisGkhApiClient.ThrowErrorIfExists(Client.SendRequest(() => Service.importHouseRSOData(houseToCreate)));
			Client.OnLog($"	Обновление дома по адресу:{HomeAddress} прошло успешно", true);
		}
		
		private void UpdateAsUO(object apiData)
		{
			Client.OnLog($"	Обновляем данные по дому", true);
			// Same flow as the RSO update with UO types. The converter here also copies floor
			// counts, area, year, state and heritage from the export.
			var houseToCreate = ConvertExportToUpdateUO(apiData as exportHouseResultType);
			// With the setting on, local values replace all basic characteristics: OGFData,
			// heritage, FIAS, floors, cadastral choice, OKTMO, time zone, area and year. State is
			// again fixed to the "Исправный" entry.
			if (DataHelper.Client.Setting.HouseData == FenveVik.Export.GisGkhExportSetting.OGFActionKind.Update)
			{
				var creationInfo = new importHouseUORequestApartmentHouseApartmentHouseToUpdate();
				creationInfo.BasicCharacteristicts = new HouseBasicUpdateUOType();

				var creationDate = new HouseBasicUpdateUOType();
				creationDate.OGFData = OGFData;
				creationDate.CulturalHeritage = IsCulturalHeritage;
				creationDate.CulturalHeritageSpecified = true;
				creationDate.FIASHouseGuid = HomeFIAS;
				// A null FloorCount becomes "", as in creation.
				creationDate.FloorCount = FloorCount.ToString();
				if (!string.IsNullOrEmpty(CadastralNumber))
				{
					creationDate.Items = new object[] { CadastralNumber };
					creationDate.ItemsElementName = new ItemsChoiceType6[] { ItemsChoiceType6.CadastralNumber };
				}
				else
				{
					creationDate.Items = new object[] { true };
					creationDate.ItemsElementName = new[] { ItemsChoiceType6.No_RSO_GKN_EGRP_Registered };
				}
				creationDate.OKTMO = new OKTMORefType { code = OKTMO };
				creationDate.OlsonTZ = GetOlsonTZ();
				creationDate.State = Nsi.GetNsi<nsiRef>(24, "Исправный");
				creationDate.TotalSquare = TotalSquare;
				creationDate.TotalSquareSpecified = true;
				creationDate.UsedYear = Convert.ToInt16(UsedYear);
				creationDate.UsedYearSpecified = true;
				creationInfo.BasicCharacteristicts = creationDate;
				// Same MinFloorCount rule as creation: Convert.ToSByte limits the value to
				// -128..127, and a null leaves MinFloorCountSpecified false.
				if (MinFloorCount != null)
				{
					creationInfo.MinFloorCount = Convert.ToSByte(MinFloorCount.Value);
				}
				creationInfo.MinFloorCountSpecified = MinFloorCount != null;
				creationInfo.UndergroundFloorCount = UndergroundFloorCount.ToString();
				creationInfo.TransportGUID = ServiceHelper.GenerateGUID();
				houseToCreate.Item = creationInfo;
			}
			// Entrance handling matches the RSO update but uses the UO builders.
			if (IsEntrancesNeeded)
			{
				Client.OnLog("Заполнение подъездов", true);
				houseToCreate.EntranceToCreate = null;
				houseToCreate.EntranceToUpdate = null;
				if (Entrances?.Count > 0)
				{
					var houseApiData = apiData as exportHouseResultType;
					if (houseApiData == null) throw new Exception("Ошибка обновления информации о подъездах. Не удалось получить информацию о доме");
					var appartmentHouseApiData = houseApiData.Item as exportHouseResultTypeApartmentHouse;
					var toCreate = Entrances;
					var toUpdate = new List<DataEntrance>();
					if (appartmentHouseApiData?.Entrance?.Length > 0)
					{
						// Entrances match by exact string equality, so entrance 3 updates an
						// exported "3" but would be created against an exported "03".
						toCreate = Entrances.Where(x => !appartmentHouseApiData.Entrance.Any(y => y.EntranceNum ==x.Number .ToString())).ToList();
						toUpdate = Entrances.Where(x => appartmentHouseApiData.Entrance.Any(y => y.EntranceNum == x.Number.ToString())).ToList();
					}
					if (toCreate?.Count > 0)
					{
						var entrancesToCreate=new List<importHouseUORequestApartmentHouseEntranceToCreate>();
						foreach (var dataEntrance in toCreate)
						{
							entrancesToCreate.Add(dataEntrance.GetCreateDataUO());
						}
						houseToCreate.EntranceToCreate = entrancesToCreate.ToArray();
					}
					if (toUpdate?.Count > 0)
					{
						var entrancesToUpdate = new List<importHouseUORequestApartmentHouseEntranceToUpdate>();
						foreach (var entrance in toUpdate)
						{
							var toBeUpdated = appartmentHouseApiData
								?.Entrance
								?.Where(x => x != null)
								.Where(x=>x.EntranceNum==entrance.Number.ToString())
								.FirstOrDefault();
							// The same number match chose toUpdate, so a matching exported
							// entrance exists for each entry, and this check guards that rule.
							if (toBeUpdated == null) throw new Exception("Этой ошибки вылететь не должно. Почему-то не нашел подъезд по номеру, хотя выше выбирал по нему же, исправить");
							entrancesToUpdate.Add(entrance.GetUpdateDataUO(toBeUpdated));
						}
						houseToCreate.EntranceToUpdate = entrancesToUpdate.ToArray();
					}
					Client.OnLog("Заполнение подъездов завершено", true);
				}
				else
				{
					Client.OnLog("Отсутствуют подъезды, требующие импорта или обновления", true);
				}
			}
			// Premise handling matches the RSO update but uses the UO builders. The converter's
			// premise arrays are cleared before the lists are rebuilt.
			if (IsPremisesNeeded)
			{
				Client.OnLog("Заполнение помещений", true);
				houseToCreate.NonResidentialPremiseToCreate = null;
				houseToCreate.NonResidentialPremiseToUpdate = null;
				houseToCreate.ResidentialPremises = null;
				if (Premises?.Count >0)
				{
					var houseApiData = apiData as exportHouseResultType;
					if (houseApiData == null) throw new Exception("Ошибка обновления информации о помещениях. Не удалось получить информацию о доме");
					var appartmentHouseApiData = houseApiData.Item as exportHouseResultTypeApartmentHouse;


					var residentalPremises = Premises.Where(x => x is DataResidentalPremise).Cast<DataResidentalPremise>().ToList();
					var nonResidentalPremises = Premises.Where(x => x is DataNonResidentalPremise).Cast<DataNonResidentalPremise>().ToList();
					
					if (nonResidentalPremises.Count > 0)
					{
						var toCreate = nonResidentalPremises;
						var toUpdate = new List<DataNonResidentalPremise>();
						if (appartmentHouseApiData != null && appartmentHouseApiData.NonResidentialPremises?.Length > 0)
						{
							toCreate = nonResidentalPremises
								.Where(x => !appartmentHouseApiData.NonResidentialPremises
									.Any(y => string.CompareOrdinal(y.PremisesNum , x.Number.ToString()) == 0)).ToList();
							toUpdate = nonResidentalPremises.Where(x => appartmentHouseApiData.NonResidentialPremises
								.Any(y => string.CompareOrdinal(y.PremisesNum,x.Number.ToString())==0)).ToList();
						}
						if (toCreate?.Count > 0)
						{
							houseToCreate.NonResidentialPremiseToCreate =
								toCreate.Select(x => x.GetCreateDataUO()).ToArray();
						}
						if (toUpdate?.Count > 0)
						{
							var premisesToUpdate=new List<importHouseUORequestApartmentHouseNonResidentialPremiseToUpdate>();
							foreach (var premise in toUpdate)
							{
								// The first exported non-residential premise whose number matches
								// ordinally supplies the data for GetUpdateDataUO.
								var toBeUpdated = appartmentHouseApiData.NonResidentialPremises.Where(x => string.CompareOrdinal(x.PremisesNum , premise.Number.ToString())==0).FirstOrDefault();
								if (toBeUpdated == null) throw new Exception("Этой ошибки вылететь не должно. Почему-то не нашел нежилое помещение по номеру, хотя выше выбирал по нему же, исправить");
								premisesToUpdate.Add(premise.GetUpdateDataUO(toBeUpdated));
							}

							houseToCreate.NonResidentialPremiseToUpdate = premisesToUpdate.ToArray();
						}
					}
					if (residentalPremises.Count > 0)
					{
						var toCreate = residentalPremises;
						var toUpdate = new List<DataResidentalPremise>();
						if (appartmentHouseApiData != null && appartmentHouseApiData.ResidentialPremises?.Length > 0)
						{
							toCreate = residentalPremises
								.Where(x => !appartmentHouseApiData.ResidentialPremises
									.Any(y => string.CompareOrdinal(y.PremisesNum, x.Number.ToString())==0)).ToList();
							toUpdate = residentalPremises.Where(x => appartmentHouseApiData.ResidentialPremises
								.Any(y => string.CompareOrdinal(y.PremisesNum,x.Number.ToString())==0)).ToList();
						}
						if (toCreate?.Count > 0)
						{
							houseToCreate.ResidentialPremises =
								toCreate.Select(x => x.GetCreateDataUO()).ToArray();
						}
						if (toUpdate?.Count > 0)
						{
							var premisesToUpdate = new List<importHouseUORequestApartmentHouseResidentialPremises>();
							foreach (var premise in toUpdate)
							{
								// The same ordinal number match picks the exported residential
								// premise passed to GetUpdateDataUO.
								var toBeUpdated = appartmentHouseApiData.ResidentialPremises.Where(x => string.CompareOrdinal(x.PremisesNum, premise.Number.ToString()) == 0).FirstOrDefault();
								if (toBeUpdated == null) throw new Exception("Этой ошибки вылететь не должно. Почему-то не нашел нежилое помещение по номеру, хотя выше выбирал по нему же, исправить");
								premisesToUpdate.Add(premise.GetUpdateDataUO(toBeUpdated));
							}

							houseToCreate.ResidentialPremises = premisesToUpdate.ToArray();
						}
					}
					Client.OnLog("Заполнение помещений завершено", true);
				}
				else
				{
					Client.OnLog("Отсутствуют помещения, требующие импорта или обновления", true);
				}
			}

			// Logs the first cadastral choice item, either the number or "True" for the flag, just
			// before sending.
			var cadNum =
				((importHouseUORequestApartmentHouseApartmentHouseToUpdate) houseToCreate.Item).BasicCharacteristicts.Items;
			if (cadNum?.Length > 0)
				Client.OnLog("ГКН: " + Convert.ToString(cadNum[0]), true);
			else
				Client.OnLog("ГКН: значение не указано", true);
			// An error reply throws before the success message is logged.
			GisGkhApiClient.ThrowErrorIfExists(Client.SendRequest(() => Service.importHouseUOData(houseToCreate)));
			Client.OnLog($"	Обновление дома по адресу:{HomeAddress} прошло успешно", true);
		}

		#endregion

		#region Методы запроса данных из АПИ

		/// <summary>
		/// Заполнить информацию о доме из API
		/// </summary>
		public override void FillFromApi()
		{
			// The log line uses base.HomeAddress and bypasses any address stored on this object.
			Client.OnLog("Получаем с сайта ГИС информацию о доме по адресу: " + base.HomeAddress + "...", true);
			// Premises is reset before the request. An INT002012 reply, any other error or a
			// missing house therefore leaves it empty rather than holding earlier data.
			Premises = new List<DataPremise>();
			// The house is fetched by the base FIAS code, or by the row's HOME_FIAS when the base
			// code is empty.
			var houseResult = GetApiData();
			var errorMessage = GisGkhApiClient.GetErrorMessage(houseResult);
			if (errorMessage != null)
			{
				// INT002012 is logged and ends the method. Any other error is raised as an
				// exception.
				if (errorMessage.ErrorCode == "INT002012")
				{
					Client.OnLog(errorMessage.ToString(), true);
					return;
				}
				GisGkhApiClient.ThrowErrorIfExists(houseResult);
			}
			// The inner casts give null for an export that is not an apartment house, and that
			// case only logs that the service has no data.
			var house = (houseResult.Item as exportHouseResultType)?.Item as exportHouseResultTypeApartmentHouse;
			if (house != null)
			{
				// The exported GUID goes into the local FIAS value, and later requests and
				// SaveToDB use it.
				HomeFIAS = house.BasicCharacteristicts.FIASHouseGuid;
				var floor = 0;
				FloorCount = null;
				// The export gives the floor count as text. "9" gives 9, while an empty or
				// non-numeric value leaves null because the field was cleared just before.
				if (Int32.TryParse(house.BasicCharacteristicts.FloorCount, out floor))
				{
					FloorCount = floor;
				}
				// State keeps only the directory entry's name, or null without an entry. SaveToDB
				// reads it back, but the create and update requests do not.
				State = house.BasicCharacteristicts.State?.Name;
				TotalSquare = house.BasicCharacteristicts.TotalSquare;
				UsedYear = house.BasicCharacteristicts.UsedYear;
				IsCulturalHeritage = house.BasicCharacteristicts.CulturalHeritage;
				MinFloorCount = house.MinFloorCount;
				var tst = 0;
				// Unlike FloorCount, a failed parse keeps the previous UndergroundFloorCount. "2"
				// gives 2.
				if (Int32.TryParse(house.UndergroundFloorCount, out tst))
				{
					UndergroundFloorCount = tst;
				}
				OKTMO = house.BasicCharacteristicts.OKTMO?.code;
				// CadastralNumber is replaced only when the export's choice is a cadastral number.
				// When the flag was exported instead, an earlier value stays.
				if (house.BasicCharacteristicts.ItemElementName == ItemsChoiceType13.CadastralNumber)
				{
					CadastralNumber = house.BasicCharacteristicts.Item?.ToString();
				}
				// Entrances are rebuilt only when the export lists some. Otherwise the earlier
				// list, for example one from FillFromDB, stays and the absence is logged.
				if (house.Entrance?.Length > 0)
				{
					Entrances = new List<DataEntrance>();
					foreach (var entrance in house.Entrance)
					{
						Entrances.Add(new DataEntrance(DataHelper, HomeFIAS, entrance, true));
					}
				}
				else
				{
					Client.OnLog("На сайте ГИС отстствует информация о подъездах по адресу: " + HomeAddress, true);
				}
				// Premises are created with the exported FIAS code and the true flag,
				// non-residential first and then residential.
				var nonResidental = house.NonResidentialPremises?.Select(premise => new DataNonResidentalPremise(DataHelper, HomeFIAS, premise, true))?.ToList();
				var residental = house.ResidentialPremises?.Select(premise => new DataResidentalPremise(DataHelper, HomeFIAS, premise, true))?.ToList();
				if (nonResidental != null) Premises.AddRange(nonResidental);
				if (residental != null) Premises.AddRange(residental);
				if (Premises.Count == 0)
				{
					Client.OnLog("На сайте ГИС отстствует информация о помещениях в доме по адресу: " + base.HomeAddress, true);
				}
				// OGFData comes straight from the export, including any codes in nonExistingCodes.
				// SaveToDB skips those codes when writing.
				OGFData = house.BasicCharacteristicts.OGFData;
				Client.OnLog("Информация о доме получена", true);
			}
			else
			{
				Client.OnLog("На сайте ГИС отстствует информация о доме", true);
			}
		}

		#endregion

		/// <summary>
		/// Сохранить информацию о доме в базу данных
		/// </summary>
		public void SaveToDB(bool saveOGF = true, bool saveEntrances = true, bool savePremises = true)
		{
			Client.OnLog("Сохраняем в базу данных информацию о доме по адресу " + HomeAddress + "...", true);
			// The HOME row is found by address, and the MKD row by that home's HOME_ID. A
			// different address therefore points at a different HOME row.
			var houseRow = Set.GetRowOrNew("HOME", "HOME_ADDRESS", HomeAddress);
			var houseMkdRow = Set.GetRowOrNew("MKD", "HOME_ID", houseRow["HOME_ID"]);
			if (saveOGF)
			{
				// House scalars, the import type and the OGF rows are written only when saveOGF is
				// true, and Set.Save is called only in this branch.
				houseRow["HOME_FIAS"] = HomeFIAS;
				houseMkdRow["MKD_YEARCOMMIS"] = UsedYear;
				// The house type is always the MKDTYPE row named "Многоквартирный", and its id is
				// copied into the MKD row.
				houseMkdRow["MKDTYPE_ID"] = Set.GetRowOrNew("MKDTYPE", "MKDTYPE_NAME", "Многоквартирный")["MKDTYPE_ID"];
				houseMkdRow["MKD_NUMFLOORMX"] = FloorCount;
				houseMkdRow["MKD_STATE"] = State;
				// The decimal area is stored as double. MKD_CULTURALHERITAGE gets 1 or 0, and
				// MKD_NUMFLOORMN gets null or the value.
				houseMkdRow["MKD_SHOME"] = (double) TotalSquare;
				houseMkdRow["MKD_UNDERGROUNDFLOORCOUNT"] = UndergroundFloorCount;
				houseMkdRow["MKD_CULTURALHERITAGE"] = IsCulturalHeritage ? 1 : 0;
				houseMkdRow["MKD_AREANUMKADGIS"] = CadastralNumber;
				houseMkdRow["MKD_NUMFLOORMN"] = MinFloorCount == null ? (double?) null : MinFloorCount.Value;
				// A null HouseImportType leaves the stored import type as it was instead of
				// clearing it.
				if (HouseImportType != null) houseMkdRow["MKD_IMPORTTYPE"] = (int) HouseImportType.Value;
				houseRow["HOME_OKTMO"] = OKTMO;
				if (OGFData != null && OGFData.Count() > 0)
				{
					foreach (var ogfElement in OGFData)
					{
						// Codes that FillOGFData drops are not written either. Every other code
						// gets a MKDSPECIFIED row looked up by house id and code.
						if (nonExistingCodes.Contains(ogfElement.Code)) continue;
						var row = Set.GetRowOrNew("MKDSPECIFIED" ,"MKD_ID", houseMkdRow["MKD_ID"], "MKDSPECIFIED_CODE", ogfElement.Code);
						row["MKDSPECIFIED_CODE"] = ogfElement.Code;
						// Values are written as text in the forms FillOGFData reads back. Booleans
						// become "Да"/"Нет", dates use dd.MM.yyyy (for example "05.03.2010"),
						// directory codes go through GetNsiValueByCode, and everything else uses
						// ToString.
						switch (ogfElement.Value.ItemElementName)
						{
							case ItemChoiceType5.BooleanValue:
								row["MKDSPECIFIED_VALUE"] = ((bool) ogfElement.Value.Item ? "Да" : "Нет");
								break;
							case ItemChoiceType5.DateTimeValue:
								row["MKDSPECIFIED_VALUE"] = String.Format("{0:dd.MM.yyyy}", (DateTime) ogfElement.Value.Item);
								break;
							case ItemChoiceType5.NsiCode:
								row["MKDSPECIFIED_VALUE"] = Nsi.GetNsiValueByCode((string) ogfElement.Value.Item);
								break;
							default:
								row["MKDSPECIFIED_VALUE"] = ogfElement.Value.Item.ToString();
								break;
						}
					}
				}
				Set.Save();
			}
			
			// Each entrance and premise saves itself. A false flag skips its block silently, while
			// a true flag with an empty or null list only logs.
			if (saveEntrances && Entrances?.Count > 0)
			{
				foreach (var dataEntrance in Entrances)
				{
					dataEntrance.SaveToDB();
				}
				Client.OnLog("Сохранение информации о подъездах в базу данных завершено", true);
			}
			else if (saveEntrances)
			{
				Client.OnLog("Не найдено информации о подъездах для дома по адресу " + HomeAddress, true);
			}
			if (savePremises && Premises?.Count > 0)
			{
				foreach (var premise in Premises)
				{
					premise.SaveToDB();
				}
				Client.OnLog("Сохранение информации о помещениях в базу данных завершено", true);
			}
			else if (savePremises)
			{
				Client.OnLog("Не найдено информации о помещениях для дома по адресу " + HomeAddress, true);
			}
			Client.OnLog("Запись о доме по адресу " + HomeAddress + " добавлена в БД", true);
		}

		/// <summary>
		/// Преобразовать классы, которые пришли в экспорте в классы импорта
		/// </summary>
		/// <param name="r">Результат экспорта</param>
		public importHouseRSORequestApartmentHouse ConvertExportToUpdateRSO(exportHouseResultType r)
		{
			// r must hold an apartment-house export. h is read without a null check, so any other
			// item type throws NullReferenceException on first access.
			var h = r.Item as exportHouseResultTypeApartmentHouse;
			var res = new importHouseRSORequestApartmentHouse();
			var himport = new importHouseRSORequestApartmentHouseApartmentHouseToUpdate();
			res.Item = himport;
			// The house item and every entrance and premise item in the result get their own new
			// transport GUID.
			himport.TransportGUID = GisGkhApi.ServiceHelper.GenerateGUID();
			if (h.BasicCharacteristicts != null)
			{
				himport.BasicCharacteristicts = new HouseBasicUpdateRSOType();
				himport.BasicCharacteristicts.FIASHouseGuid = h.BasicCharacteristicts.FIASHouseGuid;
				// At house level the true flag is always sent, never a cadastral number, whatever
				// the export held.
				himport.BasicCharacteristicts.Items = new object[] {true};
				himport.BasicCharacteristicts.ItemsElementName = new[] {ItemsChoiceType13.No_RSO_GKN_EGRP_Registered};
				himport.BasicCharacteristicts.OKTMO = h.BasicCharacteristicts.OKTMO;
				himport.BasicCharacteristicts.OlsonTZ = h.BasicCharacteristicts.OlsonTZ;
			}

			if (h.Entrance != null)
			{
				// Each exported entrance is copied by GUID and number only, with no termination
				// date sent.
				res.EntranceToUpdate = new importHouseRSORequestApartmentHouseEntranceToUpdate[h.Entrance.Length];
				for (int i = 0; i < h.Entrance.Length; i++)
				{
					var entrance = new importHouseRSORequestApartmentHouseEntranceToUpdate();
					var currentEntrance = h.Entrance[i];
					res.EntranceToUpdate[i] = entrance;
					entrance.EntranceGUID = currentEntrance.EntranceGUID;
					entrance.EntranceNum = currentEntrance.EntranceNum;
					entrance.TransportGUID = GisGkhApi.ServiceHelper.GenerateGUID();
					entrance.TerminationDateSpecified = false;
				}
			}

			if (h.NonResidentialPremises != null)
			{
				res.NonResidentialPremiseToUpdate =
					new importHouseRSORequestApartmentHouseNonResidentialPremiseToUpdate[h.NonResidentialPremises.Length];
				for (int i = 0; i < h.NonResidentialPremises.Length; i++)
				{
					var premise = new importHouseRSORequestApartmentHouseNonResidentialPremiseToUpdate();
					var currentPremise = h.NonResidentialPremises[i];
					res.NonResidentialPremiseToUpdate[i] = premise;
					// The premise's cadastral choice is mapped between the two choice enums.
					// CadastralNumber stays CadastralNumber, and any other element name becomes
					// No_CadastralNumber_EGRP_Registered, while Items keeps the exported value.
					premise.Items = new object[] {currentPremise.Item};
					premise.ItemsElementName = new[]
					{
						currentPremise.ItemElementName == GisGkhApi.HouseManagementService.ItemsChoiceType6.CadastralNumber
							? GisGkhApi.HouseManagementService.ItemsChoiceType13.CadastralNumber
							: GisGkhApi.HouseManagementService.ItemsChoiceType13.No_CadastralNumber_EGRP_Registered
					};
					premise.PremisesGUID = currentPremise.PremisesGUID;
					premise.PremisesNum = currentPremise.PremisesNum;
					premise.TerminationDate = currentPremise.TerminationDate;
					premise.TerminationDateSpecified = currentPremise.TerminationDateSpecified;
					premise.TotalArea = currentPremise.TotalArea;
					premise.TotalAreaSpecified = currentPremise.TotalAreaSpecified;
					premise.TransportGUID = GisGkhApi.ServiceHelper.GenerateGUID();
				}
			}

			if (h.ResidentialPremises != null)
			{
				// Each residential premise is wrapped as a ResidentialPremisesToUpdate item. It
				// keeps area, characteristic, termination data and the exported Item in both Item
				// and Items.
				res.ResidentialPremises = new importHouseRSORequestApartmentHouseResidentialPremises[h.ResidentialPremises.Length];
				for (int i = 0; i < h.ResidentialPremises.Length; i++)
				{
					var premise = new importHouseRSORequestApartmentHouseResidentialPremises();
					var item = new importHouseRSORequestApartmentHouseResidentialPremisesResidentialPremisesToUpdate();
					premise.Item = item;
					var currentPremise = h.ResidentialPremises.ElementAt(i);
					res.ResidentialPremises[i] = premise;
					item.Item = currentPremise.Item;
					item.Items = new object[] {currentPremise.Item};
					item.ItemsElementName = new[]
					{
						currentPremise.ItemElementName == GisGkhApi.HouseManagementService.ItemsChoiceType6.CadastralNumber
							? GisGkhApi.HouseManagementService.ItemsChoiceType13.CadastralNumber
							: GisGkhApi.HouseManagementService.ItemsChoiceType13.No_CadastralNumber_EGRP_Registered
					};
					item.PremisesCharacteristic = currentPremise.PremisesCharacteristic;
					item.PremisesGUID = currentPremise.PremisesGUID;
					item.PremisesNum = currentPremise.PremisesNum;
					item.TerminationDate = currentPremise.TerminationDate;
					item.TerminationDateSpecified = currentPremise.TerminationDateSpecified;
					item.TotalArea = currentPremise.TotalArea;
					item.TotalAreaSpecified = currentPremise.TotalAreaSpecified;
					item.TransportGUID = GisGkhApi.ServiceHelper.GenerateGUID();
				}
			}

			// The result mirrors the export one to one and in order, ready for UpdateAsRSO to
			// overwrite parts of it.
			return res;
		}
		
		public importHouseUORequestApartmentHouse ConvertExportToUpdateUO(exportHouseResultType r)
		{
			// Same precondition as the RSO converter. This one also copies floor counts, heritage,
			// state, area and year, each with its Specified flag from the export.
			var h = r.Item as exportHouseResultTypeApartmentHouse;
			var res = new importHouseUORequestApartmentHouse();
			var himport = new importHouseUORequestApartmentHouseApartmentHouseToUpdate();
			res.Item = himport;
			himport.MinFloorCount = h.MinFloorCount;
			himport.MinFloorCountSpecified = h.MinFloorCountSpecified;
			himport.UndergroundFloorCount = h.UndergroundFloorCount;
			himport.TransportGUID = GisGkhApi.ServiceHelper.GenerateGUID();
			if (h.BasicCharacteristicts != null)
			{
				himport.BasicCharacteristicts = new HouseBasicUpdateUOType();
				himport.BasicCharacteristicts.CulturalHeritage = h.BasicCharacteristicts.CulturalHeritage;
				himport.BasicCharacteristicts.CulturalHeritageSpecified = h.BasicCharacteristicts.CulturalHeritageSpecified;
				himport.BasicCharacteristicts.FIASHouseGuid = h.BasicCharacteristicts.FIASHouseGuid;
				himport.BasicCharacteristicts.FloorCount = h.BasicCharacteristicts.FloorCount;
				// As in the RSO converter, the house-level cadastral choice is reset to the true
				// flag.
				himport.BasicCharacteristicts.Items = new object[] { true };
				himport.BasicCharacteristicts.ItemsElementName = new[] { ItemsChoiceType6.No_RSO_GKN_EGRP_Registered };
				himport.BasicCharacteristicts.OKTMO = h.BasicCharacteristicts.OKTMO;
				himport.BasicCharacteristicts.OlsonTZ = h.BasicCharacteristicts.OlsonTZ;
				himport.BasicCharacteristicts.State = h.BasicCharacteristicts.State;
				himport.BasicCharacteristicts.TotalSquare = h.BasicCharacteristicts.TotalSquare;
				himport.BasicCharacteristicts.TotalSquareSpecified = h.BasicCharacteristicts.TotalSquareSpecified;
				himport.BasicCharacteristicts.UsedYear = h.BasicCharacteristicts.UsedYear;
				himport.BasicCharacteristicts.UsedYearSpecified = h.BasicCharacteristicts.UsedYearSpecified;
			}

			if (h.Entrance != null)
			{
				res.EntranceToUpdate = new importHouseUORequestApartmentHouseEntranceToUpdate[h.Entrance.Length];
				for (int i = 0; i < h.Entrance.Length; i++)
				{
					var entrance = new importHouseUORequestApartmentHouseEntranceToUpdate();
					var currentEntrance = h.Entrance[i];
					res.EntranceToUpdate[i] = entrance;
					// CreationYear is copied only when the export marks it as specified.
					if (currentEntrance.CreationYearSpecified)
					{
						entrance.CreationYear = currentEntrance.CreationYear;
					}
					entrance.EntranceGUID = currentEntrance.EntranceGUID;
					entrance.EntranceNum = currentEntrance.EntranceNum;
					entrance.StoreysCount = currentEntrance.StoreysCount;
					entrance.StoreysCountSpecified = currentEntrance.StoreysCountSpecified;
					entrance.TransportGUID = GisGkhApi.ServiceHelper.GenerateGUID();
					entrance.TerminationDateSpecified = false;
				}
			}

			if (h.NonResidentialPremises != null)
			{
				res.NonResidentialPremiseToUpdate =
					new importHouseUORequestApartmentHouseNonResidentialPremiseToUpdate[h.NonResidentialPremises.Length];
				for (int i = 0; i < h.NonResidentialPremises.Length; i++)
				{
					var premise = new importHouseUORequestApartmentHouseNonResidentialPremiseToUpdate();
					var currentPremise = h.NonResidentialPremises[i];
					res.NonResidentialPremiseToUpdate[i] = premise;
					premise.IsCommonProperty = currentPremise.IsCommonProperty;
					premise.IsCommonPropertySpecified = currentPremise.IsCommonPropertySpecified;
					premise.Items = new object[] { currentPremise.Item };
					// Both branches of this conditional give the exported element name, so the
					// choice is copied as it is.
					premise.ItemsElementName = new[]
					{
						currentPremise.ItemElementName == GisGkhApi.HouseManagementService.ItemsChoiceType6.CadastralNumber
							? GisGkhApi.HouseManagementService.ItemsChoiceType6.CadastralNumber
							: currentPremise.ItemElementName
					};
					premise.PremisesGUID = currentPremise.PremisesGUID;
					premise.PremisesNum = currentPremise.PremisesNum;
					premise.TerminationDate = currentPremise.TerminationDate;
					premise.TerminationDateSpecified = currentPremise.TerminationDateSpecified;
					premise.TotalArea = currentPremise.TotalArea;
					premise.TotalAreaSpecified = currentPremise.TotalAreaSpecified;
					premise.TransportGUID = GisGkhApi.ServiceHelper.GenerateGUID();
				}
			}

			if (h.ResidentialPremises != null)
			{
				res.ResidentialPremises = new importHouseUORequestApartmentHouseResidentialPremises[h.ResidentialPremises.Length];
				for (int i = 0; i < h.ResidentialPremises.Length; i++)
				{
					var premise = new importHouseUORequestApartmentHouseResidentialPremises();
					var item = new importHouseUORequestApartmentHouseResidentialPremisesResidentialPremisesToUpdate();
					premise.Item = item;
					var currentPremise = h.ResidentialPremises.ElementAt(i);
					res.ResidentialPremises[i] = premise;
					// The exported Item1 and Item2 move into Item and Item1 of the update item,
					// and the exported Item goes into Items.
					item.Item = currentPremise.Item1;
					item.Item1 = currentPremise.Item2;
					item.Items = new object[] { currentPremise.Item };
					item.ItemsElementName = new[]
					{
						currentPremise.ItemElementName == GisGkhApi.HouseManagementService.ItemsChoiceType6.CadastralNumber
							? GisGkhApi.HouseManagementService.ItemsChoiceType6.CadastralNumber
							: currentPremise.ItemElementName
					};
					item.PremisesCharacteristic = currentPremise.PremisesCharacteristic;
					item.PremisesGUID = currentPremise.PremisesGUID;
					item.PremisesNum = currentPremise.PremisesNum;
					item.TerminationDate = currentPremise.TerminationDate;
					item.TerminationDateSpecified = currentPremise.TerminationDateSpecified;
					item.TotalArea = currentPremise.TotalArea;
					item.TotalAreaSpecified = currentPremise.TotalAreaSpecified;
					item.TransportGUID = GisGkhApi.ServiceHelper.GenerateGUID();
				}
			}

			return res;
		}


		/// <summary>
		/// Получить данные о доме из АПИ
		/// </summary>
		/// <returns></returns>
		public exportHouseResult GetApiData()
		{
			// Uses the FIAS code held by the base. When that is null or empty, the row's HOME_FIAS
			// column is used instead, even if it is empty too.
			if (!string.IsNullOrEmpty(base.HomeFIAS))
			{
				return GetApiData(base.HomeFIAS);
			}
			else
			{
				var code = this.GetDBValue<string>("HOME_FIAS");
				return GetApiData(code);
			}
		}

		private exportHouseResult GetApiData(string homeFIAS)
		{
			// Each call sends a new exportHouseData request through the client with no caching, so
			// CreateOrUpdate and ExistsInTheApi each cost one request.
			return Client.SendRequest(() => Service.exportHouseData(homeFIAS));
		}
	}
}

/*
 * Builds the request that records completed house works for one house and one month. A context
 * loads the planned and unplanned rows stored for that house FIAS, month and year. It then
 * resolves the reporting period and work plan from the service and asks each row to build its own
 * item. Each unplanned row reads its price, volume, accident and delivery-restriction fields, and
 * its photo dates from a child table. It matches its service name against the organization's
 * catalogue, resolves reference-book GUIDs and uploads photos from folders supplied by the file
 * helper. Each unplanned row needs its data helper set before it reads its row.
 */
using GisGkhHttp.Model.FileData;
using GisGkhHttp.Model.Files.Enums;
using GisGkhHttp.Model.HouseManagment;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Model.Nsi;
using GisGkhHttp.Model.Nsi.Result;
using GisGkhHttp.Model.OrgSearchResult;
using FenveVik.Export;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GisGkhHttp.Data.HouseManagment
{
	/// <summary>
	/// Контекст полного фиксирования выполнения работ
	/// </summary>
	internal class DataWorkFixContext
	{
		/// <summary>
		/// Месяц
		/// </summary>
		public int? PeriodMonth { get; set; }

		/// <summary>
		/// Год
		/// </summary>
		public int? PeriodYear { get; set; }

		/// <summary>
		/// ФИАС дома
		/// </summary>
		public string HomeFias { get; set; }

		/// <summary>
		/// Адрес дома
		/// </summary>
		public string HomeAddress { get; set; }

		/// <summary>
		/// Помощник для данных
		/// </summary>
		private ProfileDataHelper DataHelper { get; set; }

		/// <summary>
		/// Плановые работы
		/// </summary>
		private List<DataWorkFixPlanned> PlannedWorks { get; set; }

		/// <summary>
		/// Внеплановые работы
		/// </summary>
		private List<DataWorkFixUnplanned> UnplaneedWorks { get; set; }

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="dataHelper">Доступ к данным</param>
		/// <param name="tuple">Данные для фиксирования выполнения работ</param>
		public DataWorkFixContext(ProfileDataHelper dataHelper, Tuple<string, string, int?, int?> tuple)
		{
			// The helper is assigned first because the row queries below and every row object
			// built from them read it through DataHelper.
			DataHelper = dataHelper;
			// Tuple order is address, FIAS, month, year; the address may be empty, and unplanned
			// photo folders are then looked up by FIAS instead.
			HomeAddress = tuple.Item1;
			HomeFias = tuple.Item2;
			PeriodMonth = tuple.Item3;
			PeriodYear = tuple.Item4;

			// Rows match only when FIAS, month and year all equal the context values; int?
			// equality treats two nulls as equal, so a null context month matches only rows whose
			// month is also null.
			PlannedWorks = DataHelper.Set.GetRows("MKDWORKFIXPLAN").Where(p => DataBase.GetDBValue<string>("MKDWORKFIX_HOMEFIAS", p) == HomeFias
					&& DataBase.GetDBValue<int?>("MKDWORKFIX_MONTH", p) == PeriodMonth
					&& DataBase.GetDBValue<int?>("MKDWORKFIX_YEAR", p) == PeriodYear)
				.Select(p => new DataWorkFixPlanned(DataHelper, p, this)).ToList();
			// Unplanned rows are built eagerly here, so their monthly-volume and photo-date reads
			// run during this constructor, and each copies address, FIAS and period from this
			// context.
			UnplaneedWorks = DataHelper.Set.GetRows("MKDWORKFIXUNPLAN").Where(p => DataBase.GetDBValue<string>("MKDWORKFIX_HOMEFIAS", p) == HomeFias
					&& DataBase.GetDBValue<int?>("MKDWORKFIX_MONTH", p) == PeriodMonth
					&& DataBase.GetDBValue<int?>("MKDWORKFIX_YEAR", p) == PeriodYear)
				.Select(p => new DataWorkFixUnplanned(DataHelper, p, this)).ToList();
		}

		/// <summary>
		/// Возвращает структуру для выполнения операции
		/// </summary>
		/// <param name="houseInfo">Информация о доме</param>
		/// <param name="allWorks">Справочник работ и услуг поставщика</param>
		public WorkFixing GetCreateData(HouseInfo houseInfo, OrgServiceData[] allWorks)
		{
			WorkFixing result = new WorkFixing();
			// Reporting periods come from the service by house GUID; an absent or empty list
			// aborts the whole build.
			ReportingPeriods reportingPeriods = DataHelper.Service.GetReportingPeriods(houseInfo.Guid);

			if (reportingPeriods.Periods == null || reportingPeriods.Periods.Count() == 0)
			{
				throw new Exception($"Для дома с ФИАС: \"{HomeFias}\" не найдено отчетных периодов");
			}

			// SingleOrDefault returns null when no period has this month and year, and it throws
			// InvalidOperationException if more than one does.
			ReportingPeriod reportingPeriod = reportingPeriods.Periods.Where(p => p.Period.Month == PeriodMonth
					&& p.Period.Year == PeriodYear).SingleOrDefault();

			if (reportingPeriod == null)
			{
				throw new Exception($"Не найден отчетный период \"{PeriodMonth}.{PeriodYear}\"");
			}
			else
			{
				result.ReportingPeriodGuid = reportingPeriod.Guid;
			}

			// The work plan is requested by the period's work list GUID and the year. The work
			// list is then loaded by the plan's own WorkListGuid, and both are handed to every
			// row.
			WorkPlanRequest workPlanRequest = new WorkPlanRequest
			{
				WorkListGuid = reportingPeriod.WorkListGuid,
				Year = PeriodYear
			};

			WorkPlan workPlan = DataHelper.Service.GetWorkPlans(workPlanRequest).WorkPlan;
			WorkList workList = DataHelper.Service.GetWorkList(workPlan.WorkListGuid);

			// Planned items are built before unplanned ones. An exception from any row aborts the
			// whole structure, even if earlier unplanned rows have already uploaded files.
			result.PlannedWorkList = PlannedWorks.Select(p => p.GetCreateData(workPlan, workList)).ToArray();
			result.UnplannedWorkList = UnplaneedWorks.Select(p => p.GetCreateData(workPlan, workList, allWorks)).ToArray();

			return result;
		}
	}

	/// <summary>
	/// Фиксирование выполнения внеплановой работы
	/// </summary>
	public class DataWorkFixUnplanned
	{
		/// <summary>
		/// Помощник для данных
		/// </summary>
		private ProfileDataHelper dataHelper;

		/// <summary>
		/// Наименование услуги
		/// </summary>
		public string ServiceName { get; set; }

		/// <summary>
		/// Цена
		/// </summary>
		public double? Price { get; set; }

		/// <summary>
		/// Объем
		/// </summary>
		public double? Amount { get; set; }

		/// <summary>
		/// Стоимость
		/// </summary>
		public double? TotalCost { get; set; }

		/// <summary>
		/// Объект аварии
		/// </summary>
		public string AccidentObject { get; set; }

		/// <summary>
		/// Причина аварии
		/// </summary>
		public string AccidentReason { get; set; }

		/// <summary>
		/// Вид коммунальной инфраструктуры
		/// </summary>
		public string AccidentServiceType { get; set; }

		/// <summary>
		/// Коммунальный ресурс
		/// </summary>
		public string DeliveryRestrictionResource { get; set; }

		/// <summary>
		/// Организация
		/// </summary>
		public string DeliveryRestrictionOrgId { get; set; }

		/// <summary>
		/// Информация
		/// </summary>
		public string Commentary { get; set; }

		/// <summary>
		/// Даты фотографий аддитивного выполнения работ
		/// </summary>
		public DateTime?[] PhotoDates { get; set; }

		/// <summary>
		/// Объёмы выполнения работы
		/// </summary>
		public DataMonthlyFixedUnplannedWork MonthlyFixedWorks { get; set; }

		/// <summary>
		/// ФИАС дома
		/// </summary>
		private string HomeFias { get; set; }

		/// <summary>
		/// Период месяц
		/// </summary>
		private int PeriodMonth { get; set; }

		/// <summary>
		/// Период год
		/// </summary>
		private int PeriodYear { get; set; }

		/// <summary>
		/// Адрес дома
		/// </summary>
		private string HomeAddress { get; set; }

		/// <summary>
		/// Конструктор
		/// </summary>
		internal DataWorkFixUnplanned(ProfileDataHelper dataHelper, DBSetExtension.DBRow row, DataWorkFixContext context)
		{
			// dataHelper must be set before FillFromRow, which uses it for the monthly volumes and
			// the photo-date rows.
			this.dataHelper = dataHelper;
			FillFromRow(row);
			HomeAddress = context.HomeAddress;
			HomeFias = context.HomeFias;
			// Value throws InvalidOperationException when the context period is null, so an
			// unplanned row can only be built for a context with both month and year.
			PeriodMonth = context.PeriodMonth.Value;
			PeriodYear = context.PeriodYear.Value;
		}

		/// <summary>
		/// Заполняет данные из записи таблицы
		/// </summary>
		/// <param name="row">Запись таблицы</param>
		private void FillFromRow(DBSetExtension.DBRow row)
		{
			ServiceName = DataBase.GetDBValue<string>("MKDWORKFIXUNPLAN_SERVICE", row);
			Price = DataBase.GetDBValue<double?>("MKDWORKFIXUNPLAN_PRICE", row);
			Amount = DataBase.GetDBValue<double?>("MKDWORKFIXUNPLAN_VOLUME", row);
			AccidentObject = DataBase.GetDBValue<string>("MKDWORKFIXUNPLAN_ACCSUBJ", row);
			AccidentReason = DataBase.GetDBValue<string>("MKDWORKFIXUNPLAN_ACCREAS", row);
			AccidentServiceType = DataBase.GetDBValue<string>("MKDWORKFIXUNPLAN_ACCSERV", row);
			DeliveryRestrictionResource = DataBase.GetDBValue<string>("MKDWORKFIXUNPLAN_DELRES", row);
			DeliveryRestrictionOrgId = DataBase.GetDBValue<string>("MKDWORKFIXUNPLAN_DELORG", row);
			Commentary = DataBase.GetDBValue<string>("MKDWORKFIXUNPLAN_COMMENT", row);
			MonthlyFixedWorks = new DataMonthlyFixedUnplannedWork(dataHelper, row);
			TotalCost = DataBase.GetDBValue<double?>("MKDWORKFIXUNPLAN_COST", row);

			// Photo dates are child rows of UNPLANPHOTODATES linked by this row's key; a date may
			// be null, and the array is empty when no child rows exist.
			object keyValue = DataBase.GetDBValue<object>("MKDWORKFIXUNPLAN_ID", row);
			var photoDatesData = dataHelper.Set.GetRows("UNPLANPHOTODATES", "MKDWORKFIXUNPLAN_ID", keyValue);
			PhotoDates = photoDatesData.Select(p => DataBase.GetDBValue<DateTime?>("UNPLANPHOTODATES_DT", p)).ToArray();
		}

		/// <summary>
		/// Возвращает структуру для выполнения операции
		/// </summary>
		/// <param name="workPlan">План работ</param>
		/// <param name="workList">Перечень работ</param>
		/// <param name="allWorks">Справочник работ и услуг организации</param>
		internal UnplannedWork GetCreateData(WorkPlan workPlan, WorkList workList, OrgServiceData[] allWorks)
		{
			// Only an active catalogue entry whose work name equals ServiceName exactly is
			// accepted; SingleOrDefault throws if two active entries share the name.
			OrgServiceData unplannedWork = allWorks.Where(p => p.WorkName == ServiceName && p.Status == NsiStatus.ACTIVE).SingleOrDefault();

			if (unplannedWork == null)
			{
				throw new Exception($"В справочнике работ и услуг организации не найдена актуальная запись с наименованием: \"{ServiceName}\"");
			}

			UnplannedWork result = new UnplannedWork
			{
				FactPrice = Price,
				FactAmount = Amount,
				FactTotalCost = TotalCost,
				MonthlyFixedWork = MonthlyFixedWorks.GetCreateData(),
				Work = new Work
				{
					Code = unplannedWork.Code,
					Guid = unplannedWork.Guid
				},
				WorkType = new WorkType
				{
					Code = unplannedWork.ServiceType.Code,
					Guid = unplannedWork.ServiceType.Guid
				}
			};

			// When any of price, amount or monthly count is present, the total is recomputed. The
			// lifted product is null if any factor is null, and GetValueOrDefault then gives 0.
			// Example: price 120.5, amount 3 and count 2 give 361.5 × 2 = 723. Price 120.5 with no
			// amount gives 0. Only when all three are null is the stored TotalCost kept.
			if (result.FactPrice != null || result.FactAmount != null || result.MonthlyFixedWork.Count != null)
			{
				result.FactTotalCost = Math.Round((result.FactPrice * result.FactAmount * result.MonthlyFixedWork.Count).GetValueOrDefault(), 4);
			}
			else
			{
				result.FactTotalCost = TotalCost;
			}

			result.Comment = Commentary;

			// Accident fields are applied only for the emergency-works service type; for other
			// types they are read from the row but not sent.
			if (unplannedWork.ServiceType.ServiceName == "Аварийные работы")
			{
				if (!string.IsNullOrEmpty(AccidentReason))
				{
					result.AccidentReason = AccidentReason;
				}

				if (!string.IsNullOrEmpty(AccidentObject))
				{
					// Single throws unless exactly one reference-book accident object has this
					// exact name.
					NsiAccidentObject accidentObject = dataHelper.Service.GetNsiHouseAccidentObjects().Where(p => p.AccidentObject == AccidentObject)
						.Single();

					result.AccidentObject = new AccidentObject
					{
						Guid = accidentObject.Guid
					};
				}

				// A municipal service is attached only for these two accident object names, and
				// its lookup also needs exactly one match by name.
				if (AccidentObject == "Объект коммунальной инфраструктуры" || AccidentObject == "Объект инженерной инфраструктуры")
				{
					if (!string.IsNullOrEmpty(AccidentServiceType))
					{
						Model.Nsi.Result.MunicipalService municipalService = dataHelper.Service.GetNsiDeviceMunicipalServices().Where(p => p.Name == AccidentServiceType)
							.Single();

						result.MunicipalService = new Model.HouseManagment.MunicipalService
						{
							Guid = municipalService.Guid
						};
					}
				}
			}

			// Delivery-restriction fields are applied only for the supply-restriction service
			// type.
			if (unplannedWork.ServiceType.ServiceName == "По ограничениям поставки")
			{
				if (!string.IsNullOrEmpty(DeliveryRestrictionResource))
				{
					Model.Nsi.Result.MunicipalResource municipalResource = dataHelper.Service.GetNsiDeviceMunicipalResources().Where(p => p.MunicipalResourceName == DeliveryRestrictionResource)
						.Single();

					result.MunicipalResource = new Model.HouseManagment.MunicipalResource
					{
						Guid = municipalResource.Guid
					};
				}

				if (!string.IsNullOrEmpty(DeliveryRestrictionOrgId))
				{
					// The stored identifier is passed as the search key; a null result stops the
					// build with an error that names that identifier.
					OrganizationSearchResult organizationSearchResult = dataHelper.Service.SearchOrg(DeliveryRestrictionOrgId);
					if (organizationSearchResult == null)
					{
						throw new Exception("Не найдена организации с идентификатором " + DeliveryRestrictionOrgId);
					}
					else
					{
						result.MunicipalResourceSupplierGuid = organizationSearchResult.Guid;
					}
				}
			}

			// Photos are uploaded last, so no file is sent when any lookup above throws.
			result.Photos = UploadPhotos();

			return result;
		}

		/// <summary>
		/// Выгружает файл в ПОД и формирует объект фотографии
		/// </summary>
		/// <param name="filePath">Путь к файлу</param>
		/// <param name="photoDate">Дата</param>
		private Photo UploadPhoto(string filePath, DateTime? photoDate = null)
		{
			// The returned file metadata is copied into the attachment. Guid stays null, and
			// WorkDate is set only when a date is given, so undated photos carry none.
			FileData file = dataHelper.Service.UploadFile(FileContext.homemanagement, filePath);

			Photo result = new Photo
			{
				Guid = null,
				WorkDate = photoDate != null ? new WorkDate { Date = photoDate } : null,
				Attachment = new Attachment
				{
					ContentGuid = file.FileInfo.ContentGuid,
					ContentType = file.FileInfo.ContentType,
					FileName = file.FileInfo.FileName,
					FileSize = file.FileInfo.FileSize
				}
			};

			return result;
		}

		/// <summary>
		/// Выгружает фотографии в ПОД
		/// </summary>
		private Photo[] UploadPhotos()
		{
			List<Photo> photos = new List<Photo>();

			// Each photo date has its own folder, built from the address (or the FIAS when the
			// address is empty), the period and the service name. A missing or empty folder is an
			// error.
			foreach (var photoDate in PhotoDates)
			{
				string[] filePaths = null;
				string filesPath = string.Empty;
				if (string.IsNullOrEmpty(HomeAddress))
				{
					filesPath = dataHelper.FileHelper.GetUnplannedWorkFixDatePhoto(HomeFias, PeriodMonth.ToString(), PeriodYear.ToString(), ServiceName, photoDate);
				}
				else
				{
					filesPath = dataHelper.FileHelper.GetUnplannedWorkFixDatePhoto(HomeAddress, PeriodMonth.ToString(), PeriodYear.ToString(), ServiceName, photoDate);
				}

				// Directory.Exists returns false for a null or invalid path, so such a path also
				// reaches the error below.
				if (Directory.Exists(filesPath))
				{
					filePaths = Directory.GetFiles(filesPath);
				}

				if (filePaths == null || filePaths.Length == 0)
				{
					throw new Exception("Отсутсвуют необходимый файл по пути " + filesPath);
				}

				// Every file in the folder is uploaded with that date. GetFiles without options
				// lists only the top level, so subfolders are not searched.
				foreach (var filePath in filePaths)
				{
					photos.Add(UploadPhoto(filePath, photoDate));
				}
			}

			{
				// The undated folder is built with a null date and is optional: if it is missing
				// or empty, nothing is added. Its files follow the dated ones in the result.
				string[] filePaths = null;
				string filesPath = string.Empty;
				if (string.IsNullOrEmpty(HomeAddress))
				{
					filesPath = dataHelper.FileHelper.GetUnplannedWorkFixDatePhoto(HomeFias, PeriodMonth.ToString(), PeriodYear.ToString(), ServiceName, null);
				}
				else
				{
					filesPath = dataHelper.FileHelper.GetUnplannedWorkFixDatePhoto(HomeAddress, PeriodMonth.ToString(), PeriodYear.ToString(), ServiceName, null);
				}

				if (Directory.Exists(filesPath))
				{
					filePaths = Directory.GetFiles(filesPath);
				}

				if (filePaths != null && filePaths.Length != 0)
				{
					foreach (var filePath in filePaths)
					{
						photos.Add(UploadPhoto(filePath, null));
					}
				}
			}

			return photos.ToArray();
		}
	}
}

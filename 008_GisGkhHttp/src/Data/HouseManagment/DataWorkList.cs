using GisGkhHttp.Model.HouseManagment;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Model.Nsi;
using GisGkhHttp.Model.Nsi.Result;
using GisGkhHttp.Model.OrgSearchResult;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhHttp.Data.HouseManagment
{
	/// <summary>
	/// Работы
	/// </summary>
	internal class DataWorkList : DataBase, IEquatable<DataWorkList>
	{
		/// <summary>
		/// ФИАС дома
		/// </summary>
		public string HomeFias { get; set; }

		/// <summary>
		/// Начало периода месяц
		/// </summary>
		public int? StartPeriodMonth { get; set; }

		/// <summary>
		/// Начало периода год
		/// </summary>
		public int? StartPeriodYear { get; set; }

		/// <summary>
		/// Конец периода месяц
		/// </summary>
		public int? EndPeriodMonth { get; set; }

		/// <summary>
		/// Конец периода год
		/// </summary>
		public int? EndPeriodYear { get; set; }

		/// <summary>
		/// Список работ
		/// </summary>
		public List<DataWork> WorkList { get; set; }

		/// <summary>
		/// Статус плана работ
		/// </summary>
		public WorkListStatus Status { get; set; }

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="row">Строка данных из базы</param>
		public DataWorkList(ProfileDataHelper dataHelper, DBSetExtension.DBRow row)
			: base(dataHelper, row)
		{
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="workList">План работ</param>
		/// <param name="homeFias">ФИАС дома</param>
		public DataWorkList(ProfileDataHelper dataHelper, GisGkhHttp.Model.HouseManagment.WorkList workList, string homeFias)
			: base(dataHelper)
		{
			HomeFias = homeFias;
			StartPeriodMonth = workList.Period.From.Month;
			StartPeriodYear = workList.Period.From.Year;
			EndPeriodMonth = workList.Period.To.Month;
			EndPeriodYear = workList.Period.To.Year;
			Status = workList.Status.Value;
			WorkList = workList.WorkListItems.Select(p => new DataWork(dataHelper, p)).ToList();
		}

		/// <summary>
		/// Возвращает структуру для выполнения операции
		/// </summary>
		/// <param name="houseInfo">Информация о доме</param>
		/// <param name="allWorks">Справочник услуг и работ организации</param>
		public WorkList GetCreateData(HouseInfo houseInfo, OrgServiceData[] allWorks)
		{
			WorkList result = new WorkList();
			result.HouseGuid = houseInfo.Guid;
			result.Period = new Period();
			result.Period.From = new From { Month = StartPeriodMonth.Value, Year = StartPeriodYear.Value };
			result.Period.To = new To { Month = EndPeriodMonth.Value, Year = EndPeriodYear.Value };
			result.WorkListItems = WorkList.Select(p => p.GetCreateData(allWorks)).ToArray();

			return result;
		}

		/// <summary>
		/// Заполняет данные из записи таблицы
		/// </summary>
		/// <param name="row">Запись таблицы</param>
		public override void FillFromRow(DBSetExtension.DBRow row)
		{
			// Rows loaded from the database are always treated as approved, so Equals against a
			// portal list also compares that status.
			Status = WorkListStatus.APPROVED;
			HomeFias = GetDBValue<string>("MKDWORKLIST_HOMEFIAS");
			// GetDBValue<int> is assigned into int?, so the null checks below can only fire if
			// GetDBValue itself returns nothing convertible. Whatever it yields for an empty
			// column decides this.
			StartPeriodMonth = GetDBValue<int>("MKDWORKLIST_STARTMONTH");
			StartPeriodYear = GetDBValue<int>("MKDWORKLIST_STARTYEAR");
			EndPeriodMonth = GetDBValue<int>("MKDWORKLIST_ENDMONTH");
			EndPeriodYear = GetDBValue<int>("MKDWORKLIST_ENDYEAR");
			object keyValue = GetDBValue<object>("MKDWORKLIST_ID");
			// Services are child rows linked by this list's key. An empty set fails the check at
			// the end.
			var work = ProfileDataHelper.Set.GetRows("MKDSERVICELIST", "MKDWORKLIST_ID", keyValue);
			WorkList = work.Select(p => new DataWork(ProfileDataHelper, p)).ToList();

			if (string.IsNullOrEmpty(HomeFias))
			{
				throw new Exception("Не заполнено обязательное поле \"ФИАС Дома\"");
			}

			if (StartPeriodMonth == null)
			{
				throw new Exception("Не заполнено обязательное поле \"Начало периода месяц\"");
			}

			if (StartPeriodYear == null)
			{
				throw new Exception("Не заполнено обязательное поле \"Начало периода год\"");
			}

			if (EndPeriodMonth == null)
			{
				throw new Exception("Не заполнено обязательное поле \"Конец периода месяц\"");
			}

			if (EndPeriodYear == null)
			{
				throw new Exception("Не заполнено обязательное поле \"Конец периода год\"");
			}

			if (WorkList == null || WorkList.Count == 0)
			{
				throw new Exception("Отсутствуют заполненные услуги.");
			}
		}

		/// <summary>
		/// Проверяет не пересекается ли выбранный период с отчетными
		/// </summary>
		/// <param name="currentHouse">Текущий дом</param>
		/// <param name="allWorks">Справочник услуг и работ организации</param>
		public bool CheckingDates(HouseData currentHouse, OrgServiceData[] allWorks)
		{
			int? monthManagementContract = null, yearManagementContract = null;

			if (!string.IsNullOrEmpty(currentHouse.ManagementContractDate))
			{
				// Convert.ToDateTime uses the current culture and throws on a string it cannot
				// parse.
				monthManagementContract = Convert.ToDateTime(currentHouse.ManagementContractDate).Month;
				yearManagementContract = Convert.ToDateTime(currentHouse.ManagementContractDate).Year;
			}

			// A building with no contract date is always reported as not fitting.
			if (monthManagementContract == null || yearManagementContract == null)
			{
				return false;
			}

			// A contract date later than the start period (by year, then month) rejects. Example:
			// contract 05.2021 or 02.2021 against a start of 03.2020 returns false.
			if (yearManagementContract > StartPeriodYear
				|| (yearManagementContract == StartPeriodYear && monthManagementContract > StartPeriodMonth))
			{
				return false;
			}
			return true;
		}

		#region IEquatable
		/// <summary>
		/// other must not be null; it is dereferenced at once. Works are compared after sorting by
		/// Name, so their order does not matter, but DataWork must itself implement equality for
		/// SequenceEqual to compare content.
		/// </summary>
		public bool Equals(DataWorkList other)
		{
			if (StartPeriodMonth != other.StartPeriodMonth)
				return false;

			if (StartPeriodYear != other.StartPeriodYear)
				return false;

			if (EndPeriodMonth != other.EndPeriodMonth)
				return false;

			if (EndPeriodYear != other.EndPeriodYear)
				return false;

			if (HomeFias != other.HomeFias)
				return false;

			if (!WorkList.OrderBy(t => t.Name).SequenceEqual(other.WorkList.OrderBy(t => t.Name)))
				return false;

			if (Status != other.Status)
				return false;

			return true;
		}
		#endregion
	}
}

/*
 * Holds a fixed, in-code table of column descriptions for several spreadsheet tabs and offers
 * lookups over it. Each OJFDataScheme instance builds its own list through the static
 * GetColumnDesc when the ColumnList initializer runs. The constructor then derives SheetNames from
 * that list. GetColumnList returns one tab's entries sorted by ColumnIndex, minus three excluded
 * codes. GetCheckingColumn, GetColumnByCode and GetColumnByPrefix each pick a single entry, and
 * NextRow resets every entry with a positive MaxColumnCount. The ColumnDescription objects are
 * shared by ColumnList and every list derived from it, so state changed through one is seen
 * through all.
 */
namespace GkhImport.DataTranferScheme
{
	using System.Collections.Generic;
	using System.Linq;

	using GkhImport.Export;
	using Newtonsoft.Json;

	/// <summary>
	/// Scheme object that owns the column table for one run. Nothing is static except the builder,
	/// so two instances never share ColumnDescription objects or their per-row state. The whole
	/// table is rebuilt on every construction, which costs a few hundred allocations per instance.
	/// </summary>
	public class OJFDataScheme
	{
		/// <summary>
		/// Список вкладок
		/// </summary>
		public List<string> SheetNames { get; private set; }

		/// <summary>
		/// Recomputes SheetNames from the current contents of ColumnList. Because ColumnList is a
		/// mutable List, entries added or removed after construction are not reflected in
		/// SheetNames until Init is called again. Calling it more than once simply replaces the
		/// list with a fresh one.
		/// </summary>
		public void Init()
		{
			// Distinct collapses the many entries per tab into one name each. For the table built
			// below, the distinct tab names are the six first arguments of the constructor calls,
			// such as ОЖФДопИнф and ЛифтыОЖФ, so SheetNames holds six strings.
			SheetNames = ColumnList.Select(x => x.SheetName).Distinct().ToList();
		}

		/// <summary>
		/// The get-only auto-property initializer runs before the constructor body, so the list is
		/// already filled when the constructor calls Init. Get-only only stops the reference from
		/// being replaced. The list itself can still be modified by any caller that holds the
		/// instance.
		/// </summary>
		public List<ColumnDescription> ColumnList { get; } = GetColumnDesc();

		/// <summary>
		/// Construction does two things in a fixed order: the ColumnList initializer builds the
		/// table, then Init derives SheetNames from it. Swapping that order would be impossible
		/// here, because the initializer always runs first, which is what makes SheetNames valid
		/// right after construction.
		/// </summary>
		public OJFDataScheme()
		{
			// Without this call SheetNames would stay null, since its setter is private and
			// nothing else in the class assigns it.
			Init();
		}

		/// <summary>
		/// Walks the whole table and calls ResetColumnValue on each entry whose MaxColumnCount is
		/// above zero. Entries with a count of zero or less are left untouched. The reset acts on
		/// the shared ColumnDescription objects, so lists already returned by GetColumnList see the
		/// reset values too.
		/// </summary>
		public void NextRow()
		{
			// FindAll builds a new list first, so the loop does not enumerate ColumnList directly.
			// ResetColumnValue could therefore change ColumnList without breaking the iteration.
			// Entries built below with ValueToColumnFix or FieldToColumn pass 0 as the sixth
			// argument, while every ValueToColumnVar entry passes a value from 2 to 7.
			foreach (var l in ColumnList.FindAll(x => x.MaxColumnCount > 0))
			{
				l.ResetColumnValue();
			}
		}

		/// <summary>
		/// Returns a new list holding the entries of one tab, sorted ascending by ColumnIndex.
		/// OrderBy is a stable sort, so entries that tie on ColumnIndex keep the order in which
		/// GetColumnDesc added them. An unknown or null sheet name yields an empty list, not null.
		/// The returned list is separate from ColumnList, but its elements are the same objects.
		/// </summary>
		public List<ColumnDescription> GetColumnList(string sheetName)
		{
			// The comparison is an ordinal string equality, so a tab name that differs only in
			// case or has extra whitespace matches nothing.
			var lc = ColumnList.FindAll(x => x.SheetName == sheetName).OrderBy(x => x.ColumnIndex).ToList();
			//// удаляем поля которые мы не будем выгружать
			lc.Remove(lc.FirstOrDefault(f => f.ColCodeBase == "20168"));
			// When no entry carries the code, FirstOrDefault returns null and List.Remove(null)
			// finds nothing and returns false, so tabs without these codes pass through unchanged.
			// The three codes 20168, 20024 and 20170 appear only in entries whose first argument
			// is ОЖФДопИнф. Remove deletes only the first matching element, which is the same one
			// FirstOrDefault picked.
			lc.Remove(lc.FirstOrDefault(f => f.ColCodeBase == "20024"));
			lc.Remove(lc.FirstOrDefault(f => f.ColCodeBase == "20170"));

			// The caller gets an independent list: adding or removing items in it does not touch
			// ColumnList.
			return lc;
		}

		/// <summary>
		/// Находит столбец с нужным кодом
		/// </summary>
		/// <param name="code">Код по реформагкх</param>
		/// <returns>Вернет найденный столбец, или null </returns>
		public ColumnDescription GetColumnByCode(string code)
		{
			// List.Find scans in insertion order and returns the first entry whose ColCodeBase
			// equals the code. If there is no match it returns null, so callers must check the
			// result. The scan covers every tab, unlike GetColumnList, and includes the three
			// codes that GetColumnList strips out.
			var c = ColumnList.Find(x => x.ColCodeBase == code);
			return c;
		}

		/// <summary>
		/// Находит столбец с нужным префиксом
		/// </summary>
		/// <param name="prefix">Префикс Excel</param>
		/// <returns>столбец описания</returns>
		public ColumnDescription GetColumnByPrefix(string prefix)
		{
			// Same linear first-match search as GetColumnByCode, keyed on ExcelColNamePrefix
			// instead. When several entries share a prefix, the one added earliest in
			// GetColumnDesc wins. When none match, the result is null.
			var c = ColumnList.Find(x => x.ExcelColNamePrefix == prefix);
			return c;
		}

		/// <summary>
		/// Узнать первый обязательный столбец для вкладки.
		/// </summary>
		/// <param name="sheetName">Вкладка Excel </param>
		/// <returns>Первый по очертедности столбец, или первый попавший</returns>
		public ColumnDescription GetCheckingColumn(string sheetName)
		{
			//// Попадаем на обязательный столбец.
			var colDesc =
				ColumnList
					.FindAll(x => x.SheetName == sheetName && x.Mandatory)
					.OrderBy(x => x.ColumnIndex).FirstOrDefault()
					?? (
							ColumnList
							.FindAll(x => x.SheetName == sheetName) //// иначе берем первый столбец.
							.OrderBy(x => x.ColumnIndex).FirstOrDefault()
						);
			// Sorts the tab's Mandatory entries by ColumnIndex and takes the first; only when
			// there are none does it fall back to the tab's lowest-index entry of any kind. For
			// example, with mandatory entries at indexes 4 and 2 the result is the one at 2. With
			// no mandatory entries but columns at 3 and 7, the result is the one at 3. For an
			// unknown tab both branches are empty and the method returns null.
			return colDesc;
		}

		/// <summary>
		/// Builds the full table as one flat list, grouped into contiguous runs by the first
		/// constructor argument. Each call passes eleven positional values: four strings, a
		/// ColumnDescriptionType, an int, a bool, three strings and a string array. The order of
		/// additions matters, because both the stable sort in GetColumnList and the first-match
		/// lookups depend on it.
		/// </summary>
		private static List<ColumnDescription> GetColumnDesc()
		{
			// A plain List is used and returned as is. Its order is the only tie-breaker the
			// lookups in this class use.
			var list = new List<ColumnDescription>();

			// First entry of the ОЖФДопИнф block. This entry and the next fifteen all pass 3 as
			// the second argument, so within this tab they tie and keep this insertion order after
			// sorting. The header array here, like every one below, holds exactly five strings;
			// unused levels are left empty. The "%" in the eighth position accompanies a header
			// ending in ", %".
			list.Add(new ColumnDescription(
				"ОЖФДопИнф", 3, "MKDSPECIFIED", "19229", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Тип дома - Многоквартирный", "Общий износ здания, %", "", "" }));
			// Its header uses four of the five levels, nesting the common-property area under the
			// building-area heading. The eighth argument is empty, unlike the neighbouring wear
			// entry above.
			list.Add(new ColumnDescription(
					"ОЖФДопИнф", 3, "MKDSPECIFIED", "21820", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
					"MKDSPECIFIED_CODE",
					new[]
					{
						"", "Тип дома - Многоквартирный",
						"Площадь здания (многоквартирного дома), в том числе:",
						"Общая площадь помещений, входящих в состав общего имущества в многоквартирном доме", ""
					}));
			list.Add(new ColumnDescription(
					"ОЖФДопИнф", 3, "MKDSPECIFIED", "20815", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
					"MKDSPECIFIED_CODE",
					new[]
					{
						"", "Тип дома - Многоквартирный",
						"Дата документа, подтверждающего  соответствие параметров построенных, реконструированных домов проектной документации",
						"", ""
					}));
			list.Add(new ColumnDescription(
					"ОЖФДопИнф", 3, "MKDSPECIFIED", "20816", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
					"MKDSPECIFIED_CODE",
					new[]
					{
						"", "Тип дома - Многоквартирный",
						"Номер документа, подтверждающего  соответствие параметров построенных, реконструированных домов проектной документации",
						"", ""
					}));
			// Code 20168 is one of the three that GetColumnList removes. The entry stays in
			// ColumnList, so GetColumnByCode("20168") still finds it.
			list.Add(new ColumnDescription(
					"ОЖФДопИнф", 3, "MKDSPECIFIED", "20168", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
					"MKDSPECIFIED_CODE",
					new[]
					{
						"", "Тип дома - Многоквартирный",
						"Документы, подтверждающие соответствие параметров построенных, реконструированных домов проектной документации",
						"", ""
					}));
			list.Add(new ColumnDescription(
					"ОЖФДопИнф", 3, "MKDSPECIFIED", "20169", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
					"MKDSPECIFIED_CODE",
					new[] { "", "Тип дома - Многоквартирный", "Наличие факта проведения энергетического обследования", "", "" }));
			list.Add(new ColumnDescription(
					"ОЖФДопИнф", 3, "MKDSPECIFIED", "11053", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
					"MKDSPECIFIED_CODE",
					new[] { "", "Тип дома - Многоквартирный", "Дата проведения энергетического обследования", "", "" }));
			list.Add(new ColumnDescription(
					"ОЖФДопИнф", 3, "MKDSPECIFIED", "11052", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
					"MKDSPECIFIED_CODE",
					new[] { "", "Тип дома - Многоквартирный", "Класс энергетической эффективности здания", "", "" }));
			list.Add(new ColumnDescription(
					"ОЖФДопИнф", 3, "MKDSPECIFIED", "20817", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
					"MKDSPECIFIED_CODE",
					new[] { "", "Тип дома - Многоквартирный", "Дата документа, подтверждающего класс энергетической эффективности", "", "" }));
			list.Add(new ColumnDescription(
					"ОЖФДопИнф", 3, "MKDSPECIFIED", "20818", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
					"MKDSPECIFIED_CODE",
					new[] { "", "Тип дома - Многоквартирный", "Номер документа, подтверждающего класс энергетической эффективности", "", "" }));
			// Code 20024, the second of the codes GetColumnList strips. Its header (documents
			// confirming the energy-efficiency class) pairs with the date and number entries 20817
			// and 20818 just above, which are kept.
			list.Add(new ColumnDescription(
				"ОЖФДопИнф", 3, "MKDSPECIFIED", "20024", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Тип дома - Многоквартирный", "Документы, подтверждающие класс энергетической эффективности", "", "" }));
			list.Add(new ColumnDescription(
				"ОЖФДопИнф", 3, "MKDSPECIFIED", "20062", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Тип дома - Многоквартирный", "Наличие факта признания многоквартирного дома аварийным", "", "" }));
			list.Add(new ColumnDescription(
				"ОЖФДопИнф", 3, "MKDSPECIFIED", "20025", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Тип дома - Многоквартирный", "Основание признания многоквартирного дома аварийным", "", "" }));
			list.Add(new ColumnDescription(
				"ОЖФДопИнф", 3, "MKDSPECIFIED", "13026", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Тип дома - Многоквартирный", "Дата документа, содержащего решение о признании многоквартирного дома аварийным", "", "" }));
			list.Add(new ColumnDescription(
				"ОЖФДопИнф", 3, "MKDSPECIFIED", "14526", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Тип дома - Многоквартирный", "Номер документа, содержащего решение о признании многоквартирного дома аварийным", "", "" }));
			// Code 20170, the last of the three excluded codes, and the last entry in this block
			// that passes 3 as its second argument. From here the second argument rises one step
			// per entry: 4, 5, 6 and so on.
			list.Add(new ColumnDescription(
				"ОЖФДопИнф", 3, "MKDSPECIFIED", "20170", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Тип дома - Многоквартирный", "Документ, содержащий решение о признании многоквартирного дома аварийным", "", "" }));
			list.Add(new ColumnDescription(
				"ОЖФДопИнф", 4, "MKDSPECIFIED", "12502", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Тип дома - Многоквартирный", "Количество лифтов, шт", "", "" }));
			list.Add(new ColumnDescription(
				"ОЖФДопИнф", 5, "MKDSPECIFIED", "11532", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Тип дома - Многоквартирный", "Количество нежилых помещений, шт", "", "" }));
			list.Add(new ColumnDescription(
				"ОЖФДопИнф", 6, "MKDSPECIFIED", "10031", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Тип дома - Многоквартирный", "Количество подъездов в многоквартирном доме, шт", "", "" }));
			list.Add(new ColumnDescription(
				"ОЖФДопИнф", 7, "MKDSPECIFIED", "11920", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Тип дома - Многоквартирный", "Количество жилых помещений (квартир), кварт", "", "" }));
			list.Add(new ColumnDescription(
				"ОЖФДопИнф", 8, "MKDSPECIFIED", "17023", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Тип дома - Многоквартирный", "Общежитие", "", "" }));
			list.Add(new ColumnDescription(
				"ОЖФДопИнф", 9, "MKDSPECIFIED", "20147", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Тип дома - Многоквартирный", "Тип общежития", "", "" }));
			// First ValueToColumnVar entry in the table, and with it the first nonzero sixth
			// argument (5). NextRow resets only entries with MaxColumnCount above zero, and only
			// entries of this type carry a nonzero value in that position.
			list.Add(new ColumnDescription(
				"ОЖФДопИнф", 10, "MKDSPECIFIED", "11527", ColumnDescriptionType.ValueToColumnVar, 5, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Тип дома - Многоквартирный", "Год постройки", "", "" }));
			// Second argument 16 with a sixth argument of 5. The next entry is placed at 16 + 5 =
			// 21, so this entry's numbers span 16 through 20 before the next column number is
			// used.
			list.Add(new ColumnDescription(
				"ОЖФДопИнф", 16, "MKDSPECIFIED", "13027", ColumnDescriptionType.ValueToColumnVar, 5, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Тип дома - Многоквартирный", "Год проведения реконструкции (при наличии информации в технической документации)", "", "" }));
			list.Add(new ColumnDescription(
				"ОЖФДопИнф", 21, "MKDSPECIFIED", "11528", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Тип дома - Многоквартирный", "Серия, тип проекта здания", "", "" }));
			list.Add(new ColumnDescription(
				"ОЖФДопИнф", 22, "MKDSPECIFIED", "20064", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Тип дома - Многоквартирный", "Наличие приспособлений в многоквартирном доме в подъезде для нужд маломобильных групп населения", "", "" }));
			list.Add(new ColumnDescription(
				"ОЖФДопИнф", 23, "MKDSPECIFIED", "11019", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Тип дома - Многоквартирный", "Дата приватизации первого жилого помещения", "", "" }));
			list.Add(new ColumnDescription(
				"ОЖФДопИнф", 24, "MKDSPECIFIED", "20065", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Тип дома - Многоквартирный", "Дата, на которую установлен износ здания", "", "" }));
			list.Add(new ColumnDescription(
				"ОЖФДопИнф", 25, "MKDSPECIFIED", "20145", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Тип дома - Многоквартирный", "Площадь здания (многоквартирного дома)", "Общая площадь помещений общего пользования в многоквартирном доме, кв.м", "" }));
			list.Add(new ColumnDescription(
				"ОЖФДопИнф", 26, "MKDSPECIFIED", "14532", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Тип дома - Многоквартирный", "Площадь здания (многоквартирного дома)", "Общая площадь нежилых помещений, за исключением помещений общего пользования, кв.м", "" }));
			list.Add(new ColumnDescription(
				"ОЖФДопИнф", 27, "MKDSPECIFIED", "19924", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Тип дома - Многоквартирный", "Площадь здания (многоквартирного дома)", "Общая площадь жилых помещений, кв.м.", "" }));
			// Same spacing pattern: second argument 28 with 5 in the sixth position, and the next
			// entry sits at 28 + 5 = 33. Its header names the land-plot cadastral numbers under
			// the "Земельный участок" group, next to the plot-area entry that follows.
			list.Add(new ColumnDescription(
				"ОЖФДопИнф", 28, "MKDSPECIFIED", "14023", ColumnDescriptionType.ValueToColumnVar, 5, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Тип дома - Многоквартирный", "Земельный участок", "Кадастровые номера земельного участка", "" }));
			list.Add(new ColumnDescription(
				"ОЖФДопИнф", 33, "MKDSPECIFIED", "14099", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Тип дома - Многоквартирный", "Земельный участок", "Площадь земельного участка, кв.м", "" }));
			// Second argument jumps from 33 to 48, and no entry in this block uses the numbers
			// between them. This is the last ОЖФДопИнф entry; the ВнутрСистемыОЖФ block starts
			// right after it.
			list.Add(new ColumnDescription(
				"ОЖФДопИнф", 48, "MKDSPECIFIED", "20819", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
					"", "Тип дома - Многоквартирный",
					"Другие конструктивные элементы дома", "Наличие подземного паркинга", ""
				}));
			// Start of the ВнутрСистемыОЖФ block. Its headers begin with a common top level and
			// use the second level for the engineering system: sewerage, electricity, cold water,
			// hot water, gas and heating. Second arguments again start at 3 and rise, with gaps
			// after each ValueToColumnVar entry.
			list.Add(new ColumnDescription(
	"ВнутрСистемыОЖФ", 3, "MKDSPECIFIED", "11789", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
	"MKDSPECIFIED_CODE",
	new[]
	{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система водоотведения",
						"Наличие системы водоотведения", "", ""
	}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 4, "MKDSPECIFIED", "13289", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система водоотведения",
						"Тип внутридомовой инженерной системы водоотведения", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 5, "MKDSPECIFIED", "20143", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система водоотведения",
						"Год проведения последнего капитального ремонта", "", ""
				}));
			// A ValueToColumnVar entry with 4 in the sixth position at second argument 6. The next
			// entry is at 6 + 4 = 10. Its fourth header level, "Значение" (value), appears only on
			// ValueToColumnVar entries in this block.
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 6, "MKDSPECIFIED", "13412", ColumnDescriptionType.ValueToColumnVar, 4, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система водоотведения",
						"Материал сети", "Значение", ""
				}));
			// First of several entries whose header array is five empty strings. Any code that
			// builds captions from the header array gets nothing for them. These entries still
			// carry "%" in the eighth position, as do the other blank-header entries 21834, 21831,
			// 21832, 21835 and 21830 in this block.
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 10, "MKDSPECIFIED", "21833", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "",
						"", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 11, "MKDSPECIFIED", "12545", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система электроснабжения",
						"Количество вводов внутридомовой инженерной системы электроснабжения в многоквартирный дом (количество точек поставки), шт", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 12, "MKDSPECIFIED", "20122", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система электроснабжения",
						"Год проведения последнего капитального ремонта", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 13, "MKDSPECIFIED", "11665", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система электроснабжения",
						"Наличие внутридомовой системы электроснабжения", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 14, "MKDSPECIFIED", "21834", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "",
						"", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 15, "MKDSPECIFIED", "11767", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система холодного водоснабжения",
						"Наличие внутридомовой системы холодного водоснабжения", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 16, "MKDSPECIFIED", "20105", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система холодного водоснабжения",
						"Год проведения последнего капитального ремонта", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 17, "MKDSPECIFIED", "11955", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система холодного водоснабжения",
						"Количество вводов внутридомовой инженерной системы холодного водоснабжения в многоквартирный дом (количество точек поставки), шт", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 18, "MKDSPECIFIED", "13267", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система холодного водоснабжения",
						"Тип внутридомовой инженерной системы холодного водоснабжения", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 19, "MKDSPECIFIED", "21831", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "",
						"", "", ""
				}));
			// Shut-off valve wear for cold water. The eighth argument is "%", matching the ", %"
			// suffix in the header. The same pairing holds for every wear ("Физический износ")
			// entry in the table.
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 20, "MKDSPECIFIED", "20110", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система холодного водоснабжения",
						"Запорная арматура - Физический износ, %",
						"",
						""
				}));
			// Riser material for cold water, with 6 in the sixth position at second argument 21.
			// The following wear entry sits at 21 + 6 = 27. Its header spreads over four levels,
			// the fourth again being "Значение".
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 21, "MKDSPECIFIED", "11975", ColumnDescriptionType.ValueToColumnVar, 6, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы",
						"Внутридомовая инженерная система холодного водоснабжения",
						"Стояки - Материал стояков",
						"Значение",
						""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 27, "MKDSPECIFIED", "20108", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система холодного водоснабжения",
						"Стояки - Физический износ, %",
						"",
						""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 28, "MKDSPECIFIED", "14778", ColumnDescriptionType.ValueToColumnVar, 6, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы",
						"Внутридомовая инженерная система холодного водоснабжения",
						"Сеть внутридомовой инженерной системы холодного водоснабжения - Материал сети",
						"Значение",
						""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 34, "MKDSPECIFIED", "20107", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система холодного водоснабжения",
						"Сеть внутридомовой инженерной системы холодного водоснабжения - Физический износ, %",
						"",
						""
				}));
			// Opens the hot-water part of this tab at second argument 35, directly after the
			// cold-water network wear entry at 34. No gap is left, because the entry at 34 passes
			// 0 in the sixth position.
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 35, "MKDSPECIFIED", "14745", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система горячего водоснабжения",
						"Тип внутридомовой инженерной системы горячего водоснабжения", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 36, "MKDSPECIFIED", "13477", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система горячего водоснабжения",
						"Количество вводов внутридомовой инженерной системы горячего водоснабжения в многоквартирный дом (количество точек поставки) , шт", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 37, "MKDSPECIFIED", "20112", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система горячего водоснабжения",
						"Год проведения последнего капитального ремонта", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 38, "MKDSPECIFIED", "11745", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система горячего водоснабжения",
						"Наличие внутридомовой системы горячего водоснабжения", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 39, "MKDSPECIFIED", "21832", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "",
						"", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 40, "MKDSPECIFIED", "20117", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система горячего водоснабжения",
						"Запорная арматура - Физический износ, %", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 41, "MKDSPECIFIED", "12023", ColumnDescriptionType.ValueToColumnVar, 6, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система горячего водоснабжения",
						"Стояки - Материал", "Значение", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 47, "MKDSPECIFIED", "20115", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система горячего водоснабжения",
						"Стояки - Физический износ, %", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 48, "MKDSPECIFIED", "15024", ColumnDescriptionType.ValueToColumnVar, 6, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы",
						"Внутридомовая инженерная система горячего водоснабжения",
						"Сеть внутридомовой инженерной системы горячего водоснабжения - Материал сети внутридомовой инженерной системы горячего водоснабжения",
						"Значение",
						""
				}));
			// Two ValueToColumnVar entries follow each other, at 48 and 54, each with a sixth
			// argument of 6. The spacing 48 + 6 = 54 and 54 + 6 = 60 reaches the next fixed entry
			// without overlap.
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 54, "MKDSPECIFIED", "16524", ColumnDescriptionType.ValueToColumnVar, 6, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы",
						"Внутридомовая инженерная система горячего водоснабжения",
						"Сеть внутридомовой инженерной системы горячего водоснабжения - Материал теплоизоляции сети",
						"Значение",
						""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 60, "MKDSPECIFIED", "20114", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система горячего водоснабжения",
						"Сеть внутридомовой инженерной системы горячего водоснабжения - Физический износ, %", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 61, "MKDSPECIFIED", "11801", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система газоснабжения",
						"Наличие внутридомовой системы газоснабжения", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 62, "MKDSPECIFIED", "20118", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система газоснабжения",
						"Год проведения последнего капитального ремонта", "", ""
				}));
			// Gas-equipment presence is a ValueToColumnVar entry with 6 in the sixth position, at
			// second argument 63. The next gas entry is at 63 + 6 = 69.
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 63, "MKDSPECIFIED", "20148", ColumnDescriptionType.ValueToColumnVar, 6, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы",
						"Внутридомовая инженерная система газоснабжения",
						"Наличие газового оборудования",
						"Значение",
						""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 69, "MKDSPECIFIED", "16301", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система газоснабжения",
						"Количество вводов внутридомовой инженерной системы газоснабжения в многоквартирный дом (количество точек поставки), шт", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 70, "MKDSPECIFIED", "13301", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая инженерная система газоснабжения",
						"Тип внутридомовой инженерной системы газоснабжения", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 71, "MKDSPECIFIED", "21835", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "",
						"", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 72, "MKDSPECIFIED", "11707", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая система отопления",
						"Наличие внутридомовой системы отопления", "", ""
				}));
			// Heating part of the tab, with 7 in the sixth position at second argument 73. The
			// next entry is at 73 + 7 = 80, the largest step size used in this block together with
			// 14721 and 16207.
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 73, "MKDSPECIFIED", "20049", ColumnDescriptionType.ValueToColumnVar, 7, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая система отопления", "Категория (группа) социально значимых потребителей", "Значение", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 80, "MKDSPECIFIED", "20100", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая система отопления",
						"Отопительные приборы -  Физический износ, %", "", ""
				}));
			// Smallest step in this block: 2 in the sixth position at second argument 81, so the
			// next entry is at 81 + 2 = 83. The riser wiring entry 11791 below repeats the same
			// 2-step, from 84 to 86.
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 81, "MKDSPECIFIED", "12036", ColumnDescriptionType.ValueToColumnVar, 2, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая система отопления",
						"Отопительные приборы -  Тип отопительных приборов", "Значение", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 83, "MKDSPECIFIED", "20097", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая система отопления",
						"Стояки - Физический износ, %", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 84, "MKDSPECIFIED", "11791", ColumnDescriptionType.ValueToColumnVar, 2, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая система отопления",
						"Стояки - Тип поквартирной разводки внутридомовой системы отопления", "Значение", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 86, "MKDSPECIFIED", "12060", ColumnDescriptionType.ValueToColumnVar, 6, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая система отопления",
						"Стояки - Материал", "Значение", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 92, "MKDSPECIFIED", "15055", ColumnDescriptionType.ValueToColumnVar, 6, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая система отопления",
						"Сеть внутридомовой системы отопления - Материал сети", "Значение", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 98, "MKDSPECIFIED", "14721", ColumnDescriptionType.ValueToColumnVar, 7, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая система отопления",
						"Сеть внутридомовой системы отопления - Материал теплоизоляции сети", "Значение", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 105, "MKDSPECIFIED", "20096", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая система отопления",
						"Сеть внутридомовой системы отопления -  Физический износ, %", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 106, "MKDSPECIFIED", "20099", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая система отопления",
						"Запорная арматура - Физический износ, %", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 107, "MKDSPECIFIED", "20103", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая система отопления",
						"Печи, камины и очаги - Год проведения последнего капитального ремонта", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 108, "MKDSPECIFIED", "20102", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая система отопления",
						"Печи, камины и очаги - Физический износ, %", "", ""
				}));
			// Heat-source type with 7 in the sixth position at second argument 109. The next
			// entry, the heating-system type, is at 109 + 7 = 116.
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 109, "MKDSPECIFIED", "16207", ColumnDescriptionType.ValueToColumnVar, 7, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая система отопления",
						"Тип теплоисточника или теплоносителя внутридомовой системы отопления", "Значение", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 116, "MKDSPECIFIED", "13207", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая система отопления",
						"Тип внутридомовой системы отопления", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 117, "MKDSPECIFIED", "20094", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая система отопления",
						"Год проведения последнего капитального ремонта", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 118, "MKDSPECIFIED", "12035", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Внутридомовые системы", "Внутридомовая система отопления",
						"Количество вводов системы отопления в многоквартирный дом (количество точек поставки), шт", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 119, "MKDSPECIFIED", "21830", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "",
						"", "", ""
				}));
			// From here to the end of the block, entries 20900 through 20050 use blank header
			// arrays and an empty eighth argument, unlike the blank-header entries above that
			// carry "%". Their second arguments run consecutively from 120 to 128 with no gaps,
			// since each passes 0 in the sixth position.
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 120, "MKDSPECIFIED", "20900", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "",
						"", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 121, "MKDSPECIFIED", "20154", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "",
						"", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 122, "MKDSPECIFIED", "20046", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "",
						"", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 123, "MKDSPECIFIED", "20047", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "",
						"", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 124, "MKDSPECIFIED", "20048", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "",
						"", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 125, "MKDSPECIFIED", "20058", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "",
						"", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 126, "MKDSPECIFIED", "20153", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "",
						"", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 127, "MKDSPECIFIED", "20051", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "",
						"", "", ""
				}));
			list.Add(new ColumnDescription(
				"ВнутрСистемыОЖФ", 128, "MKDSPECIFIED", "20050", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "",
						"", "", ""
				}));
			// The ЛифтыОЖФ block opens with five FieldToColumn entries. These differ from the rest
			// of the table: the fourth argument is empty, the ninth is "MKD" instead of
			// "MKDSPECIFIED", and the third and tenth repeat the same field name. Because all five
			// share an empty fourth argument, GetColumnByCode("") would return this first one.
			list.Add(new ColumnDescription(
				"ЛифтыОЖФ", 2, "HOME_FIAS", "", ColumnDescriptionType.FieldToColumn, 0, true, "", "MKD",
				"HOME_FIAS",
				new[]
				{
					"", "ФИАС Дома*", "",
					"", ""
				}));
			// The status entry is the only one of the five FieldToColumn entries that passes false
			// in the seventh position, and its header "Статус" has no trailing asterisk.
			list.Add(new ColumnDescription(
				"ЛифтыОЖФ", 3, "MKDLIFTS_STATUS", "", ColumnDescriptionType.FieldToColumn, 0, false, "", "MKD", "MKDLIFTS_STATUS",
				new[] { "", "Статус", "", "", "" }));
			// The entries passing true in the seventh position are exactly the four whose header
			// text ends in "*". Every other entry in the table passes false and has no asterisk.
			// If the seventh argument feeds Mandatory, GetCheckingColumn for this tab returns the
			// lowest-index of these four.
			list.Add(new ColumnDescription(
				"ЛифтыОЖФ", 4, "MKDLIFTS_PORCHNUMBER", "", ColumnDescriptionType.FieldToColumn, 0, true, "", "MKD", "MKDLIFTS_PORCHNUMBER",
				new[] { "", "Основные характеристики", "Номер подъезда*", "", "" }));
			list.Add(new ColumnDescription(
				"ЛифтыОЖФ", 5, "MKDLIFTS_TYPE", "", ColumnDescriptionType.FieldToColumn, 0, true, "", "MKD", "MKDLIFTS_TYPE",
				new[] { "", "Основные характеристики", "Тип лифта*", "", "" }));
			list.Add(new ColumnDescription(
				"ЛифтыОЖФ", 6, "MKDLIFTS_NUMBER", "", ColumnDescriptionType.FieldToColumn, 0, true, "", "MKD", "MKDLIFTS_NUMBER",
				new[] { "", "Основные характеристики", "Заводской номер*", "", "" }));
			// The remaining ЛифтыОЖФ entries pass "MKDLIFTS" as the third argument instead of
			// "MKDSPECIFIED", while keeping "MKDSPECIFIED" and "MKDSPECIFIED_CODE" in the ninth
			// and tenth positions. All of them are ValueToColumnFix with consecutive second
			// arguments from 7 to 12.
			list.Add(new ColumnDescription(
				"ЛифтыОЖФ", 7, "MKDLIFTS", "20124", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Общие данные", "Год проведения последнего капитального ремонта", "", "" }));
			list.Add(new ColumnDescription(
				"ЛифтыОЖФ", 8, "MKDLIFTS", "20164", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Общие данные", "Год ввода в эксплуатацию", "", "" }));
			list.Add(new ColumnDescription(
				"ЛифтыОЖФ", 9, "MKDLIFTS", "20165", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Общие данные", "Грузоподъемность, кг", "", "" }));
			list.Add(new ColumnDescription(
				"ЛифтыОЖФ", 10, "MKDLIFTS", "20166", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Общие данные", "Нормативный срок службы, лет", "", "" }));
			list.Add(new ColumnDescription(
				"ЛифтыОЖФ", 11, "MKDLIFTS", "20007", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Общие данные", "Инвентарный номер", "", "" }));
			// Wear percentage for the lift, last of the ЛифтыОЖФ entries. Like the other wear
			// entries, it pairs "%" in the eighth position with a header ending in ", %".
			list.Add(new ColumnDescription(
				"ЛифтыОЖФ", 12, "MKDLIFTS", "20151", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "", "Общие данные", "Физический износ, %", "", "" }));
			// Start of the КонстЭлемОЖФ block (structural elements). Its headers mostly begin with
			// "Конструктивные элементы" and use the second level for the element group: balconies,
			// facade, roof, walls, floors, windows, doors and foundation. Second arguments again
			// start at 3.
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 3, "MKDSPECIFIED", "11556", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Конструктивные элементы", "Балконы, лоджии, козырьки и эркеры, в том числе",
						"Количество балконов, шт", "",
						""
				}));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 4, "MKDSPECIFIED", "13056", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Конструктивные элементы", "Балконы, лоджии, козырьки и эркеры, в том числе", "Количество лоджий, шт",
						"", ""
				}));
			list.Add(new ColumnDescription("КонстЭлемОЖФ", 5, "MKDSPECIFIED", "20072", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "Конструктивные элементы", "Фасад", "Физический износ, %", "", "" }));
			list.Add(new ColumnDescription("КонстЭлемОЖФ", 6, "MKDSPECIFIED", "20073", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "Конструктивные элементы", "Фасад", "Год проведения последнего капитального ремонта", "", "" }));
			// External facade insulation type with 2 in the sixth position at second argument 7.
			// The next entry is at 7 + 2 = 9, where the finish-material entry reserves five
			// positions up to 14.
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 7, "MKDSPECIFIED", "14011", ColumnDescriptionType.ValueToColumnVar, 2, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "Конструктивные элементы", "Фасад", "Тип наружного утепления фасада", "Значение", "" }));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 9, "MKDSPECIFIED", "13049", ColumnDescriptionType.ValueToColumnVar, 5, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "Конструктивные элементы", "Фасад", "Материал отделки фасада", "Значение", "" }));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 14, "MKDSPECIFIED", "14549", ColumnDescriptionType.ValueToColumnVar, 5, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "Конструктивные элементы", "Фасад", "Тип наружных стен", "Значение", "" }));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 19, "MKDSPECIFIED", "13590", ColumnDescriptionType.ValueToColumnVar, 5, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Конструктивные элементы", "Отделочные покрытия помещений общего пользования",
						"Материал отделочных покрытий", "Значение", ""
				}));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 24, "MKDSPECIFIED", "21829", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "", "", "", ""
				}));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 25, "MKDSPECIFIED", "20083", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Конструктивные элементы", "Крыша", "Год проведения последнего капитального ремонта", "", ""
				}));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 26, "MKDSPECIFIED", "15246", ColumnDescriptionType.ValueToColumnVar, 5, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "Конструктивные элементы", "Крыша", "Утепляющие слои чердачных перекрытий", "Значение", "" }));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 31, "MKDSPECIFIED", "12179", ColumnDescriptionType.ValueToColumnVar, 5, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "Конструктивные элементы", "Крыша", "Форма крыши", "Значение", "" }));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 36, "MKDSPECIFIED", "20078", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "Конструктивные элементы", "Крыша", "Несущая часть крыши - Год проведения последнего капитального ремонта", "", "" }));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 37, "MKDSPECIFIED", "21825", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "",
						"", "", ""
				}));
			// Only entry in the table with 3 in the sixth position. It sits at 38, and the
			// roof-covering entry follows at 38 + 3 = 41.
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 38, "MKDSPECIFIED", "20152", ColumnDescriptionType.ValueToColumnVar, 3, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Конструктивные элементы", "Крыша", "Несущая часть крыши - Вид несущей части",
						"Значение", ""
				}));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 41, "MKDSPECIFIED", "12185", ColumnDescriptionType.ValueToColumnVar, 5, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "Конструктивные элементы", "Крыша", "Тип кровли", "Значение", "" }));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 46, "MKDSPECIFIED", "21826", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "",
						"", "", ""
				}));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 47, "MKDSPECIFIED", "20120", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "Конструктивные элементы", "Балконы, лоджии, козырьки и эркеры, в том числе", "Физический износ, %", "", "" }));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 48, "MKDSPECIFIED", "12248", ColumnDescriptionType.ValueToColumnVar, 5, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Конструктивные элементы", "Другие конструктивные элементы дома",
						"Материал внутренних стен чердачных помещений", "Значение", ""
				}));
			// Its header starts with "Описанию объекта жилищного фонда - Конструктивные элементы"
			// instead of the shorter "Конструктивные элементы" used around it, and it leaves the
			// third level empty while filling the fourth with "Значение". The ненесущие
			// (non-load-bearing) wall entry below has the same shape.
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 53, "MKDSPECIFIED", "12042", ColumnDescriptionType.ValueToColumnVar, 6, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Конструктивные элементы", "Материал несущих стен", "",
						"Значение", ""
				}));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 59, "MKDSPECIFIED", "12043", ColumnDescriptionType.ValueToColumnVar, 6, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Описанию объекта жилищного фонда - Конструктивные элементы", "Материал ненесущих стен", "",
						"Значение", ""
				}));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 65, "MKDSPECIFIED", "16590", ColumnDescriptionType.ValueToColumnVar, 5, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "Конструктивные элементы", "Внутренние стены", "Тип внутренних стен", "Значение", "" }));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 70, "MKDSPECIFIED", "21823", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "",
						"", "", ""
				}));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 71, "MKDSPECIFIED", "15087", ColumnDescriptionType.ValueToColumnVar, 5, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "Конструктивные элементы", "Перекрытия", "Тип перекрытий", "Значение", "" }));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 76, "MKDSPECIFIED", "21824", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "",
						"", "", ""
				}));
			// Window material with 4 in the sixth position at second argument 77. The blank-header
			// "%" entry that follows is at 77 + 4 = 81.
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 77, "MKDSPECIFIED", "13059", ColumnDescriptionType.ValueToColumnVar, 4, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "Конструктивные элементы", "Окна", "Материал окон", "Значение", "" }));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 81, "MKDSPECIFIED", "21827", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "",
						"", "", ""
				}));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 82, "MKDSPECIFIED", "12139", ColumnDescriptionType.ValueToColumnVar, 5, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "Конструктивные элементы", "Двери", "Материал двери", "Значение", "" }));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 87, "MKDSPECIFIED", "21828", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "",
						"", "", ""
				}));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 88, "MKDSPECIFIED", "14581", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Конструктивные элементы", "Фундамент", "Площадь отмостки, кв.м", "", ""
				}));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 89, "MKDSPECIFIED", "20067", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"Конструктивные элементы", "Фундамент", "Год проведения последнего капитального ремонта", "", ""
				}));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 90, "MKDSPECIFIED", "21822", ColumnDescriptionType.ValueToColumnFix, 0, false, "%", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "",
						"", "", ""
				}));
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 91, "MKDSPECIFIED", "15016", ColumnDescriptionType.ValueToColumnVar, 5, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "Конструктивные элементы", "Фундамент", "Материал фундамента", "Значение", "" }));
			// Last entry of the КонстЭлемОЖФ block: foundation type at second argument 96 with 5
			// in the sixth position. No further entry in this tab uses a higher number.
			list.Add(new ColumnDescription(
				"КонстЭлемОЖФ", 96, "MKDSPECIFIED", "13516", ColumnDescriptionType.ValueToColumnVar, 5, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[] { "Конструктивные элементы", "Фундамент", "Тип фундамента", "Значение", "" }));
			// The Помещения block holds only MKDSPECIFIED value entries, each with a blank
			// five-level header. It starts at second argument 13 with a ValueToColumnVar entry of
			// 5. The next entry is at 13 + 5 = 18, after which the numbers run consecutively to
			// 26.
			list.Add(new ColumnDescription(
				"Помещения", 13, "MKDSPECIFIED", "20003", ColumnDescriptionType.ValueToColumnVar, 5, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "", "", "",
						""
				}));
			list.Add(new ColumnDescription(
				"Помещения", 18, "MKDSPECIFIED", "20002", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "", "", "",
						""
				}));
			list.Add(new ColumnDescription(
				"Помещения", 19, "MKDSPECIFIED", "20125", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "", "", "",
						""
				}));
			list.Add(new ColumnDescription(
				"Помещения", 20, "MKDSPECIFIED", "20126", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "", "", "",
						""
				}));
			list.Add(new ColumnDescription(
				"Помещения", 21, "MKDSPECIFIED", "20127", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "", "", "",
						""
				}));
			list.Add(new ColumnDescription(
				"Помещения", 22, "MKDSPECIFIED", "20128", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "", "", "",
						""
				}));
			list.Add(new ColumnDescription(
				"Помещения", 23, "MKDSPECIFIED", "20129", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "", "", "",
						""
				}));
			list.Add(new ColumnDescription(
				"Помещения", 24, "MKDSPECIFIED", "20820", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "", "", "",
						""
				}));
			list.Add(new ColumnDescription(
				"Помещения", 25, "MKDSPECIFIED", "20061", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "", "", "",
						""
				}));
			list.Add(new ColumnDescription(
				"Помещения", 26, "MKDSPECIFIED", "20059", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "", "", "",
						""
				}));
			// The Комнаты block is six consecutive ValueToColumnFix entries from second argument
			// 12 to 17, all with blank headers and an empty eighth argument.
			list.Add(new ColumnDescription(
				"Комнаты", 12, "MKDSPECIFIED", "20130", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "", "",
						"", ""
				}));
			list.Add(new ColumnDescription(
				"Комнаты", 13, "MKDSPECIFIED", "20131", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "", "",
						"", ""
				}));
			list.Add(new ColumnDescription(
				"Комнаты", 14, "MKDSPECIFIED", "20132", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "", "",
						"", ""
				}));
			list.Add(new ColumnDescription(
				"Комнаты", 15, "MKDSPECIFIED", "20133", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "", "",
						"", ""
				}));
			list.Add(new ColumnDescription(
				"Комнаты", 16, "MKDSPECIFIED", "20134", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "", "",
						"", ""
				}));
			list.Add(new ColumnDescription(
				"Комнаты", 17, "MKDSPECIFIED", "20821", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "", "",
						"", ""
				}));
			// Last entry of the table. It jumps from 17 to second argument 25 in the Комнаты tab.
			// Since it is added last, any first-match lookup reaches it only after every other
			// entry has been checked.
			list.Add(new ColumnDescription(
				"Комнаты", 25, "MKDSPECIFIED", "21821", ColumnDescriptionType.ValueToColumnFix, 0, false, "", "MKDSPECIFIED",
				"MKDSPECIFIED_CODE",
				new[]
				{
						"", "", "",
						"", ""
				}));
			// The list is returned without any check for duplicate codes or second arguments.
			// Lookups by code or prefix rely on whichever matching entry was added first above.
			return list;
		}
	}
}

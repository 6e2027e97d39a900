/*
 * Static HtmlAgilityPack helpers that load an HTML string and read values from it. They read a
 * named element's value, an element's href by id, two tables of a page and the hidden and text
 * input pairs of a form table. Each method parses its own document and shares no state.
 * ParseHtmlTables hands the first two tables to ParseMainTable and ParseScoresTable.
 */
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

namespace GisGkhHttp.Helpers
{
	public class HtmlHelper
	{
		/// <summary>
		/// Walks all descendants in document order and takes the first element whose name attribute
		/// matches; a missing element or missing value attribute both throw, with the whole HTML in
		/// the message.
		/// </summary>
		public static string GetValueByName(string html, string name)
		{
			var document = new HtmlDocument();
			document.LoadHtml(html);
			var value = document.DocumentNode.Descendants(0).FirstOrDefault(i => i.GetAttributeValue("name", "") == name)?.GetAttributeValue("value", null);
			if (value == null) throw new System.ApplicationException($"{name} not found.\n{html}");
			return value;
		}

		/// <summary>
		/// Returns null rather than throwing when no element has the id or that element has no
		/// href.
		/// </summary>
		public static string GetHrefById(string html, string id)
		{
			var document = new HtmlDocument();
			document.LoadHtml(html);
			return document.DocumentNode.Descendants(0).FirstOrDefault(i => i.Id == id)?.GetAttributeValue("href", null);
		}

		/// <summary>
		/// Skips the first two rows and needs two more, reading only the first cell of each; with
		/// fewer rows the method returns without parsing.
		/// </summary>
		private static void ParseMainTable(HtmlNode mainTable, object info)
		{
			var mainTableRows = mainTable.SelectNodes(".//tr").Skip(2).ToList();
			if (mainTableRows.Count < 2) return;

			var yearDivColumnText = mainTableRows[0].SelectNodes(".//td").FirstOrDefault()?.InnerText?.Trim();
			if (yearDivColumnText != null)
			{
				// HtmlAgilityPack InnerText keeps entities undecoded, so the fields are split on
				// the literal "&nbsp;" text.
				var yearDivFields = yearDivColumnText.Split(new string[] { "&nbsp;&nbsp;&nbsp;" }, StringSplitOptions.None);
				// Example: A&nbsp;&nbsp;&nbsp;B&nbsp;&nbsp;&nbsp;C gives year A, division name B
				// and number C; fields absent from the text stay empty.
				var year = yearDivFields[0];
				var divisionName = string.Empty;
				var divisionNumber = string.Empty;
				if (yearDivFields.Length > 1)
					divisionName = yearDivFields[1];
				if (yearDivFields.Length > 2)
					divisionNumber = yearDivFields[2];
			}

			var disciplineStatusColumnText = mainTableRows[1].SelectNodes(".//td").FirstOrDefault()?.InnerText?.Trim();
			if (disciplineStatusColumnText != null)
			{
				// Only the last space-separated word is kept and then split on two &nbsp; texts: x
				// Y&nbsp;&nbsp;Z gives discipline Y and status Z.
				var disciplineStatusFields = disciplineStatusColumnText.Split(' ').Last().Split(new string[] { "&nbsp;&nbsp;" }, StringSplitOptions.None);
				var disciplineName = disciplineStatusFields[0];
				var disciplineStatus = string.Empty;
				if (disciplineStatusFields.Length > 1)
					disciplineStatus = disciplineStatusFields[1];
			}
		}

		/// <summary>
		/// Skips the header row; every later row needs at least five cells, or the indexing below
		/// throws.
		/// </summary>
		public static void ParseScoresTable(HtmlNode scoresTable, object info)
		{
			var scores = new List<object>();
			foreach (var row in scoresTable.SelectNodes(".//tr").Skip(1))
			{
				var rowField = row.SelectNodes(".//td").Select(i => i.InnerText.Trim()).ToArray();

				var scoreJoinValue = rowField[0];
				var scoreValue = rowField[1];
				var assessmentCriterionValue = rowField[2];
				var testResultValue = rowField[3];
				var explanationValue = rowField[4];
				// The dash entity stays as literal text in InnerText, so it is replaced with the
				// dash character itself.
				explanationValue = explanationValue.Replace("&mdash;", "—");

				scores.Add(new object());
			}
		}

		/// <summary>
		/// Needs at least two tables: the first is read as the main table and the second as the
		/// scores table.
		/// </summary>
		public static object ParseHtmlTables(string html)
		{
			var htmlDocument = new HtmlDocument();
			htmlDocument.LoadHtml(html);
			// SelectNodes returns null when there are no tables, which also returns null.
			var tables = htmlDocument.DocumentNode.SelectNodes("//table")?.ToList();
			if (tables == null || tables.Count < 2) return null;
			var info = new object();
			ParseMainTable(tables[0], info);
			ParseScoresTable(tables[1], info);

			return info;
		}

		/// <summary>
		/// Collects name and value pairs from the first table with class form-r, skipping its first
		/// row. Only rows with exactly two cells, whose second cell holds exactly two inputs,
		/// hidden then text, add pairs. Other rows are skipped without using up a score.
		/// </summary>
		public static List<KeyValuePair<string, string>> GetByScoresInputValues(string html, List<object> disciplineScores)
		{
			var htmlDocument = new HtmlDocument();
			htmlDocument.LoadHtml(html);
			// SelectNodes returns null when the form table is missing, which returns null.
			var formNodes = htmlDocument.DocumentNode.SelectNodes("//table[@class='form-r']")?.FirstOrDefault();
			if (formNodes == null) return null;
			var rows = formNodes.SelectNodes(".//tr").Skip(1).ToList();
			List<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>(); ;
			foreach (var row in rows)
			{
				var fields = row.SelectNodes(".//td").ToList();
				if (fields.Count == 2)
				{
					var disciplineName = fields[0].InnerText.Trim();
					var inputs = fields[1].SelectNodes(".//input")?.ToList() ?? new List<HtmlNode>();
					if (inputs.Count == 2)
					{
						if (inputs[0].GetAttributeValue("type", string.Empty) != "hidden") continue;
						if (inputs[1].GetAttributeValue("type", string.Empty) != "text") continue;
						var hiddenName = inputs[0].GetAttributeValue("name", string.Empty);
						var hiddenValue = inputs[0].GetAttributeValue("value", string.Empty);
						var textName = inputs[1].GetAttributeValue("name", string.Empty);
						// Each discipline's text input gets the score at the discipline's place in the
						// list (two pairs per discipline so far); a missing score gives an empty string.
						var textValue = disciplineScores.ElementAtOrDefault(result.Count / 2) ?? string.Empty;
						// The hidden pair is added first so result.Count stays even and Count / 2
						// equals the rows already added; for the third qualifying row Count is 4
						// and score index 2 is used.
						result.Add(new KeyValuePair<string, string>(hiddenName, hiddenValue));
						result.Add(new KeyValuePair<string, string>(textName, textValue.ToString()));
					}
				}
			}

			return result;

		}
	}
}

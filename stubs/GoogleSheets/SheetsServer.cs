// Replacement of the Google Sheets API values endpoint (not Google's service): a small working server in
// process, reached through the WWW stand-in, never over the network.
//   GET https://sheets.googleapis.com/v4/spreadsheets/{spreadsheetId}/values/{range}
// answers, as the service does, { "range": "Sheet1!B6", "majorDimension": "ROWS", "values": [["..."]] }
// (formatted values as strings, trailing empty cells and rows dropped, "values" left out when the range
// is empty), 404 NOT_FOUND for a spreadsheet it does not hold and 400 INVALID_ARGUMENT for a range it
// cannot parse (it reads "A1" and "A1:C3", each with an optional "Title!" in front).
// Sheets come from the files beside it, GoogleSheets/sheets/{spreadsheetId}.json.
// A sheet file maps each sheet title to its cells by A1 name: { "Sheet1": { "B6": "text" } }; a range with no
// title reads the first sheet.
// The game's sheet is held under the spreadsheet id OGTuner asks for, YOUR_SPREADSHEET_ID; it holds TunerDB
// sets in B6. The API key is not checked: this replacement holds no keys.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.RegularExpressions;
using UnityEngine;

namespace GoogleSheets
{
	public class SheetsServer : IServedHost
	{
		public bool Serves(Uri uri)
		{
			return uri.Host == "sheets.googleapis.com";
		}

		public HttpResponseMessage Answer(HttpRequestMessage request)
		{
			// /v4/spreadsheets/{id}/values/{range}
			string[] parts = request.RequestUri.AbsolutePath.Split('/');
			if (request.Method != HttpMethod.Get || parts.Length != 6 || parts[1] != "v4" || parts[2] != "spreadsheets" || parts[4] != "values")
			{
				return Error(HttpStatusCode.NotFound, "NOT_FOUND", "Requested entity was not found.");
			}
			string spreadsheetId = Uri.UnescapeDataString(parts[3]);
			string range = Uri.UnescapeDataString(parts[5]);

			List<KeyValuePair<string, Dictionary<string, string>>> sheets = Find(spreadsheetId);
			if (sheets == null || sheets.Count == 0)
			{
				return Error(HttpStatusCode.NotFound, "NOT_FOUND", "Requested entity was not found.");
			}

			Match m = Regex.Match(range, @"^(?:(?:'(?<title>(?:[^']|'')+)'|(?<title>[^!']+))!)?(?<c1>[A-Za-z]+)(?<r1>[0-9]+)(?::(?<c2>[A-Za-z]+)(?<r2>[0-9]+))?$");
			string title = m.Groups["title"].Success ? m.Groups["title"].Value.Replace("''", "'") : sheets[0].Key;
			int sheetIndex = sheets.FindIndex(s => s.Key == title);
			if (!m.Success || sheetIndex < 0)
			{
				return Error(HttpStatusCode.BadRequest, "INVALID_ARGUMENT", "Unable to parse range: " + range);
			}
			Dictionary<string, string> cells = sheets[sheetIndex].Value;

			int col1 = Column(m.Groups["c1"].Value), row1 = int.Parse(m.Groups["r1"].Value);
			int col2 = m.Groups["c2"].Success ? Column(m.Groups["c2"].Value) : col1;
			int row2 = m.Groups["r2"].Success ? int.Parse(m.Groups["r2"].Value) : row1;
			if (col2 < col1) { int t = col1; col1 = col2; col2 = t; }
			if (row2 < row1) { int t = row1; row1 = row2; row2 = t; }

			// Rows top to bottom, cells left to right; trailing empty cells and rows are dropped, as the service does.
			List<List<string>> rows = new List<List<string>>();
			for (int r = row1; r <= row2; r++)
			{
				List<string> row = new List<string>();
				for (int c = col1; c <= col2; c++)
				{
					string value;
					row.Add(cells.TryGetValue(ColumnName(c) + r, out value) ? value : string.Empty);
				}
				while (row.Count > 0 && row[row.Count - 1] == string.Empty)
				{
					row.RemoveAt(row.Count - 1);
				}
				rows.Add(row);
			}
			while (rows.Count > 0 && rows[rows.Count - 1].Count == 0)
			{
				rows.RemoveAt(rows.Count - 1);
			}

			string a1 = ColumnName(col1) + row1 + (col1 == col2 && row1 == row2 ? "" : ":" + ColumnName(col2) + row2);
			return Json(HttpStatusCode.OK, w =>
			{
				w.WriteStartObject();
				w.WriteString("range", Quote(title) + "!" + a1);
				w.WriteString("majorDimension", "ROWS");
				if (rows.Count > 0)
				{
					w.WriteStartArray("values");
					foreach (List<string> row in rows)
					{
						w.WriteStartArray();
						foreach (string value in row)
						{
							w.WriteStringValue(value);
						}
						w.WriteEndArray();
					}
					w.WriteEndArray();
				}
				w.WriteEndObject();
			});
		}

		/// <summary>
		/// The sheets of a spreadsheet: those of its file beside this replacement, else null.
		/// </summary>
		static List<KeyValuePair<string, Dictionary<string, string>>> Find(string spreadsheetId)
		{
			// Spreadsheet ids are letters, digits, '-' and '_'; anything else names no file.
			if (!Regex.IsMatch(spreadsheetId, "^[A-Za-z0-9_-]+$"))
			{
				return null;
			}
			string path = Path.Combine(AppContext.BaseDirectory, "GoogleSheets", "sheets", spreadsheetId + ".json");
			if (!File.Exists(path))
			{
				return null;
			}
			List<KeyValuePair<string, Dictionary<string, string>>> sheets = new List<KeyValuePair<string, Dictionary<string, string>>>();
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
			{
				foreach (JsonProperty sheet in doc.RootElement.EnumerateObject())
				{
					Dictionary<string, string> cells = new Dictionary<string, string>();
					foreach (JsonProperty cell in sheet.Value.EnumerateObject())
					{
						cells[cell.Name.ToUpperInvariant()] = cell.Value.ValueKind == JsonValueKind.String ? cell.Value.GetString() : cell.Value.GetRawText();
					}
					sheets.Add(new KeyValuePair<string, Dictionary<string, string>>(sheet.Name, cells));
				}
			}
			return sheets;
		}

		/// <summary>
		/// "A" → 1, "Z" → 26, "AA" → 27.
		/// </summary>
		static int Column(string letters)
		{
			int column = 0;
			foreach (char ch in letters.ToUpperInvariant())
			{
				column = column * 26 + (ch - 'A' + 1);
			}
			return column;
		}

		static string ColumnName(int column)
		{
			string name = string.Empty;
			for (; column > 0; column = (column - 1) / 26)
			{
				name = (char)('A' + (column - 1) % 26) + name;
			}
			return name;
		}

		/// <summary>
		/// A sheet title as the service writes it in a range: in single quotes when it holds more than letters,
		/// digits and '_'.
		/// </summary>
		static string Quote(string title)
		{
			return Regex.IsMatch(title, "^[A-Za-z0-9_]+$") ? title : "'" + title.Replace("'", "''") + "'";
		}

		static HttpResponseMessage Error(HttpStatusCode status, string statusName, string message)
		{
			return Json(status, w =>
			{
				w.WriteStartObject();
				w.WriteStartObject("error");
				w.WriteNumber("code", (int)status);
				w.WriteString("message", message);
				w.WriteString("status", statusName);
				w.WriteEndObject();
				w.WriteEndObject();
			});
		}

		/// <summary>
		/// A JSON answer laid out as the service lays it out: two-space indents, "\n" line ends, quotes escaped as \".
		/// </summary>
		static HttpResponseMessage Json(HttpStatusCode status, Action<Utf8JsonWriter> write)
		{
			MemoryStream body = new MemoryStream();
			using (Utf8JsonWriter w = new Utf8JsonWriter(body, new JsonWriterOptions { Indented = true, NewLine = "\n", Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
			{
				write(w);
			}
			HttpResponseMessage response = new HttpResponseMessage(status);
			response.Content = new StringContent(Encoding.UTF8.GetString(body.ToArray()), Encoding.UTF8, "application/json");
			return response;
		}
	}
}

// Stand-in for Excel's application object (there is no Excel here). It plugs in as the CoClass
// behind `new Application()` and keeps workbooks in memory: sheets, cell text, frozen panes and
// the filter row. SaveAs writes a real .xlsx (sheet names and cell text) and Workbooks.Open reads
// one back; a file that is not such a workbook is an error, as in Excel. Formatting calls
// (NumberFormat, WrapText, AutoFit, Visible) have nothing to draw and change nothing.
namespace Microsoft.Office.Interop.Excel
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.IO;
	using System.IO.Compression;
	using System.Linq;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Text.RegularExpressions;
	using System.Xml.Linq;

	public class ApplicationClass : Application, Workbooks, Window
	{
		internal WorkbookClass ActiveWorkbook;

		public Workbooks Workbooks => this;
		public Window ActiveWindow => this;
		public bool Visible { get; set; }

		public void Quit()
		{
			// Only the active workbook is dropped here, while Excel closes its process and every
			// open workbook.
			ActiveWorkbook = null;
		}

		public Workbook Add(object Template)
		{
			// Template is ignored and the new workbook always gets one sheet named Tabelle1,
			// whereas Excel uses the template and its own setting for how many sheets a new
			// workbook gets.
			var workbook = new WorkbookClass(this);
			workbook.AddSheet("Tabelle1", 0);
			return ActiveWorkbook = workbook;
		}

		public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
		{
			// ReadOnly, Password and the other options are ignored in this stub, while Excel
			// applies them.
			var workbook = new WorkbookClass(this);
			try
			{
				workbook.Load(Filename);
			}
			catch (Exception ex) when (ex is IOException || ex is InvalidDataException || ex is System.Xml.XmlException || ex is NullReferenceException || ex is UnauthorizedAccessException)
			{
				throw new COMException("Excel cannot open the file '" + Path.GetFileName(Filename) + "' because the file format or file extension is not valid.", ex);
			}

			return ActiveWorkbook = workbook;
		}

		public IEnumerator GetEnumerator()
		{
			// Only the last added or opened workbook is listed here, while Excel enumerates every
			// open workbook.
			return (ActiveWorkbook == null ? new object[0] : new object[] { ActiveWorkbook }).GetEnumerator();
		}

		// The window shows the active sheet of the active workbook; its panes belong to that sheet.
		public int SplitRow { get => ActiveWorkbook.ActiveSheet.SplitRow; set => ActiveWorkbook.ActiveSheet.SplitRow = value; }
		public int SplitColumn { get => ActiveWorkbook.ActiveSheet.SplitColumn; set => ActiveWorkbook.ActiveSheet.SplitColumn = value; }
		public bool FreezePanes { get => ActiveWorkbook.ActiveSheet.FreezePanes; set => ActiveWorkbook.ActiveSheet.FreezePanes = value; }
	}

	public class WorkbookClass : Workbook, Sheets
	{
		private static readonly XNamespace Main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
		private static readonly XNamespace Rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
		private static readonly XNamespace PackageRel = "http://schemas.openxmlformats.org/package/2006/relationships";

		private readonly ApplicationClass application;
		internal readonly List<WorksheetClass> List = new List<WorksheetClass>();
		internal WorksheetClass ActiveSheet;

		public WorkbookClass(ApplicationClass application)
		{
			this.application = application;
		}

		public Sheets Sheets => this;
		public object Title { get; set; }
		public object Author { get; set; }
		public object Subject { get; set; }
		public object Comments { get; set; }

		internal WorksheetClass AddSheet(string name, int index)
		{
			var sheet = new WorksheetClass(this, application) { Name = name };
			List.Insert(index, sheet);
			ActiveSheet = sheet;
			return sheet;
		}

		// A new sheet goes before the active one and becomes active, as in Excel.
		public object Add(object Before, object After, object Count, object Type)
		{
			// Before, After, Count and Type are ignored, while Excel places the sheet relative to
			// Before or After and adds Count sheets.
			int number = 1;
			while (List.Any(sheet => sheet.Name == "Tabelle" + number))
			{
				number++;
			}

			return AddSheet("Tabelle" + number, ActiveSheet == null ? List.Count : List.IndexOf(ActiveSheet));
		}

		[System.Runtime.CompilerServices.IndexerName("_Default")]
		public object this[object Index] => get_Item(Index);

		public object get_Item(object Index)
		{
			// Names match case-sensitively here, while Excel finds a sheet by name regardless of
			// letter case.
			WorksheetClass found = Index is string name
				? List.FirstOrDefault(sheet => sheet.Name == name)
				: List.ElementAtOrDefault(Convert.ToInt32(Index) - 1);
			if (found == null)
			{
				throw new COMException("Invalid index. (Exception from HRESULT: 0x8002000B (DISP_E_BADINDEX))");
			}

			return found;
		}

		public IEnumerator GetEnumerator()
		{
			return List.ToList().GetEnumerator();
		}

		public void Close(object SaveChanges, object Filename, object RouteWorkbook)
		{
			if (application.ActiveWorkbook == this)
			{
				application.ActiveWorkbook = null;
			}
		}

		public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
		{
			string path = Convert.ToString(Filename);
			if (Path.GetExtension(path) == "")
			{
				path += ".xlsx";
			}

			using (var zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
			{
				var types = new XElement(XNamespace.Get("http://schemas.openxmlformats.org/package/2006/content-types") + "Types");
				XNamespace ct = types.Name.Namespace;
				types.Add(new XElement(ct + "Default", new XAttribute("Extension", "rels"), new XAttribute("ContentType", "application/vnd.openxmlformats-package.relationships+xml")),
					new XElement(ct + "Default", new XAttribute("Extension", "xml"), new XAttribute("ContentType", "application/xml")),
					new XElement(ct + "Override", new XAttribute("PartName", "/xl/workbook.xml"), new XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml")));
				var sheets = new XElement(Main + "sheets");
				var rels = new XElement(PackageRel + "Relationships");
				for (int i = 1; i <= List.Count; i++)
				{
					types.Add(new XElement(ct + "Override", new XAttribute("PartName", "/xl/worksheets/sheet" + i + ".xml"), new XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml")));
					sheets.Add(new XElement(Main + "sheet", new XAttribute("name", List[i - 1].Name), new XAttribute("sheetId", i), new XAttribute(Rel + "id", "rId" + i)));
					rels.Add(Relationship("rId" + i, "worksheet", "worksheets/sheet" + i + ".xml"));
					Write(zip, "xl/worksheets/sheet" + i + ".xml", List[i - 1].ToXml(Main));
				}

				Write(zip, "[Content_Types].xml", types);
				Write(zip, "_rels/.rels", new XElement(PackageRel + "Relationships", Relationship("rId1", "officeDocument", "xl/workbook.xml")));
				Write(zip, "xl/_rels/workbook.xml.rels", rels);
				Write(zip, "xl/workbook.xml", new XElement(Main + "workbook", new XAttribute(XNamespace.Xmlns + "r", Rel),
					new XElement(Main + "bookViews", new XElement(Main + "workbookView", new XAttribute("activeTab", Math.Max(0, List.IndexOf(ActiveSheet))))), sheets));
			}
		}

		internal void Load(string path)
		{
			using (ZipArchive zip = ZipFile.OpenRead(path))
			{
				XElement workbook = Read(zip, "xl/workbook.xml");
				Dictionary<string, string> targets = Read(zip, "xl/_rels/workbook.xml.rels").Elements(PackageRel + "Relationship")
					.ToDictionary(rel => (string)rel.Attribute("Id"), rel => (string)rel.Attribute("Target"));
				List<string> shared = zip.GetEntry("xl/sharedStrings.xml") == null ? new List<string>()
					: Read(zip, "xl/sharedStrings.xml").Elements(Main + "si").Select(si => string.Concat(si.Descendants(Main + "t").Select(t => t.Value))).ToList();
				foreach (XElement entry in workbook.Element(Main + "sheets").Elements(Main + "sheet"))
				{
					WorksheetClass sheet = AddSheet((string)entry.Attribute("name"), List.Count);
					string target = targets[(string)entry.Attribute(Rel + "id")].TrimStart('/');
					foreach (XElement cell in Read(zip, target.StartsWith("xl/") ? target : "xl/" + target).Descendants(Main + "c"))
					{
						string type = (string)cell.Attribute("t");
						string text = type == "s" ? shared[(int)cell.Element(Main + "v")]
							: type == "inlineStr" ? string.Concat(cell.Descendants(Main + "t").Select(t => t.Value))
							: (string)cell.Element(Main + "v");
						sheet.Cells[WorksheetClass.ParseReference((string)cell.Attribute("r"))] = text;
					}
				}

				XElement view = workbook.Element(Main + "bookViews")?.Element(Main + "workbookView");
				ActiveSheet = List[view?.Attribute("activeTab") == null ? 0 : (int)view.Attribute("activeTab")];
			}
		}

		private static XElement Relationship(string id, string type, string target)
		{
			return new XElement(PackageRel + "Relationship", new XAttribute("Id", id), new XAttribute("Type", "http://schemas.openxmlformats.org/officeDocument/2006/relationships/" + type), new XAttribute("Target", target));
		}

		private static void Write(ZipArchive zip, string name, XElement content)
		{
			using (Stream stream = zip.CreateEntry(name).Open())
			{
				new XDocument(new XDeclaration("1.0", "UTF-8", "yes"), content).Save(stream);
			}
		}

		private static XElement Read(ZipArchive zip, string name)
		{
			using (Stream stream = zip.GetEntry(name).Open())
			{
				return XElement.Load(stream);
			}
		}
	}

	public class WorksheetClass : Worksheet
	{
		internal readonly SortedDictionary<(int Row, int Column), string> Cells = new SortedDictionary<(int Row, int Column), string>();
		internal int SplitRow, SplitColumn, FilterRow;
		internal bool FreezePanes;
		private readonly WorkbookClass workbook;

		public WorksheetClass(WorkbookClass workbook, Application application)
		{
			this.workbook = workbook;
			Application = application;
		}

		public string Name { get; set; }
		public Application Application { get; }
		public Range Columns => new RangeClass(this, 1, 1, "columns");
		public Range Rows => new RangeClass(this, 1, 1, "rows");
		/// <summary>
		/// UsedRange always starts at A1 in this stub, while Excel's starts at the first cell in
		/// use.
		/// </summary>
		public Range UsedRange => new RangeClass(this, 1, 1, "cells");

		public void Activate()
		{
			workbook.ActiveSheet = this;
		}

		public void Delete()
		{
			// Deleting the last sheet is allowed here and leaves an empty list, while Excel
			// refuses to delete a workbook's only visible sheet.
			int index = workbook.List.IndexOf(this);
			workbook.List.Remove(this);
			if (workbook.ActiveSheet == this)
			{
				workbook.ActiveSheet = workbook.List.ElementAtOrDefault(Math.Max(0, index - 1));
			}
		}

		public Range get_Range(object Cell1, object Cell2)
		{
			(int row, int column) = ParseReference(Convert.ToString(Cell1));
			return new RangeClass(this, row, column, "cells");
		}

		internal static (int Row, int Column) ParseReference(string reference)
		{
			Match match = Regex.Match(reference ?? "", @"^\$?([A-Za-z]{1,3})\$?([0-9]+)$");
			if (!match.Success || int.Parse(match.Groups[2].Value) < 1)
			{
				throw new COMException("Exception from HRESULT: 0x800A03EC");
			}

			int column = match.Groups[1].Value.ToUpperInvariant().Aggregate(0, (sum, letter) => sum * 26 + letter - 'A' + 1);
			return (int.Parse(match.Groups[2].Value), column);
		}

		internal static string ColumnName(int column)
		{
			return column == 0 ? "" : ColumnName((column - 1) / 26) + (char)('A' + (column - 1) % 26);
		}

		internal XElement ToXml(XNamespace main)
		{
			var view = new XElement(main + "sheetView", new XAttribute("workbookViewId", 0));
			if (FreezePanes && (SplitRow > 0 || SplitColumn > 0))
			{
				view.Add(new XElement(main + "pane", new XAttribute("xSplit", SplitColumn), new XAttribute("ySplit", SplitRow),
					new XAttribute("topLeftCell", ColumnName(SplitColumn + 1) + (SplitRow + 1)), new XAttribute("state", "frozen")));
			}

			var sheet = new XElement(main + "worksheet", new XElement(main + "sheetViews", view),
				new XElement(main + "sheetData", Cells.GroupBy(cell => cell.Key.Row).Select(row => new XElement(main + "row", new XAttribute("r", row.Key),
					row.Select(cell => new XElement(main + "c", new XAttribute("r", ColumnName(cell.Key.Column) + cell.Key.Row), new XAttribute("t", "inlineStr"),
						new XElement(main + "is", new XElement(main + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), cell.Value))))))));
			int lastColumn = Cells.Keys.Where(key => key.Row == FilterRow).Select(key => key.Column).DefaultIfEmpty(0).Max();
			if (FilterRow > 0 && lastColumn > 0)
			{
				sheet.Add(new XElement(main + "autoFilter", new XAttribute("ref", "A" + FilterRow + ":" + ColumnName(lastColumn) + FilterRow)));
			}

			return sheet;
		}
	}

	public class RangeClass : Range
	{
		private readonly WorksheetClass sheet;
		private readonly int row, column;
		private readonly string kind;

		public RangeClass(WorksheetClass sheet, int row, int column, string kind)
		{
			this.sheet = sheet;
			this.row = row;
			this.column = column;
			this.kind = kind;
		}

		public Range Cells => new RangeClass(sheet, row, column, "cells");
		public Range Columns => new RangeClass(sheet, row, column, "columns");
		public int Row => row;
		public object NumberFormat { get; set; }
		public object WrapText { get; set; }
		public FontClass Font { get; } = new FontClass();

		// Indexes count from this range's first cell; a single index on Rows picks a whole row.
		public dynamic this[object RowIndex, object ColumnIndex]
		{
			get
			{
				if (kind == "rows" && ColumnIndex is Missing)
				{
					return new RangeClass(sheet, row + Convert.ToInt32(RowIndex) - 1, 1, "row");
				}

				return new RangeClass(sheet, row + Convert.ToInt32(RowIndex) - 1, column + Convert.ToInt32(ColumnIndex) - 1, "cell");
			}
			set
			{
				// Every value is stored as text, while Excel keeps numbers and dates as numbers
				// and dates.
				sheet.Cells[(row + Convert.ToInt32(RowIndex) - 1, column + Convert.ToInt32(ColumnIndex) - 1)] = Convert.ToString(value);
			}
		}

		public object AutoFilter(object Field, object Criteria1, XlAutoFilterOperator Operator, object Criteria2, object VisibleDropDown)
		{
			sheet.FilterRow = sheet.FilterRow == row ? 0 : row;
			return true;
		}

		public object AutoFit()
		{
			return true;
		}

		public IEnumerator GetEnumerator()
		{
			// Only filled cells at or beyond this range's first cell are listed, with no end,
			// while Excel enumerates every cell of the range, empty ones too.
			return sheet.Cells.Keys.Where(key => key.Row >= row && key.Column >= column)
				.Select(key => new RangeClass(sheet, key.Row, key.Column, "cell")).GetEnumerator();
		}
	}

	public class FontClass
	{
		public bool Bold { get; set; }
	}
}

// Stand-in for Microsoft.Office.Interop.Excel: Excel itself cannot run here. Only the members that
// CommonTools.cs calls; the cells are kept by EPPlus, which writes and reads real .xlsx files.
using System;
using System.IO;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode { xlExclusive = 3 }
    public enum XlHAlign { xlHAlignCenter = -4108 }
    public enum XlVAlign { xlVAlignCenter = -4108 }

    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();
        public int Hwnd { get { return 0; } }
        /// <summary>
        /// Quit does nothing and Hwnd is always 0 here, unlike Excel, where Hwnd is the main
        /// window's handle.
        /// </summary>
        public void Quit() { }
    }

    public class Workbooks
    {
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            return new Workbook(new ExcelPackage(new FileInfo(Filename)));
        }

        public Workbook Add(object Template)
        {
            var package = new ExcelPackage();
            package.Workbook.Worksheets.Add("Sheet1");
            return new Workbook(package);
        }
    }

    public class Workbook
    {
        private readonly ExcelPackage package;
        public Workbook(ExcelPackage package) { this.package = package; }

        public Sheets Sheets { get { return new Sheets(package); } }

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution,
            object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            package.SaveAs(new FileInfo(Filename.ToString()));
        }

        /// <summary>
        /// The arguments are ignored and the package is disposed without saving; in Excel,
        /// SaveChanges true saves before closing.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook) { package.Dispose(); }
    }

    public class Sheets
    {
        private readonly ExcelPackage package;
        public Sheets(ExcelPackage package) { this.package = package; }
        public object this[object Index] { get { return new Worksheet(package.Workbook.Worksheets[Convert.ToInt32(Index)]); } }
    }

    public class Worksheet
    {
        private readonly ExcelWorksheet sheet;
        public Worksheet(ExcelWorksheet sheet) { this.sheet = sheet; }

        public Range Cells { get { return new Range(sheet, sheet.Cells); } }

        public Range UsedRange
        {
            get { return new Range(sheet, sheet.Dimension == null ? sheet.Cells["A1"] : sheet.Cells[sheet.Dimension.Address]); }
        }

        public Range get_Range(object Cell1, object Cell2) { return new Range(sheet, sheet.Cells[Cell1 + ":" + Cell2]); }
    }

    public class Range
    {
        private readonly ExcelWorksheet sheet;
        private readonly ExcelRange cells;
        // Rows and Columns count rows or columns; a plain range counts its cells.
        private readonly int? count;

        public Range(ExcelWorksheet sheet, ExcelRange cells) : this(sheet, cells, null) { }

        private Range(ExcelWorksheet sheet, ExcelRange cells, int? count)
        {
            this.sheet = sheet;
            this.cells = cells;
            this.count = count;
        }

        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get { return new Range(sheet, sheet.Cells[cells.Start.Row + Convert.ToInt32(RowIndex) - 1, cells.Start.Column + Convert.ToInt32(ColumnIndex) - 1]); }
            set { ((Range)this[RowIndex, ColumnIndex]).Value2 = value; }
        }

        public dynamic get_Value(object RangeValueDataType) { return cells.Value; }

        public object Value2 { get { return cells.Value; } set { cells.Value = value; } }

        /// <summary>
        /// Across is ignored and the range becomes one merged cell; in Excel, Across true merges
        /// each row separately.
        /// </summary>
        public object Merge(object Across) { cells.Merge = true; return null; }

        public object RowHeight
        {
            set
            {
                for (int r = cells.Start.Row; r <= cells.End.Row; r++) sheet.Row(r).Height = Convert.ToDouble(value);
            }
        }

        public object HorizontalAlignment
        {
            set { cells.Style.HorizontalAlignment = (XlHAlign)value == XlHAlign.xlHAlignCenter ? ExcelHorizontalAlignment.Center : ExcelHorizontalAlignment.General; }
        }

        public object VerticalAlignment
        {
            set { cells.Style.VerticalAlignment = (XlVAlign)value == XlVAlign.xlVAlignCenter ? ExcelVerticalAlignment.Center : ExcelVerticalAlignment.Bottom; }
        }

        public Font Font { get { return new Font(cells.Style.Font); } }

        public Range Rows { get { return new Range(sheet, cells, cells.Rows); } }

        public Range Columns { get { return new Range(sheet, cells, cells.Columns); } }

        public int Count { get { return count ?? cells.Rows * cells.Columns; } }

        /// <summary>
        /// Fits column widths even on Rows, where Excel fits row heights.
        /// </summary>
        public object AutoFit() { cells.AutoFitColumns(); return null; }
    }

    public class Font
    {
        private readonly ExcelFont font;
        public Font(ExcelFont font) { this.font = font; }
        public object Bold { set { font.Bold = Convert.ToBoolean(value); } }
        public object Size { set { font.Size = Convert.ToSingle(value); } }
    }
}

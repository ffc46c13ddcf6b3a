// Stand-in for Microsoft Excel's interop API (Excel cannot run here): only the members the site calls.
// Cells keep the values written into them; SaveAs writes them to the named file as plain text,
// a line a row, the cells of a row separated by tabs. Formats are accepted and not kept; a colour,
// as in Excel, must be a number (an OLE colour), or setting it throws.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application() { Workbooks = new Workbooks(this); }

        public Workbooks Workbooks { get; }

        public bool DisplayAlerts { get; set; } = true;

        internal Workbook ActiveWorkbook { get; set; }

        public Range Cells => ActiveWorkbook.ActiveSheet.Cells;

        public Range Range => Cells;

        public void Quit() { }
    }

    public class Workbooks
    {
        private readonly Application application;

        internal Workbooks(Application application) { this.application = application; }

        public Workbook Add(object Template) => application.ActiveWorkbook = new Workbook();
    }

    public class Workbook
    {
        public Worksheet ActiveSheet { get; } = new Worksheet();

        public void SaveAs(string Filename)
        {
            var values = ActiveSheet.Values;
            int rows = values.Keys.Select(k => k.Item1).DefaultIfEmpty().Max();
            int columns = values.Keys.Select(k => k.Item2).DefaultIfEmpty().Max();
            File.WriteAllLines(Filename, Enumerable.Range(1, rows).Select(r => string.Join("\t",
                Enumerable.Range(1, columns).Select(c => values.TryGetValue((r, c), out var v) ? Convert.ToString(v) : ""))));
        }

        public void Close() { }
    }

    public class Worksheet
    {
        internal readonly Dictionary<(int, int), object> Values = new Dictionary<(int, int), object>();

        public Worksheet() { Cells = new Range(this); }

        public string Name { get; set; }

        public Range Cells { get; }

        public Range Range => Cells;
    }

    public class Range
    {
        private readonly Worksheet sheet;

        internal Range(Worksheet sheet) { this.sheet = sheet; }

        public object this[int RowIndex, int ColumnIndex]
        {
            get => new Range(sheet);
            set => sheet.Values[(RowIndex, ColumnIndex)] = value;
        }

        public Range this[object Cell1, object Cell2] => new Range(sheet);

        public Font Font { get; } = new Font();

        public Interior Interior { get; } = new Interior();

        public object NumberFormat { get; set; }

        public Range EntireColumn => this;

        public object AutoFit() => true;
    }

    public class Font
    {
        private double color;
        public object Color { get => color; set => color = Convert.ToDouble(value); }
        public object Bold { get; set; }
        public object Name { get; set; }
        public object Size { get; set; }
    }

    public class Interior
    {
        private double color;
        public object Color { get => color; set => color = Convert.ToDouble(value); }
    }
}

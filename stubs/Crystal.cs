// Stand-in for the report engine and viewer (CrystalDecisions.*), which cannot be had here.
// Only the members the project calls, plus SetDataSource for a report's rows. A report is its
// name and the rows given to it: ExportToDisk writes them to a one-page PDF, PrintToPrinter
// prints them through PrintDocument to the settings' printer (here the default, the cups-pdf
// queue that start.sh sets up, which writes each job as a PDF into the user's ~/PDF), and the
// viewer paints them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Shared
{
    public enum ExportFormatType
    {
        PortableDocFormat
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    public class InternalException : Exception
    {
        public InternalException(string message) : base(message) { }
    }

    public class FormulaFieldDefinition
    {
        public string Text { get; set; }
    }

    public class ReportObject
    {
        public string Name { get; set; }
    }

    public class FieldObject : ReportObject
    {
        public FormulaFieldDefinition DataSource { get; set; }
    }

    public class ReportObjects
    {
        private readonly List<ReportObject> items = new List<ReportObject>();

        public int Count
        {
            get { return items.Count; }
        }

        public ReportObject this[int index]
        {
            get { return items[index]; }
        }

        public ReportObject this[string name]
        {
            get { return items.FirstOrDefault(item => item.Name == name); }
        }

        public void Add(ReportObject item)
        {
            items.Add(item);
        }
    }

    public class ReportDefinition
    {
        public ReportObjects ReportObjects { get; } = new ReportObjects();
    }

    public class ReportDocument : IDisposable
    {
        private IEnumerable dataSource;

        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();

        public List<ReportDocument> Subreports { get; } = new List<ReportDocument>();

        /// <summary>
        /// The report's name; its class name unless set.
        /// </summary>
        public virtual string Name
        {
            get { return GetType().Name; }
        }

        public void SetDataSource(IEnumerable rows)
        {
            dataSource = rows;
        }

        /// <summary>
        /// The lines of the report: its name, then one line a row.
        /// </summary>
        public IEnumerable<string> GetLines()
        {
            yield return Name;
            foreach (var row in dataSource ?? new object[0])
            {
                yield return string.Join("  ", row.GetType().GetProperties().Select(p => Convert.ToString(p.GetValue(row))));
            }
        }

        public void ExportToDisk(ExportFormatType formatType, string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Create))
            {
                var document = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);
                iTextSharp.text.pdf.PdfWriter.GetInstance(document, stream);
                document.Open();
                foreach (var line in GetLines())
                {
                    document.Add(new iTextSharp.text.Paragraph(line));
                }
                document.Close();
            }
        }

        public void PrintToPrinter(PrinterSettings printerSettings, PageSettings pageSettings, bool reformatReportPageSettings)
        {
            using (var document = new PrintDocument { PrinterSettings = printerSettings, DefaultPageSettings = pageSettings })
            {
                document.PrintPage += (sender, e) => Render(e.Graphics, e.MarginBounds);
                document.Print();
            }
        }

        public void Render(Graphics graphics, Rectangle bounds)
        {
            using (var font = new Font(FontFamily.GenericSansSerif, 10F))
            {
                var y = bounds.Top;
                foreach (var line in GetLines())
                {
                    graphics.DrawString(line, font, Brushes.Black, bounds.Left, y);
                    y += font.Height + 2;
                }
            }
        }

        public void Close()
        {
            dataSource = null;
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class ReportClass : ReportDocument
    {
    }
}

namespace CrystalDecisions.Windows.Forms
{
    using CrystalDecisions.CrystalReports.Engine;

    public enum ToolPanelViewType
    {
        None
    }

    /// <summary>
    /// A plain viewer: paints the lines of its report source.
    /// </summary>
    public class CrystalReportViewer : Control
    {
        private object reportSource;

        public CrystalReportViewer()
        {
            BackColor = Color.White;
            DoubleBuffered = true;
        }

        public int ActiveViewIndex { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public string SelectionFormula { get; set; }
        public string ViewTimeSelectionFormula { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowGroupTreeButton { get; set; }
        public bool ShowParameterPanelButton { get; set; }
        public bool ShowRefreshButton { get; set; }
        public bool EnableDrillDown { get; set; }
        public ToolPanelViewType ToolPanelView { get; set; }

        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                Invalidate();
            }
        }

        public void RefreshReport()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            (reportSource as ReportDocument)?.Render(e.Graphics, new Rectangle(20, 20, Width - 40, Height - 40));
        }
    }
}

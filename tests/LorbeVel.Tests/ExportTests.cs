/*
 * Calls the export code directly instead of going through the running site. Each call runs inside
 * an HttpContext built on a SimpleWorkerRequest whose response bytes are kept. The tests then read
 * those bytes back as an HTML table or as PDF page content, or they read the text file that the
 * workbook's SaveAs writes. The static constructor runs before any test, so the application paths
 * are set before the first request context is built. Every expected value is derived from the
 * three rows that Table() returns.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using iTextSharp.text.pdf;
using Xunit;

namespace LorbeVel.Tests
{
    // The public exports that no page calls, each called within a request context that the test builds.
    public class ExportTests
    {
        // The site root, as the host would give it to HttpRuntime under Mono.
        static ExportTests()
        {
            // The physical root is the repository's src folder, which is why the Excel test below
            // looks for its file under src/ExcelFiles.
            AppDomain.CurrentDomain.SetData(".appPath", Path.Combine(Site.Root, "src") + "/");
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
        }

        /// <summary>
        /// Two rows share SIV-1001, so any export that merged rows by voucher number would fail the
        /// row-by-row comparisons.
        /// </summary>
        static DataTable Table()
        {
            var table = new DataTable();
            table.Columns.Add("VoucherNo");
            table.Columns.Add("ItemCode");
            table.Columns.Add("Qty", typeof(int));
            table.Rows.Add("SIV-1001", "IT-100", 40);
            table.Rows.Add("SIV-1001", "IT-200", 15);
            table.Rows.Add("SIV-1003", "IT-400", 12);
            return table;
        }

        // A request whose response body the test keeps.
        class Worker : SimpleWorkerRequest
        {
            /// <summary>
            /// Every chunk that the response sends is appended here in order, and Request reads the
            /// buffer only after flushing.
            /// </summary>
            public readonly MemoryStream Body = new MemoryStream();

            /// <summary>
            /// The empty page and query and the null writer mean that only what
            /// SendResponseFromMemory captures reaches the test.
            /// </summary>
            public Worker() : base("", "", TextWriter.Null) { }

            public override void SendResponseFromMemory(byte[] data, int length) => Body.Write(data, 0, length);
        }

        // Runs the call in a new request context and gives back the response and what it sent.
        static (HttpResponse response, byte[] body) Request(Action<HttpResponse> call)
        {
            // HttpContext.Current is set as well, so code that reads the current context instead
            // of the passed response sees this same request.
            var worker = new Worker();
            HttpContext.Current = new HttpContext(worker);
            // An export that ends the response aborts the thread, and ResetAbort lets the test go
            // on to flush and read what was sent.
            try { call(HttpContext.Current.Response); }
            catch (ThreadAbortException) { Thread.ResetAbort(); }
            // Flushing pushes buffered output to the worker, and without it a body held only in
            // the response buffer would come back empty.
            HttpContext.Current.Response.Flush();
            return (HttpContext.Current.Response, worker.Body.ToArray());
        }

        [Fact]
        public void ToExcelWritesTheTableAsAnXlsAttachment()
        {
            // ToExcel takes an HttpResponseBase, hence the wrapper, and it writes an HTML table
            // that Browser.Rows turns into pipe-joined rows, header first.
            var (response, body) = Request(r => new Export().ToExcel(new HttpResponseWrapper(r), Table(), "Vouchers"));
            Assert.Equal("application/excel", response.ContentType);
            Assert.Equal(new[] { "VoucherNo|ItemCode|Qty", "SIV-1001|IT-100|40", "SIV-1001|IT-200|15", "SIV-1003|IT-400|12" },
                Browser.Rows(Encoding.UTF8.GetString(body)));
        }

        // The PDF opens, and its page holds the title, the header row and every data row.
        static void AssertPdf(HttpResponse response, byte[] body, string title)
        {
            Assert.Equal("application/pdf", response.ContentType);
            // A PDF content stream shows text as literal strings in parentheses. Code page 1252
            // maps each byte to one character, so the values come through unchanged for the search
            // below.
            string page = Encoding.GetEncoding(1252).GetString(new PdfReader(body).GetPageContent(1));
            var table = Table();
            // The texts are the title, the three column names and all nine cells, thirteen strings
            // in all; Qty values such as 40 become "40" through ToString.
            foreach (string text in new[] { title }.Concat(table.Columns.Cast<DataColumn>().Select(c => c.ColumnName))
                .Concat(table.Rows.Cast<DataRow>().SelectMany(r => r.ItemArray.Select(v => v.ToString()))))
                Assert.Contains("(" + text + ")", page);
        }

        [Fact]
        public void ToPDFWritesTheTableAsAPdfAttachment()
        {
            var (response, body) = Request(r => new Export().ToPDF(new HttpResponseWrapper(r), Table(), "Vouchers"));
            // Export.ToPDF is expected to write a different title from the one that the pages'
            // ExportData writes.
            AssertPdf(response, body, "Fabrikam");
        }

        /// <summary>
        /// Each page is created by reflection, so this Theory runs once for each of the five page
        /// types listed.
        /// </summary>
        [Theory]
        [InlineData(typeof(StockINVoucher))]
        [InlineData(typeof(StockINVoucher_Reprot))]
        [InlineData(typeof(StockInOutReport))]
        [InlineData(typeof(SAPExcelCompare))]
        [InlineData(typeof(SAPExcelCompare_qty))]
        public void EachPageExportsTheTableAsAPdfAttachment(Type page)
        {
            var (response, body) = Request(r =>
            {
                // The page in its request, as Mono's host hands the request to it.
                var instance = Activator.CreateInstance(page);
                // Page's non-public SetContext ties the instance to this request, so the page's
                // Response is the one whose body is captured.
                typeof(Page).GetMethod("SetContext", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(instance, new object[] { HttpContext.Current });
                page.GetMethod("ExportData").Invoke(instance, new object[] { Table(), "PDF", "Vouchers" });
            });
            AssertPdf(response, body, "Contoso");
        }

        [Fact]
        public void WriteDataIntoExcelWithFormatsSavesTheTableUnderTheSiteRoot()
        {
            // The file is deleted first, so a file left over from an earlier run cannot make the
            // test pass.
            string file = Path.Combine(Site.Root, "src", "ExcelFiles", "testPersonExceldata.xlsx");
            File.Delete(file);
            Request(r => new StockINVoucher_Reprot().WriteDataIntoExcelWithFormats(Table()));
            // The lines are tab-separated because the workbook's SaveAs writes one line per row
            // and joins the cells with tabs, converting 40 through Convert.ToString.
            Assert.Equal(new[] { "VoucherNo\tItemCode\tQty", "SIV-1001\tIT-100\t40", "SIV-1001\tIT-200\t15", "SIV-1003\tIT-400\t12" },
                File.ReadAllLines(file));
            File.Delete(file);
            // A save that fails reaches the caller.
            Directory.CreateDirectory(file);
            // A directory with the file's name makes the save fail. ThrowsAny accepts any
            // exception type, and finally removes the directory even if the assertion fails.
            try { Assert.ThrowsAny<Exception>(() => Request(r => new StockINVoucher_Reprot().WriteDataIntoExcelWithFormats(Table()))); }
            finally { Directory.Delete(file); }
        }
    }
}

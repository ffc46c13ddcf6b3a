/*
 * Drives the two SAP compare pages of the running site. WithFiles opens a page and presses Get
 * Files with a date, filling both the text box and its hidden field. The tests then post again
 * from that answered page, whose hidden fields Browser keeps, and download a comparison as an .xls
 * table. The downloads repost only the hidden date, together with the chosen file name.
 */
using Xunit;

namespace LorbeVel.Tests
{
    [Collection("site")]
    public class SAPTests
    {
        /// <summary>
        /// This overload is for callers that need only the browser, so it discards the HTML.
        /// </summary>
        static Browser WithFiles(string page, string date) => WithFiles(page, date, out _);

        static Browser WithFiles(string page, string date, out string html)
        {
            var browser = new Browser();
            browser.Open(page);
            html = browser.Post("txtFromDate", date, "hfFromDate", date, "btnGetFilles", "Get Files");
            return browser;
        }

        [Fact]
        public void GetFilesListsTheSAPFilesOfTheDate()
        {
            WithFiles("SAPExcelCompare.aspx", "2026-11-02", out string html);
            // The two files of 2026-11-02 are expected in the order that the drop-down lists them.
            Assert.Equal(new[] { "SAP_Transfer_20261102.xlsx", "SAP_Receipt_20261102.xlsx" }, Browser.Options(html, "ddlFileName"));
        }

        [Fact]
        public void GetFilesThrowsThePagesOwnErrorWhenTheAPIRefuses()
        {
            // A date that is not in yyyy-MM-dd form makes the page answer with status 500 and its
            // own error text in the body.
            var browser = WithFiles("SAPExcelCompare.aspx", "2.11.2026", out string html);
            Assert.Equal(500, (int)browser.Response.StatusCode);
            Assert.Contains("jkkskk", html);
        }

        [Fact]
        public void SAPRowsThatTheScansOfTheDateDoNotHold()
        {
            // These rows are in the SAP file but not among the scans of 2026-11-02.
            Assert.Equal(new[] { "ItemCode|Qty|Type", "IT-200|15|Issue", "IT-600|7|Receive" },
                WithFiles("SAPExcelCompare.aspx", "2026-11-02").Download("hfFromDate", "2026-11-02",
                    "ddlFileName", "SAP_Transfer_20261102.xlsx", "btnScanned_Not_Found_Transfer", "x"));
        }

        [Fact]
        public void ScansOfTheDateThatTheSAPFileDoesNotHold()
        {
            // IT-800, scanned on 2026-11-12, is the only scan of that date missing from the SAP
            // file.
            Assert.Equal(new[] { "Date|ItemCode|Qty|Type", "2026-11-12|IT-800|2|Receive" },
                WithFiles("SAPExcelCompare.aspx", "2026-11-12").Download("hfFromDate", "2026-11-12",
                    "ddlFileName", "SAP_Transfer_20261112.xlsx", "btnNot_Found_in_SAP_Excel_Transfer", "x"));
        }

        [Fact]
        public void QuantityCompareOpensWithItsReportTypes()
        {
            Assert.Equal(new[] { "All", "Issue", "Receive" }, Browser.Options(new Browser().Open("SAPExcelCompare_qty.aspx"), "ddlReportType"));
        }

        [Fact]
        public void QuantitiesOfTheReportTypeBesideTheSAPFile()
        {
            // Difference is SAP_Qty minus Scanned_Qty. For IT-100 it is 10 − 0 = 10, and for
            // IT-800, which only the scans hold, it is 0 − 2 = −2.
            Assert.Equal(new[] {
                "ItemCode|SAP_Qty|Scanned_Qty|Difference",
                "IT-300|8|8|0",
                "IT-100|10|0|10",
                "IT-800|0|2|-2" },
                WithFiles("SAPExcelCompare_qty.aspx", "2026-11-02").Download("hfFromDate", "2026-11-02",
                    "ddlFileName", "SAP_Receipt_20261102.xlsx", "hfSAPFromDate", "2026-11-01", "hfSAPToDate", "2026-11-30",
                    "ddlReportType", "Receive", "btnScanned_Not_Found_Transfer", "x"));
        }
    }
}

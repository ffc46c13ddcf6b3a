/*
 * Downloads the stock reports of the running site and compares each .xls table row by row with the
 * expected data. Each test opens its page first, so that Post has that page's hidden fields to
 * send back. It then posts dates through the hidden date fields and presses btnss for item lines
 * or btnsssss for voucher totals. The expected rows show that a date range includes both of its
 * ends.
 */
using Xunit;

namespace LorbeVel.Tests
{
    [Collection("site")]
    public class StockTests
    {
        [Fact]
        public void StockInVoucherItemDetail()
        {
            var browser = new Browser();
            browser.Open("StockINVoucher.aspx");
            // SIV-1003 and SIV-1004 are dated on the first and last days of the range, so neither
            // end is left out.
            Assert.Equal(new[] {
                "VoucherNo|VoucherDate|BranchID|ItemCode|ItemName|Qty",
                "SIV-1003|2026-11-12|1|IT-100|Copper Cable|25",
                "SIV-1003|2026-11-12|1|IT-400|MCB|12",
                "SIV-1004|2026-11-20|3|IT-200|PVC Pipe|30" },
                browser.Download("hfFromDate", "2026-11-12", "hfToDate", "2026-11-20", "btnss", "Item Detail"));
        }

        [Fact]
        public void StockInVouchers()
        {
            var browser = new Browser();
            browser.Open("StockINVoucher.aspx");
            // TotalQty sums a voucher's lines: SIV-1001 has 2 lines, 40 + 15 = 55. SIV-1003 of
            // 2026-11-12 falls after the range.
            Assert.Equal(new[] {
                "VoucherNo|VoucherDate|BranchID|Lines|TotalQty",
                "SIV-1001|2026-11-02|1|2|55",
                "SIV-1002|2026-11-05|2|1|8" },
                browser.Download("hfFromDate", "2026-11-01", "hfToDate", "2026-11-10", "btnsssss", "Voucher"));
        }

        [Fact]
        public void StockInVoucherReportListsTheBranchesOfUserOne()
        {
            // The branches are expected in the order that the drop-down lists them.
            Assert.Equal(new[] { "Pune", "Nashik", "Nagpur" }, Browser.Options(new Browser().Open("StockINVoucher_Reprot.aspx"), "ddlBranch"));
        }

        [Fact]
        public void StockInVoucherReportItemDetailOfABranch()
        {
            var browser = new Browser();
            browser.Open("StockINVoucher_Reprot.aspx");
            // Only branch 1 is posted, so SIV-1004 of branch 3 is left out even though its date is
            // in range.
            Assert.Equal(new[] {
                "VoucherNo|VoucherDate|BranchID|ItemCode|ItemName|Qty",
                "SIV-1001|2026-11-02|1|IT-100|Copper Cable|40",
                "SIV-1001|2026-11-02|1|IT-200|PVC Pipe|15",
                "SIV-1003|2026-11-12|1|IT-100|Copper Cable|25",
                "SIV-1003|2026-11-12|1|IT-400|MCB|12" },
                browser.Download("ddlBranch", "1", "hfFromDate", "2026-11-01", "hfToDate", "2026-11-30", "btnss", "Item Detail"));
        }

        [Fact]
        public void StockInVoucherReportVouchersOfABranch()
        {
            var browser = new Browser();
            browser.Open("StockINVoucher_Reprot.aspx");
            // Branch 3 with the range run on to the end of December gives a single voucher.
            Assert.Equal(new[] {
                "VoucherNo|VoucherDate|BranchID|Lines|TotalQty",
                "SIV-1004|2026-11-20|3|1|30" },
                browser.Download("ddlBranch", "3", "hfFromDate", "2026-11-01", "hfToDate", "2026-12-31", "btnsssss", "Voucher"));
        }

        [Fact]
        public void StockInOutReportListsTheBranchesOfTheUserItIsOpenedFor()
        {
            // With no SUIS the list is empty, while SUIS=2 gives that user's branches.
            Assert.Equal(new[] { "Nashik", "Mumbai" }, Browser.Options(new Browser().Open("StockInOutReport.aspx?SUIS=2"), "ddlBranch"));
            Assert.Empty(Browser.Options(new Browser().Open("StockInOutReport.aspx"), "ddlBranch"));
        }

        [Fact]
        public void StockInOut()
        {
            var browser = new Browser();
            browser.Open("StockInOutReport.aspx?SUIS=1");
            // Each movement is its own line: a receipt shows its quantity as InQty with OutQty 0,
            // and an issue the other way round.
            Assert.Equal(new[] {
                "Date|BranchID|ItemCode|InQty|OutQty",
                "2026-11-02|1|IT-100|40|0",
                "2026-11-04|1|IT-100|0|12" },
                browser.Download("ddlBranch", "1", "hfFromDate", "2026-11-01", "hfToDate", "2026-11-10", "btnss", "Stock In/Out"));
        }

        [Fact]
        public void ADateThatDoesNotParseGivesNoDownloadAndThePageAgain()
        {
            var browser = new Browser();
            browser.Open("StockINVoucher_Reprot.aspx");
            // From date 01/11/2026 is not in the yyyy-MM-dd form used elsewhere.
            string html = browser.Post("ddlBranch", "1", "hfFromDate", "01/11/2026", "hfToDate", "2026-11-30", "btnss", "Item Detail");
            Assert.Equal(200, (int)browser.Response.StatusCode);
            // The answer is the page again as HTML rather than an attachment, with the branch list
            // rebuilt.
            Assert.Equal("text/html", browser.Response.Content.Headers.ContentType.MediaType);
            Assert.Equal(new[] { "Pune", "Nashik", "Nagpur" }, Browser.Options(html, "ddlBranch"));
        }
    }
}

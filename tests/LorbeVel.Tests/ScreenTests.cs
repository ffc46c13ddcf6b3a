/*
 * Opens each screen of the running site and checks that it answers 200 and that its HTML holds
 * every listed control id. A trailing quote ends each id in the search, so an id must close an
 * attribute value. That stops one id from matching as the prefix of a longer one, while a prefixed
 * id such as ctl00_ContentPlaceHolder1_txtFromDate still matches. Login lists no controls, so only
 * its status is checked.
 */
using Xunit;

namespace LorbeVel.Tests
{
    [Collection("site")]
    public class ScreenTests
    {
        /// <summary>
        /// The values after the page name in each InlineData fill the params array of control ids.
        /// </summary>
        [Theory]
        [InlineData("Login.aspx")]
        [InlineData("Dashboard.aspx", "ctl00_form1")]
        [InlineData("Dashboard_Stock.aspx", "ctl00_form1")]
        [InlineData("BranchMaster.aspx", "ctl00_form1")]
        [InlineData("LeadAllocation.aspx", "ctl00_form1")]
        [InlineData("LeadFollowup.aspx", "ctl00_form1")]
        [InlineData("Request.aspx", "ctl00_form1")]
        [InlineData("SAPVoucherUpdate.aspx", "ctl00_hfUserID", "txtFromDate", "hfFromDate", "txtToDate", "hfToDate")]
        [InlineData("SAPVoucherUpdate_inStock.aspx", "ctl00_hfUserID", "txtFromDate", "hfFromDate", "txtToDate", "hfToDate")]
        [InlineData("StockINVoucher.aspx", "ctl00_hfUserID", "txtFromDate", "hfFromDate", "txtToDate", "hfToDate", "btnss", "btnsssss")]
        [InlineData("StockINVoucher_Reprot.aspx", "ddlBranch", "txtFromDate", "hfFromDate", "txtToDate", "hfToDate", "btnss", "btnsssss")]
        [InlineData("StockInOutReport.aspx", "ddlBranch", "hfUser", "txtFromDate", "hfFromDate", "txtToDate", "hfToDate", "btnss", "btnsssss")]
        [InlineData("SAPExcelCompare.aspx", "txtFromDate", "hfFromDate", "btnGetFilles", "ddlFileName", "btnScanned_Not_Found_Transfer", "btnNot_Found_in_SAP_Excel_Transfer")]
        [InlineData("SAPExcelCompare_qty.aspx", "txtFromDate", "hfFromDate", "btnGetFilles", "ddlFileName", "txtSAPFromDate", "hfSAPFromDate", "txtSAPToDate", "hfSAPToDate", "ddlReportType", "btnScanned_Not_Found_Transfer")]
        public void EveryScreenOpensWithItsControls(string page, params string[] controls)
        {
            var browser = new Browser();
            string html = browser.Open(page);
            // The status is checked first, so an error page fails here rather than on a missing
            // control.
            Assert.Equal(200, (int)browser.Response.StatusCode);
            foreach (string control in controls)
                Assert.Contains(control + "\"", html);
        }

        // The master shows the session's user in hfUserID and takes no user from the posted form.
        [Fact]
        public void TheMasterKeepsTheSessionsUser()
        {
            var browser = new Browser();
            // SUIS=2 opens the page for user 2. The post then sends user 1 under the master
            // field's full name, and the $ in that name keeps Browser from adding the content-page
            // prefix. The page must still show 2.
            Assert.Contains("id=\"ctl00_hfUserID\" type=\"hidden\" value=\"2\"", browser.Open("StockInOutReport.aspx?SUIS=2"));
            Assert.Contains("id=\"ctl00_hfUserID\" type=\"hidden\" value=\"2\"", browser.Post("ctl00$hfUserID", "1"));
        }
    }
}

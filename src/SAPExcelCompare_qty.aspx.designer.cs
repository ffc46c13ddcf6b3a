namespace LorbeVel
{
    public partial class SAPExcelCompare_qty
    {
        protected global::System.Web.UI.WebControls.TextBox txtFromDate;

        protected global::System.Web.UI.WebControls.HiddenField hfFromDate;

        protected global::System.Web.UI.WebControls.Button btnGetFilles;

        protected global::System.Web.UI.WebControls.DropDownList ddlFileName;

        protected global::System.Web.UI.WebControls.TextBox txtSAPFromDate;

        protected global::System.Web.UI.WebControls.HiddenField hfSAPFromDate;

        protected global::System.Web.UI.WebControls.TextBox txtSAPToDate;

        protected global::System.Web.UI.WebControls.HiddenField hfSAPToDate;

        protected global::System.Web.UI.WebControls.DropDownList ddlReportType;

        protected global::System.Web.UI.WebControls.Button btnScanned_Not_Found_Transfer;
    }
}

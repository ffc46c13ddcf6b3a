namespace LorbeVel
{
    public partial class SAPExcelCompare
    {
        protected global::System.Web.UI.WebControls.TextBox txtFromDate;

        protected global::System.Web.UI.WebControls.HiddenField hfFromDate;

        protected global::System.Web.UI.WebControls.Button btnGetFilles;

        protected global::System.Web.UI.WebControls.DropDownList ddlFileName;

        protected global::System.Web.UI.WebControls.Button btnScanned_Not_Found_Transfer;

        protected global::System.Web.UI.WebControls.Button btnNot_Found_in_SAP_Excel_Transfer;
    }
}

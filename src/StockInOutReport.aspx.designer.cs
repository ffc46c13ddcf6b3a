namespace LorbeVel
{
    public partial class StockInOutReport
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlBranch;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hfUser;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtFromDate;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hfFromDate;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtToDate;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hfToDate;

        protected global::System.Web.UI.WebControls.Button btnsssss;

        protected global::System.Web.UI.WebControls.Button btnss;
    }
}

namespace LorbeVel
{
    public partial class StockINVoucher
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtFromDate;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hfFromDate;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtToDate;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hfToDate;

        protected global::System.Web.UI.WebControls.Button btnss;

        protected global::System.Web.UI.WebControls.Button btnsssss;
    }
}

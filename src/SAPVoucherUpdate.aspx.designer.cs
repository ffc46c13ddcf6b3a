namespace LorbeVel
{
    public partial class SAPVoucherUpdate
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtFromDate;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hfFromDate;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtToDate;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hfToDate;
    }
}

/*
 * Master page class that declares protected string fields, each starting as an empty string. Its
 * Page_Load is empty, so no code here assigns any of them.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Script.Serialization;

namespace LorbeVel
{
    public partial class EDL : MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
          
        }

        /// <summary>
        /// Protected fields are visible to the page class that ASP.NET generates from the markup
        /// and derives from this one, so they read as empty there unless set elsewhere.
        /// </summary>
        protected string StudentName = "";
        protected string MiddleName = "";
        protected string LastName = "";
        protected string AdminAccountNo = "";
        protected string Email = "";
        protected string Designation = "";
        protected string strCompany = "";
        protected string strCompanyShortName = "";
        protected string strProfileImage = "";
        protected string strOrgName = "";
        protected string StudentCode = "";
}
}

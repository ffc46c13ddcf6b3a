/*
 * Master page that copies the session's UserID into the hidden field hfUserID on every load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LorbeVel
{
    public partial class Menu_RalviDex : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

                // Convert.ToString returns an empty string when the session has no UserID, so the
                // value is never null.
                hfUserID.Value = Convert.ToString(Session["UserID"]);
            
           

        }
        public string UserID = "";
    }
}

/*
 * Logs a management user out: it clears the session keys CompId, AuthToken and TokenId, signs out
 * of forms authentication and redirects to DefaultMgmt.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Mgmt_mgmtaccount : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void lnkOut_Click(object sender, EventArgs e)
    {
        Session["CompId"] = null;
        Session["AuthToken"] = null;
        Session["TokenId"] = null;
        FormsAuthentication.SignOut();
        Response.Redirect("DefaultMgmt.aspx");
    }
}

/*
 * Management login. The button runs the page's SQL data source select. Any returned row stores its
 * UserId in Session["CompId"] and redirects to mgmtaccount.aspx; otherwise an error message shows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Mgmt_DefaultMgmt : System.Web.UI.Page
{
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        DataView dv = (DataView)sdsLogin.Select(DataSourceSelectArguments.Empty);
        if (dv != null && dv.Count > 0)
        {
            Session["CompId"] = dv[0]["UserId"].ToString();
            Response.Redirect("mgmtaccount.aspx");
        }
        else
        {
            lblMsg.Text = "Invalid login name or password.";
        }
    }
}

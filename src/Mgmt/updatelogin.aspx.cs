/*
 * Shows and changes the chairman login. On first load it fills txtId and txtPwd from the first row
 * the admin data layer returns, decrypting the stored password, and points SqlDataSource1 at the
 * current user's tblLogin row. UpdateCredentials, callable from client script, encrypts the new
 * password before passing both values to the data layer.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using NsCAPDAL;
public partial class Mgmt_updatelogin : System.Web.UI.Page
{
    CAPAdminDAL objAdmin;
    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(Mgmt_updatelogin));
        if (!IsPostBack)
        {
            objAdmin = new CAPAdminDAL();
            DataTable dt = objAdmin.GetChairmanCredentials();
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    txtId.Text = dt.Rows[0]["LoginId"].ToString();
                    txtPwd.Text = General.DecryptFromBase64String(dt.Rows[0]["LoginPwd"].ToString());
                }

            }

            txtLogin.Focus();
            SqlDataSource1.SelectCommand = "Select UserId,LoginName,PassWord from tblLogin where UserId=@UserId";
            // Session["CompId"] must already be set, because ToString on a missing entry throws.
            SqlDataSource1.SelectParameters.Add("UserId", Session["CompId"].ToString());
        }
    }
    [Ajax.AjaxMethod()]
    public string UpdateCredentials(string LoginId, string Pwd)
    {
        objAdmin = new CAPAdminDAL();
        Pwd= General.EncryptToBase64String(Pwd);
        return objAdmin.UpdateChairmanCredentials(LoginId, Pwd);
    }
}

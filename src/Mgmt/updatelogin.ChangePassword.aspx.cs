/*
 * Lets a user change their password. The old password typed in is compared with the value shown in
 * a read-only FormView. On a match, the view switches to edit mode, the new password is copied
 * into its edit textbox, and UpdateItem saves it through the view's data source.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class Mgmt_updatelogin : System.Web.UI.Page
{
    SqlConnection objCon = new SqlConnection(ConfigurationManager.ConnectionStrings["CAPCon"].ConnectionString);
    
  
    protected void Button1_Click(object sender, EventArgs e)
    {
            CheckLogin();
    }

    protected void CheckLogin()
    {
        // The read-only bind must come first, because lblOldPassword exists only in the item
        // template rendered in that mode.
        FormsView1.ChangeMode(FormViewMode.ReadOnly);
        FormsView1.DataBind();
        Label lblOldPwd = (Label)FormsView1.FindControl("lblOldPassword");
        if (lblOldPwd.Text != txtOldPassword.Text)
        {
            lbMsg.Text = "<span class='style24'>Sorry!!!! Please check </span> <br/><br/>Old password is not matching with the existing password.";
            txtOldPassword.Focus();
        }
        else
        {
            // Rebinding in edit mode creates txtEditPassword. UpdateItem(false) then skips page
            // validation.
            FormsView1.ChangeMode(FormViewMode.Edit);
            FormsView1.DataBind();
            TextBox txtNewPassword = (TextBox)FormsView1.FindControl("txtEditPassword");
            txtNewPassword.Text = txtNewPwd.Text;
            FormsView1.UpdateItem(false);
            lbMsg.Text = "<span class='style24'>Successfully Updated</span> <br/><br/> Your password has been changed successfully.";
            txtOldPassword.Text = "";
            txtNewPwd.Text = "";
            txtOldPassword.Focus();
        }        
       
    }
    protected void btnOK_Click(Object sender, EventArgs e)
    {
        // Writes a script that moves the browser back two history entries.
        Response.Write("<script language='Javascript'>history.go(-2);</script>"); 
    }
    
}

/*
 * Shows the management student fee report: the Show button binds the grid, and the Amount column
 * is totalled into its footer. amountTotal is reset at the header row, summed over data rows and
 * written at the footer, all within one bind.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Commons;

public partial class MngStudentsFeesPaymentReport : System.Web.UI.Page
{ 
    private decimal amountTotal = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void btnShow_Click(Object sender,EventArgs e)
    {
        gvMngStudentFee.DataBind();
        // The resize script is registered through ScriptManager, so it also runs after
        // partial-page postbacks.
        ScriptManager.RegisterClientScriptBlock(btnShow, btnShow.GetType(), "Resize", "ResizeIFrame();", true);
    }

    protected void gvMngStudentFee_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            amountTotal = 0;
        }
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            amountTotal = amountTotal + Convert.ToDecimal(DataBinder.Eval(e.Row.DataItem, "Amount"));
        }
        if (e.Row.RowType == DataControlRowType.Footer)
        {
            e.Row.Cells[1].Text = "Total :";
            // The "0,0.00" format adds group separators: 1234567.5 becomes "1,234,567.50" and 5
            // becomes "05.00". Cells[4] requires at least five columns.
            e.Row.Cells[4].Text = String.Format("{0:0,0.00}", amountTotal);
            e.Row.Cells[4].Attributes.Add("align", "right");
            e.Row.Font.Bold = true;
        }
    }
}

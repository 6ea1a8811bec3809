/*
 * Records one fee payment per student row in a grid and shows column totals in its footer. A row
 * command reads the committed and already-paid amounts from cells 2 and 3 and the typed amount
 * from the textbox in cell 4. If all checks pass, it adds that amount as the "Amount" update
 * parameter of sds. Any failed check sets pageHasErrors, and sds_Updating then cancels the update.
 * This relies on the grid raising RowCommand before it runs its own update in the same request.
 * RowDataBound keeps running totals that are reset at the header row and written into the footer.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class MngStudentsFeesPayment : System.Web.UI.Page
{
    /// <summary>
    /// Set by gvMngStudentFee_RowCommand when input is rejected, and read by sds_Updating. Because
    /// a new page object serves each request, it starts false on every postback.
    /// </summary>
    bool pageHasErrors;
    /// <summary>
    /// These running sums of CommitAmount and AmountPaid are built up row by row in
    /// gvMngStudentFee_RowDataBound and shown in the footer.
    /// </summary>
    decimal committedFeeTotal = 0;
    decimal feePaidSoFarTotal = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(MngStudentsFeesPayment));
    }
    protected void gvMngStudentFee_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            //Retrieve the row index stored in the 
            //CommandArgument property.
            int index = Convert.ToInt32(e.CommandArgument);

            //Retrieve the row that contains the button clicked 
            //by the user from the Rows collection.
            GridViewRow row = gvMngStudentFee.Rows[index];
            double committedfee = Convert.ToDouble(row.Cells[2].Text);
            double feePaidSoFar = Convert.ToDouble(row.Cells[3].Text);
            // The textbox is expected at index 1 of cell 4's controls. If that control is not a
            // TextBox, the cast yields null and reading Text throws into the catch.
            String feePaidNow = (row.Cells[4].Controls[1] as TextBox).Text;
            if (feePaidNow == "")
            {
                Label1.Text = "feePaidNow is empty";
                pageHasErrors = true;
                return;
            }
            double feePaidNow_db = Convert.ToDouble(feePaidNow);
            if (feePaidNow_db <= 0)
            {
                Label1.Text = "feePaidNow cannot be <=0 ";
                pageHasErrors = true;
                return;
            }
            // A payment equal to the remaining balance is allowed. For example, committed 5000 and
            // paid 3000 accepts 2000 (total 5000) but rejects 2500 (total 5500).
            if ((feePaidSoFar + feePaidNow_db) > committedfee)
            {
                Label1.Text = "sum of feePaidSoFar and feePaidNow cannot exceed feeCommitted ";
                pageHasErrors = true;
                return;
            }
            // The typed text, not the parsed double, is what the update command receives as
            // Amount.
            sds.UpdateParameters.Add("Amount", feePaidNow);
        }
        catch (Exception Ex)
        {
            Label1.Text = Ex.Message;
            pageHasErrors = true;

        }

    }
    protected void sds_Selecting(object sender, SqlDataSourceCommandEventArgs e)
    {

    }

    protected void sds_Updating(object sender, SqlDataSourceCommandEventArgs e)
    {
        if (pageHasErrors)
        {
            // Stops the data source from writing anything when the row command rejected the input.
            e.Cancel = true;
        }
    }
    protected void btnShow_Click(object sender, EventArgs e)
    {
        gvMngStudentFee.DataBind();
        ScriptManager.RegisterStartupScript(this, UpdatePanel1.GetType(), "Resize", "<script language='javascript'> ResizeIFrame(); </script> ", false);

    }
    protected void gvMngStudentFee_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            // Resetting at the header keeps a rebind from adding onto totals left over from an
            // earlier pass.
            committedFeeTotal = 0;
            feePaidSoFarTotal = 0;
        }
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            //Add running total value of Amount field to this particular field.
            committedFeeTotal = committedFeeTotal + Convert.ToDecimal(DataBinder.Eval(e.Row.DataItem, "CommitAmount"));
            feePaidSoFarTotal = feePaidSoFarTotal + Convert.ToDecimal(DataBinder.Eval(e.Row.DataItem, "AmountPaid"));
        }
        if (e.Row.RowType == DataControlRowType.Footer)
        {
            e.Row.Cells[1].Text = "Totals :";
            // Two decimals with digit grouping, so 12345.5 shows as 12,345.50 under a culture that
            // groups with commas.
            e.Row.Cells[2].Text = String.Format("{0:0,0.00}", committedFeeTotal);
            e.Row.Cells[3].Text = String.Format("{0:0,0.00}",feePaidSoFarTotal);
            //Give alignment to the Total Cell as per your requirement.
            e.Row.Cells[2].Attributes.Add("align", "right");
            e.Row.Cells[3].Attributes.Add("align", "right");
            e.Row.Font.Bold = true;
        }
    }
}

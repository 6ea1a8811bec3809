/*
 * Lists management-quota students for a chosen course, branch and semester, and lets staff enter a
 * committed fee for each student. Page_Load registers the class for Ajax calls. On the first
 * request it also wires the selector control's change callbacks and the master body's onload
 * script. ShowStudents runs when client script calls it: it asks the data layer for the actual
 * amount and the student list, then returns an HTML table with one fee textbox per student.
 * SaveTutionFee hands the collected ids and amounts back to the data layer. The objAdmin field is
 * replaced on each Ajax call and holds nothing between calls.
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
using System.Text;
using Commons;
using Ajax;

public partial class Feepayments_managementstudents : System.Web.UI.Page
{
    private CAPAdminDAL objAdmin;

    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs on every request, postbacks included, so the client proxies for the
        // [AjaxMethod] members are emitted whenever the page renders.
        Utility.RegisterTypeForAjax(typeof(Feepayments_managementstudents));

        if (!IsPostBack)
        {
            this.CourseBranchSemester1.IsShowSection = false;
            HtmlGenericControl htmlbody = (HtmlGenericControl)this.Master.FindControl("MasterBody");
            if (htmlbody != null)
            {
                // The onload hook is added only if the master page exposes a "MasterBody" control;
                // otherwise it is skipped.
                htmlbody.Attributes.Add("onload", "_onBodyLoad()");
            }

            // A change of course, branch or semester runs the same client handler as the Cancel
            // button that ShowStudents renders.
            CourseBranchSemester1.CourseMethods = "_onCancelClick()";
            CourseBranchSemester1.BranchMethods = "_onCancelClick()";
            CourseBranchSemester1.SemesterMethods = "_onCancelClick()";
        }
    }

    #region Ajax Methods

    [AjaxMethod]
    public string ShowStudents(int CourseId, int BranchId, int SemesterId, string AdmissionType)
    {
        StringBuilder sb = new StringBuilder();
        objAdmin = new CAPAdminDAL();
        string desc = "";
        // Convert.ToChar throws unless AdmissionType is exactly one character. Any non-empty desc
        // from the data layer is treated as a message and shown instead of the table.
        DataSet ds = objAdmin.GetManagementStudents(CourseId, BranchId, SemesterId, out desc, Convert.ToChar(AdmissionType));
        if (desc == "")
        {
            if (ds != null)
            {
                DataTable dtActualAmount = ds.Tables[0];
                DataTable dtStudents = ds.Tables[1];
                // This stays 0 when the first table has no rows, and students with no CommitAmount
                // then default to it.
                double actualamount = 0;
                if (dtActualAmount.Rows.Count > 0)
                {
                    actualamount = Convert.ToDouble(dtActualAmount.Rows[0]["ActualAmount"]);
                    sb.Append("<table width='80%' cellspacing='0' cellpadding='2' >");
                    // The "#.00" format drops a leading zero: 1500 gives "1500.00", and 0 gives
                    // ".00".
                    sb.Append("<tr><td align='right' style='width:40%'><b>Act.Amount</b></td><td style='width:1%'>:</td><td align='left'>" + actualamount.ToString("#.00") + "</td>");
                    // The hidden spnFeeId span carries the fee type id to client script for the
                    // save call.
                    sb.Append("<td style='display:none'><span id='spnFeeId'>" + dtActualAmount.Rows[0]["FeeTypeId"].ToString() + "</span></td></tr></table>");
                    sb.Append("</table>");

                }
                sb.Append("<table class='popupTable' cellspacing='0' cellpadding='2' id='tblStudents'>");
                sb.Append("<tr class='gvHeaderStyle'>");
                sb.Append("<td style='width:5%'>Sl.No</td>");
                sb.Append("<td style='display:none'>StudentId</td>");
                sb.Append("<td style='width:20%' align='left'>Roll.No</td>");
                sb.Append("<td style='width:35%' align='left'>Student Name</td>");
                sb.Append("<td style='width:20%' align='right'>Commit.Amount</td>");
                sb.Append("</tr>");

                // i is both the serial number and the textbox id suffix, so the inputs are
                // txt1..txtN in the same order as the hidden StudentId cells.
                int i = 1;
                double committedFee;
                foreach (DataRow dr in dtStudents.Rows)
                {
                    // This is reset for each row so a null CommitAmount never keeps the previous
                    // student's value. With an actual amount of 25000, a null row shows 25000.00
                    // and a 20000 row shows 20000.00.
                    committedFee = actualamount;
                    if (dr["CommitAmount"] != DBNull.Value)
                    {
                        committedFee = Convert.ToDouble(dr["CommitAmount"]);
                    }
                    sb.Append("<tr>");
                    sb.Append("<td>" + i + "</td>");
                    sb.Append("<td style='display:none'>" + dr["StudentId"].ToString() + "</td>");
                    sb.Append("<td align='left'>" + dr["RollNo"].ToString() + "</td>");
                    sb.Append("<td align='left'>" + dr["StudentName"].ToString() + "</td>");
                    sb.Append("<td align='right'><input type='text' id='txt" + i + "' value='" + committedFee.ToString("#.00") + "' style='text-align:right'/></td>");
                    sb.Append("</tr>");
                    i++;
                }
                // i is above 1 only if at least one student row was written. An empty list gets
                // only the header row, with no Save or Cancel buttons.
                if (i > 1)
                {
                    sb.Append("<tr>");
                    sb.Append("<td colspan='5'>");
                    sb.Append("<input type='button' value='Save' class='buttonStyle' onclick='_onSaveClick()'/>&nbsp;");
                    sb.Append("<input type='button' value='Cancel' class='buttonStyle' onclick='_onCancelClick()'/>");
                    sb.Append("</td>");
                    sb.Append("</tr>");
                }
                sb.Append("</table>");
            }

        }
        else
        {
            sb.Append("<span class='style24'>" + desc + "</span>");
        }
        return sb.ToString();
    }

    [AjaxMethod]
    public string SaveTutionFee(string strIds, string strAmounts,int feeTypeId)
    {
        objAdmin = new CAPAdminDAL();
        // Both strings and the DAL's reply are passed through unchanged. Their format is settled
        // between the client script and the data layer.
        return objAdmin.SaveManagementStudentsTutionFee(strIds, strAmounts, feeTypeId);
    }
    #endregion
}

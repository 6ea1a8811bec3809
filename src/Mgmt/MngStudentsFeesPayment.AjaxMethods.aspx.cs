/*
 * Provides the Ajax endpoints for recording fee payments of management-quota students. Each method
 * creates a new CAPAdminDAL, makes one data-layer call and returns an HTML fragment, a plain
 * string or a bool to client script. GetFeeType builds the fee-type dropdown.
 * GetPreviousFeePayments builds a summary of the last payment with an entry box for the current
 * fee. Hidden spans in that summary pass the paid and balance figures to client-side checks.
 * GetStudentInfo returns a short name-and-roll label. The remaining methods forward transaction
 * lookup, password check and password reset straight to the data layer.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Commons;
using NsCAPDAL;
using Ajax;
using System.Collections.Generic;
using System.Text;

public partial class MngStudentsFeesPayment : System.Web.UI.Page
{
    /// <summary>
    /// The connection string is read when the page instance is built. If no "CAPCon" entry exists,
    /// the .ConnectionString access throws.
    /// </summary>
    SqlConnection objCon = new SqlConnection(ConfigurationManager.ConnectionStrings["CAPCon"].ConnectionString);
    CAPAdminDAL objAdmin = null;

    #region Ajax Methods

    [AjaxMethod]
    public string GetFeeType(string studentId, string studentTypeId, string courseId, string branchId, string semesterId, string admissionType, string payPeriod)
    {
        objAdmin = new CAPAdminDAL();
        string errorMsg;
        // admissionType must be one character. errorMsg is not examined here, so only the list
        // count decides the output.
        List<AutoCompleteDataBO> feeTypes = objAdmin.GetFeeType(studentId, studentTypeId, courseId, branchId, semesterId, out errorMsg, Convert.ToChar(admissionType), payPeriod);
        StringBuilder sb = new StringBuilder();
        if (feeTypes.Count > 0)
        {
            sb.Append("<select id='ddlFeeType' style='width:250px;' onchange='_onFeeTypeChange();'>");
            // The "0" placeholder value lets client script tell that no fee type has been chosen.
            sb.Append("<option value='0'>--Select--</option>");
            foreach (AutoCompleteDataBO f in feeTypes)
            {
                sb.Append("<option value='" + f.DataValue + "'>" + f.DataText + "</option>");
            }
            sb.Append("</select>");
        }
        else
        {
            // A bare "0" tells the client there are no fee types, in place of an empty dropdown.
            sb.Append("0");
        }
        return sb.ToString();
    }

    [AjaxMethod]
    public string GetPreviousFeePayments(string studentId, string studentTypeId,string admissionType)
    {
        StringBuilder sb = new StringBuilder();
        objAdmin = new CAPAdminDAL();
        string desc = "";
        DataSet ds = objAdmin.GetMngStudentsPreviousFeePayments(studentId, studentTypeId, out desc, Convert.ToChar(admissionType));
        // A desc containing "fees paid for sem I" still renders the summary. Any other non-empty
        // desc goes to the message branch below.
        if (desc == "" || desc.Contains("fees paid for sem I"))
        {
            if (ds.Tables.Count > 0)
            {
                sb.Append("<table class='popupTable' cellspacing='0' cellpadding='2' width='100%'>");
                DataTable dtStudent = ds.Tables[0];
                // The first table is expected to hold at least one row, the student whose name and
                // roll number head the summary.
                DataRow drStudent = dtStudent.Rows[0];
                sb.Append("<tr><td colspan='6' style='height:20px;' class='tdStylePopup'><b>" + drStudent["StudentName"].ToString() + " - " + drStudent["RollNo"].ToString() + "</b></td></tr>");

                // Only the first row of the payments table is read, as the last fee paid.
                DataTable dtPayments = ds.Tables[1];

                sb.Append("<tr>");
                sb.Append("<td style='width:35%' class='style19'><strong>Last Fee Paid</strong></td><td style='width:1px'>:</td>");
                if (dtPayments.Rows.Count > 0)
                {
                    sb.Append(" <td style='width:30%' align='left'>" + dtPayments.Rows[0]["FeeName"].ToString() + "</td>");
                }
                else
                {
                    sb.Append(" <td style='width:30%' align='left'>&nbsp;</td>");
                }
                sb.Append("</tr>");

                sb.Append("<tr>");
                sb.Append("<td style='width:35%' class='style19'><strong>Actual&nbsp;Fee&nbsp;(&#x20B9;)</strong></td><td style='width:1px'>:</td>");
                if (dtPayments.Rows.Count > 0)
                {
                    sb.Append("<td align='left'>" + Convert.ToDouble(dtPayments.Rows[0]["ActualFee"]).ToString("#.00") + "</td>");
                }
                else
                {
                    sb.Append("<td align='left'>0.00</td>");
                }
                sb.Append("</tr>");

                sb.Append("<tr>");
                sb.Append("<td style='width:35%' class='style19'><strong>Paid&nbsp;Amount&nbsp;(&#x20B9;)</strong></td><td style='width:1px'>:</td>");

                // All three stay 0 when there are no payments. Otherwise, for example, ActualFee
                // 50000 with Amount 30000 gives a balance of 20000. Overpaying 55000 gives -5000.
                double actualFees = 0, paid = 0, balance = 0;
                if (dtPayments.Rows.Count > 0)
                {
                    actualFees = Convert.ToDouble(dtPayments.Rows[0]["ActualFee"]);
                    paid = Convert.ToDouble(dtPayments.Rows[0]["Amount"]);
                    balance = actualFees - paid;
                    sb.Append("<td align='left'>" + paid.ToString("#.00") + "</td>");
                }
                else
                {
                    sb.Append("<td align='left'>0.00</td>");
                }
                sb.Append("</tr>");

                
                sb.Append("<tr>");
                sb.Append("<td style='width:25%' class='style19'><strong>Balance&nbsp;Fee&nbsp;(&#x20B9;)</strong></td><td style='width:1px'>:</td>");
                // "##.00" renders zero as ".00", unlike the hard-coded "0.00" cells above.
                sb.Append("<td style='width:25%' align='left'>" + balance.ToString("##.00") + "</td>");
                sb.Append("</td>");
                sb.Append("</tr>");
                
                sb.Append("<tr>");
                sb.Append("<td style='width:25%' class='style19'><strong>Current&nbsp;Fee&nbsp;(&#x20B9;)</strong></td><td style='width:1px'>:</td>");
                // The current-fee box starts at 0.00, and _CheckCommitAmount runs in the browser
                // when it loses focus.
                sb.Append("<td style='width:25%' align='left'><input type='text' id='txtActualAmount' value='0.00' style='text-align:right; color: #686868; width: 150px' onblur='_CheckCommitAmount()'/></td>");
                sb.Append("</tr>");
                
                
                sb.Append("<tr class='tdStylePopup'>");
                sb.Append("<td style='width:100%;height:20px' colspan='3'>");
                sb.Append("<input type='button' value='Save' onclick='_onSaveClick()' class='buttonStyle'/>");
                sb.Append("</td>");
                sb.Append("</tr>");
                sb.Append("</table>");

                // These invisible spans hand the paid and balance values to client script as text.
                // With no payments, both read ".00".
                sb.Append("<table style='visibility:hidden'>");
                sb.Append("<tr>");
                sb.Append("<td colspan='6'><span id='spnPaidAmount' style='visibility:hidden'>" + paid.ToString("#.00") + "</span></td>");
                sb.Append("</tr>");
                sb.Append("<tr>");
                sb.Append("<td colspan='6'><span id='spnBalance' style='visibility:hidden'>" + balance.ToString("#.00") + "</span></td>");
                sb.Append("</tr>");
                sb.Append("</table>");
            }

        }
        else
        {
            sb.Append("<table class='popupTable' cellspacing='0' cellpadding='2' width='100%'>");
            sb.Append("<tr>");
            sb.Append("<td style='width:100%;height:30px' colspan='3' class='tdStylePopup'>");
            sb.Append("<span class='style19'>" + desc + "</span>");
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("</table>");
        }

        return sb.ToString();
    }

    [AjaxMethod]
    public string GetMngTransactionDetails(int studentId, string transId, string mobno, bool sendsms)
    {
        objAdmin = new CAPAdminDAL();
        // The sendsms flag and mobile number are forwarded, and the DAL's string is returned
        // as-is.
        return objAdmin.GetMngTransactionDetails(studentId, transId, mobno, sendsms);
    }

    [AjaxMethod]
    public string GetStudentInfo(int studentId)
    {
        objAdmin = new CAPAdminDAL();
        DataSet ds = objAdmin.GetStudentDetails(studentId);
        if (ds != null)
        {
            if (ds.Tables.Count > 0)
            {
                // The first table is expected to have a row. The result looks like "Name-RollNo",
                // and "0" comes back when the DataSet is null or has no tables.
                DataRow drStudent = ds.Tables[0].Rows[0];
                return drStudent["StudentName"].ToString() + "-" + drStudent["RollNo"].ToString(); 
            }
        }
        return "0";
    }

    [AjaxMethod]
    public bool MatchOldPassword(string studentId, string pwd)
    {
        objAdmin = new CAPAdminDAL();
        // The true or false result comes straight from the data layer's password check.
        return objAdmin.CheckPassword(studentId, pwd);
    }

    [AjaxMethod]
    public string ResetStudentPassword(string studentId)
    {
        objAdmin = new CAPAdminDAL();
        // The data layer's reply string is returned to the client unchanged.
        return objAdmin.ResetStudentPassword(studentId);
    }

    #endregion
}

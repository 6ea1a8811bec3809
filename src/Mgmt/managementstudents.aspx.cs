/*
 * Two page helpers ignore their arguments and return zero formatted as text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Commons;
using Ajax;

public partial class Mgmt_managementstudents : System.Web.UI.Page
{
    protected string _GetStudentsDetails(string studentId, string branchId, string semesterId)
    {
        // Zero formatted with "##.00" yields ".00", and both methods return that value.
        return Convert.ToDouble("0.0000").ToString("##.00");

    }

    protected string _CheckStudent(string studentId)
    {
        return Convert.ToDouble("0.0000").ToString("##.00");
    }
}

/*
 * A user control with write-only settings: one shows or hides the section cell, and the others set
 * the client onchange script of the course, branch and semester drop-downs.
 */
using System;
using System.Web.UI;

public partial class CourseBranchSemester : System.Web.UI.UserControl
{
    public bool IsShowSection
    {
        set { tdSection.Visible = value; }
    }

    public string CourseMethods
    {
        set { ddlCourse.Attributes["onchange"] = value; }
    }

    public string BranchMethods
    {
        set { ddlBranch.Attributes["onchange"] = value; }
    }

    public string SemesterMethods
    {
        set { ddlSemester.Attributes["onchange"] = value; }
    }
}

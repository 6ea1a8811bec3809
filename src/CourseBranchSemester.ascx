<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="CourseBranchSemester.ascx.cs" Inherits="CourseBranchSemester" %>
<table>
    <tr>
        <td>Course</td>
        <td><asp:DropDownList ID="ddlCourse" runat="server" DataSourceID="sdsCourse" DataTextField="CourseName" DataValueField="CourseId" /></td>
        <td>Branch</td>
        <td><asp:DropDownList ID="ddlBranch" runat="server" DataSourceID="sdsBranch" DataTextField="BranchName" DataValueField="BranchId" /></td>
        <td>Semester</td>
        <td><asp:DropDownList ID="ddlSemester" runat="server" DataSourceID="sdsSemester" DataTextField="SemesterName" DataValueField="SemesterId" /></td>
        <td id="tdSection" runat="server">Section
            <asp:DropDownList ID="ddlSection" runat="server">
                <asp:ListItem>A</asp:ListItem>
                <asp:ListItem>B</asp:ListItem>
            </asp:DropDownList>
        </td>
    </tr>
</table>
<asp:SqlDataSource ID="sdsCourse" runat="server" ConnectionString="<%$ ConnectionStrings:CAPCon %>" ProviderName="<%$ ConnectionStrings:CAPCon.ProviderName %>"
    SelectCommand="SELECT CourseId, CourseName FROM tblCourse ORDER BY CourseId" />
<asp:SqlDataSource ID="sdsBranch" runat="server" ConnectionString="<%$ ConnectionStrings:CAPCon %>" ProviderName="<%$ ConnectionStrings:CAPCon.ProviderName %>"
    SelectCommand="SELECT BranchId, BranchName FROM tblBranch ORDER BY BranchId" />
<asp:SqlDataSource ID="sdsSemester" runat="server" ConnectionString="<%$ ConnectionStrings:CAPCon %>" ProviderName="<%$ ConnectionStrings:CAPCon.ProviderName %>"
    SelectCommand="SELECT SemesterId, SemesterName FROM tblSemester ORDER BY SemesterId" />

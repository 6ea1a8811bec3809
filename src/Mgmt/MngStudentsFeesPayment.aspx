<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="MngStudentsFeesPayment.aspx.cs" Inherits="MngStudentsFeesPayment" %>
<%@ Register Src="~/CourseBranchSemester.ascx" TagName="CourseBranchSemester" TagPrefix="uc1" %>

<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <uc1:CourseBranchSemester ID="cbs" runat="server" />
    <asp:Button ID="btnShow" runat="server" CssClass="buttonStyle" Text="Show" OnClick="btnShow_Click" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:GridView ID="gvMngStudentFee" runat="server" AutoGenerateColumns="False" CellPadding="4" DataSourceID="sds"
                DataKeyNames="StudentId" ShowFooter="True" OnRowCommand="gvMngStudentFee_RowCommand" OnRowDataBound="gvMngStudentFee_RowDataBound">
                <Columns>
                    <asp:BoundField DataField="RollNo" HeaderText="RollNo" />
                    <asp:BoundField DataField="StudentName" HeaderText="Student" />
                    <asp:BoundField DataField="CommitAmount" HeaderText="Committed Fee">
                        <ItemStyle HorizontalAlign="Right" />
                    </asp:BoundField>
                    <asp:BoundField DataField="AmountPaid" HeaderText="Fee Paid So Far">
                        <ItemStyle HorizontalAlign="Right" />
                    </asp:BoundField>
                    <asp:TemplateField HeaderText="Fee Paid Now">
                        <ItemTemplate>
                            <asp:TextBox ID="txtFeePaidNow" runat="server" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:ButtonField ButtonType="Button" CommandName="Update" Text="Pay" />
                </Columns>
                <HeaderStyle CssClass="gvHeaderStyle" />
            </asp:GridView>
            <asp:Label ID="Label1" runat="server" CssClass="style24" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:SqlDataSource ID="sds" runat="server" ConnectionString="<%$ ConnectionStrings:CAPCon %>" ProviderName="<%$ ConnectionStrings:CAPCon.ProviderName %>"
        SelectCommand="uspGetMngStudentsFees" SelectCommandType="StoredProcedure" OnSelecting="sds_Selecting"
        UpdateCommand="uspPayMngStudentFee" UpdateCommandType="StoredProcedure" OnUpdating="sds_Updating">
        <SelectParameters>
            <asp:ControlParameter ControlID="cbs$ddlCourse" Name="CourseId" PropertyName="SelectedValue" />
            <asp:ControlParameter ControlID="cbs$ddlBranch" Name="BranchId" PropertyName="SelectedValue" />
            <asp:ControlParameter ControlID="cbs$ddlSemester" Name="SemesterId" PropertyName="SelectedValue" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>

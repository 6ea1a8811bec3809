<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="MngStudentsFeesPaymentReport.aspx.cs" Inherits="MngStudentsFeesPaymentReport" %>
<%@ Register Src="~/CourseBranchSemester.ascx" TagName="CourseBranchSemester" TagPrefix="uc1" %>

<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <div>
        <table>
            <tr>
                <td colspan="3">
                    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                        <ContentTemplate>
            <table>
                <tbody>
                    <tr>
                        <td>
                            <table>
                                <tr>
                                    <td>
                                        <input id="txtFromDate" runat="server" tabindex="-1" type="text" /></td>
                                        <td>
                                            &nbsp; <a onclick="if(self.Pop)Pop.PopCalendar(<%= txtFromDate.ClientID %>);"></a>
                                        </td>
                                        <td>
                                            <input id="txtToDate" runat="server" tabindex="-1" type="text" /></td>
                                        <td style="width: 100px">
                                            <a onclick="if(self.Pop)Pop.PopCalendar(<%= txtToDate.ClientID %>);"></a>
                                        </td>
                                        <td>
                                            <asp:Button ID="btnShow" runat="server" class="buttonStyle" Text="Show" OnClick="btnShow_Click" /></td>
                                </tr>
                            </table>
                        </td>
                        <td>
                            &nbsp;</td>
                    </tr>
                    <tr>
                        <td>
                        </td>
                        <td>
                            <asp:GridView ID="gvMngStudentFee" runat="server" AutoGenerateColumns="False" CellPadding="4"
                                DataSourceID="sds" Font-Names="Verdana" Font-Size="12px" ForeColor="#333333"
                                GridLines="None" ShowFooter="True" OnRowDataBound="gvMngStudentFee_RowDataBound">
                                <Columns>
                                    <asp:BoundField DataField="RollNo" HeaderText="RollNo" SortExpression="rno" />
                                    <asp:BoundField DataField="StudentName" HeaderText="Student" />
                                    <asp:BoundField DataField="Branch" HeaderText="Branch" SortExpression="rno" />
                                    <asp:BoundField DataField="Semester" HeaderText="Semester" />
                                    <asp:BoundField DataField="Amount" HeaderText="Amount">
                                        <ItemStyle HorizontalAlign="Right" />
                                    </asp:BoundField>
                                    <asp:BoundField DataField="dop" HeaderText="Date" />
                                </Columns>
                                <RowStyle BackColor="#EFF3FB" />
                                <FooterStyle BackColor="#507CD1" Font-Bold="True" ForeColor="White" HorizontalAlign="Right" />
                                <HeaderStyle BackColor="#7C9FD7" Font-Bold="True" ForeColor="White" />
                                <AlternatingRowStyle BackColor="White" />
                            </asp:GridView>
                        </td>
                        <td>
                        </td>
                    </tr>
                    <tr>
                        <td colspan="3">
                            <asp:Label ID="Label1" runat="server" Text="-"></asp:Label></td>
                    </tr>
                </tbody>
            </table>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                    &nbsp; &nbsp;</td>
            </tr>
            <tr>
                <td colspan="3">
                    &nbsp;
                </td>
            </tr>
        </table>
        ..
    </div>
    <div>
        &nbsp;
        <asp:SqlDataSource ID="sds" runat="server" ConnectionString="<%$ ConnectionStrings:CAPCon %>" ProviderName="<%$ ConnectionStrings:CAPCon.ProviderName %>"
            DataSourceMode="DataSet" SelectCommand="uspGetMngStudentsPayments" SelectCommandType="StoredProcedure">
            <SelectParameters>
                <asp:ControlParameter ControlID="txtFromDate" Name="fromDate" PropertyName="Value" />
                <asp:ControlParameter ControlID="txtToDate" Name="toDate" PropertyName="Value" />
            </SelectParameters>
        </asp:SqlDataSource>
    </div>
</asp:Content>

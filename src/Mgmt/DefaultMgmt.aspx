<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="DefaultMgmt.aspx.cs" Inherits="Mgmt_DefaultMgmt" %>

<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <table>
        <tr><td colspan="2"><b>Management Login</b></td></tr>
        <tr><td>Login Name</td><td><asp:TextBox ID="txtLoginName" runat="server" /></td></tr>
        <tr><td>Password</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnLogin" runat="server" CssClass="buttonStyle" Text="Login" OnClick="btnLogin_Click" /></td></tr>
    </table>
    <asp:Label ID="lblMsg" runat="server" CssClass="style24" />
    <asp:SqlDataSource ID="sdsLogin" runat="server" ConnectionString="<%$ ConnectionStrings:CAPCon %>" ProviderName="<%$ ConnectionStrings:CAPCon.ProviderName %>"
        SelectCommand="SELECT UserId FROM tblLogin WHERE LoginName = @LoginName AND PassWord = @PassWord">
        <SelectParameters>
            <asp:ControlParameter ControlID="txtLoginName" Name="LoginName" PropertyName="Text" />
            <asp:ControlParameter ControlID="txtPassword" Name="PassWord" PropertyName="Text" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>

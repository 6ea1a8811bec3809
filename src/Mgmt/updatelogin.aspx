<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="updatelogin.aspx.cs" Inherits="Mgmt_updatelogin" %>

<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <script type="text/javascript">
        function _onUpdateClick() {
            var res = Mgmt_updatelogin.UpdateCredentials(document.getElementById('<%= txtId.ClientID %>').value, document.getElementById('<%= txtPwd.ClientID %>').value);
            document.getElementById('spnMessage').innerHTML = res.error || res.value;
        }
    </script>
    <table>
        <tr><td colspan="2"><b>Chairman Credentials</b></td></tr>
        <tr><td>Login Id</td><td><asp:TextBox ID="txtId" runat="server" /></td></tr>
        <tr><td>Password</td><td><asp:TextBox ID="txtPwd" runat="server" /></td></tr>
        <tr><td></td><td><input type="button" value="Update" class="buttonStyle" onclick="_onUpdateClick()" /> <span id="spnMessage" class="style24"></span></td></tr>
        <tr><td colspan="2"><b>Change Password</b></td></tr>
        <tr><td>Login Name</td><td><asp:TextBox ID="txtLogin" runat="server" /></td></tr>
        <tr><td>Old Password</td><td><asp:TextBox ID="txtOldPassword" runat="server" TextMode="Password" /></td></tr>
        <tr><td>New Password</td><td><asp:TextBox ID="txtNewPwd" runat="server" TextMode="Password" /></td></tr>
        <tr>
            <td></td>
            <td>
                <asp:Button ID="Button1" runat="server" CssClass="buttonStyle" Text="Change" OnClick="Button1_Click" />
                <asp:Button ID="btnOK" runat="server" CssClass="buttonStyle" Text="Back" OnClick="btnOK_Click" />
            </td>
        </tr>
    </table>
    <asp:Label ID="lbMsg" runat="server" />
    <asp:FormView ID="FormsView1" runat="server" DataSourceID="SqlDataSource1" DataKeyNames="UserId" Visible="false">
        <ItemTemplate>
            <asp:Label ID="lblOldPassword" runat="server" Text='<%# Eval("PassWord") %>' />
        </ItemTemplate>
        <EditItemTemplate>
            <asp:TextBox ID="txtEditPassword" runat="server" Text='<%# Bind("PassWord") %>' />
        </EditItemTemplate>
    </asp:FormView>
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:CAPCon %>" ProviderName="<%$ ConnectionStrings:CAPCon.ProviderName %>"
        SelectCommand="Select UserId,LoginName,PassWord from tblLogin where UserId=@UserId"
        UpdateCommand="UPDATE tblLogin SET PassWord = @PassWord WHERE UserId = @UserId">
        <SelectParameters>
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>

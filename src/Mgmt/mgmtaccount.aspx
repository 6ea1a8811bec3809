<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="mgmtaccount.aspx.cs" Inherits="Mgmt_mgmtaccount" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <link href="../Styles/style.css" rel="stylesheet" type="text/css" />
    <link href="../Styles/CssCAP.css" rel="Stylesheet" type="text/css" />
    <title>Engineering College Automation</title>
</head>
<body style="background-color: #DFE2E7; margin: 0">
    <form id="form1" runat="server">
        <asp:LinkButton ID="lnkOut" runat="server" Text="Logout" OnClick="lnkOut_Click"></asp:LinkButton>
    </form>
</body>
</html>

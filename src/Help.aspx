<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Help.aspx.cs" Inherits="Help" %>
<html>
<head runat="server">
    <title>Help</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Button ID="ubtn_Search" runat="server" Text="Search" OnClick="ubtn_Search_Click" />
        <asp:Button ID="ubtn_Reset" runat="server" Text="Reset" OnClick="ubtn_Reset_Click" />
        <asp:Button ID="ubtn_Close" runat="server" Text="Close" OnClick="ubtn_Close_Click" />
        <asp:GridView ID="ugvw_LookUp" runat="server" AutoGenerateSelectButton="true" AllowPaging="true"
            OnSelectedIndexChanged="ugvw_LookUp_SelectedIndexChanged" OnPageIndexChanging="ugvw_LookUp_PageIndexChanging" />
    </form>
</body>
</html>

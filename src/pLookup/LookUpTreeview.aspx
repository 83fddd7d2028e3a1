<%@ Page Language="C#" AutoEventWireup="true" CodeFile="LookUpTreeview.aspx.cs" Inherits="pLookUp_LookUpTreeview" %>
<html>
<head runat="server">
    <title>Lookup</title>
    <script type="text/javascript">function closeLookUp() { window.close(); }</script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Button ID="ubtn_Reset" runat="server" Text="Reset" OnClick="ubtn_Reset_Click" />
        <asp:Button ID="ubtn_Close" runat="server" Text="Close" />
        <asp:Label ID="ulbl_Error" runat="server" ForeColor="Red" />
        <asp:TreeView ID="TreeView1" runat="server" OnSelectedNodeChanged="TreeView1_SelectedNodeChange" />
    </form>
</body>
</html>

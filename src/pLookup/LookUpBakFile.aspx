<%@ Page Language="C#" AutoEventWireup="true" CodeFile="LookUpBakFile.aspx.cs" Inherits="pLookup_LookUpBakFile" %>
<html>
<head runat="server">
    <title>Backup files</title>
    <script type="text/javascript">function GetRowValue(name) { window.returnValue = name; window.close(); }</script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:GridView ID="ugvw_LookUp" runat="server" DataKeyNames="Name" AutoGenerateColumns="false" AllowPaging="true"
            PageSize="10" OnRowDataBound="ugvw_LookUp_RowDataBound" OnPageIndexChanging="ugvw_LookUp_PageIndexChanging"
            OnSelectedIndexChanged="ugvw_LookUp_SelectedIndexChanged" OnRowCommand="ugvw_LookUp_RowCommand">
            <Columns>
                <asp:BoundField DataField="Name" HeaderText="File" />
                <asp:TemplateField>
                    <ItemTemplate><asp:LinkButton ID="btnSelect" runat="server" Text="Select" CommandName="Select" /></ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>

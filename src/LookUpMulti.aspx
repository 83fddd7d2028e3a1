<%@ Page Language="C#" AutoEventWireup="true" CodeFile="LookUpMulti.aspx.cs" Inherits="LookUpMulti" %>
<html>
<head runat="server">
    <title>Lookup</title>
    <script type="text/javascript">function closeLookUp() { window.close(); }</script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Repeater ID="urpt_Parameters" runat="server">
            <ItemTemplate>
                <asp:Label runat="server" Text='<%# Eval("Value") %>' />
                <asp:TextBox runat="server" ToolTip='<%# "PAR_" + Eval("Key") %>' /><br />
            </ItemTemplate>
        </asp:Repeater>
        <asp:Button ID="ubtn_Search" runat="server" Text="Search" OnClick="ubtn_Search_Click" />
        <asp:Button ID="ubtn_Select" runat="server" Text="Select" OnClick="ubtn_Select_Click" />
        <asp:Button ID="ubtn_Reset" runat="server" Text="Reset" OnClick="ubtn_Reset_Click" />
        <asp:Button ID="ubtn_Close" runat="server" Text="Close" OnClick="ubtn_Close_Click" />
        <asp:Label ID="ulbl_Error" runat="server" ForeColor="Red" />
        <asp:GridView ID="ugvw_LookUp" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
            OnRowCreated="ugvw_LookUp_RowCreated" OnPageIndexChanging="ugvw_LookUp_PageIndexChanging">
            <Columns>
                <asp:TemplateField>
                    <HeaderTemplate>
                        <asp:CheckBox ID="uchk_HPilih" runat="server" AutoPostBack="true" OnCheckedChanged="uchk_HPilih_CheckedChanged" />
                    </HeaderTemplate>
                    <ItemTemplate>
                        <asp:CheckBox ID="uchk_Pilih" runat="server" AutoPostBack="true" OnCheckedChanged="uchk_Pilih_CheckedChanged" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>

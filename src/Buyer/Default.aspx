<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="Buyer_Default" %>
<html>
<head><title>Find an agent - DreamHouse.com</title></head>
<body>
<form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h1>Find an agent</h1>
    <p>Name: <asp:TextBox ID="TextBox1" runat="server" /></p>
    <p>Country: <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" /></p>
    <p>State: <asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged" /></p>
    <p>City: <asp:DropDownList ID="DropDownList3" runat="server" /></p>
    <p><asp:Button ID="Button1" runat="server" Text="Search" OnClick="Button1_Click" /></p>
    <asp:DataList ID="DataList1" runat="server">
        <ItemTemplate>
            <img src='<%# Eval("profile_image") %>' alt="" width="80" />
            <b><%# Eval("firstname") %> <%# Eval("lastname") %></b>, <%# Eval("email") %>, <%# Eval("mobile") %>,
            <%# Eval("cityname") %>, <%# Eval("statename") %>, <%# Eval("countryname") %>
        </ItemTemplate>
    </asp:DataList>
</form>
</body>
</html>

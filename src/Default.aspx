<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="_Default" %>
<html>
<head><title>DreamHouse.com</title></head>
<body>
<form id="form1" runat="server">
    <h1>DreamHouse.com</h1>
    <p><a href="Visitor/Default.aspx">Register</a></p>
    <p><a href="Buyer/Default.aspx">Find an agent</a></p>
</form>
</body>
</html>

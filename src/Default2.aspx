<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Default2.aspx.cs" Inherits="Default2" %>
<html>
<head><title>DreamHouse.com</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>

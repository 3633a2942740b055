<%@ Page Language="C#" %>
<html>
<head><title>DreamHouse.com</title></head>
<body>
<h1>DreamHouse.com</h1>
<p><a href="../Default.aspx">Home</a></p>
</body>
</html>

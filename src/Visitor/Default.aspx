<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="Visitor_Default" %>
<html>
<head><title>Register - DreamHouse.com</title></head>
<body>
<form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h1>Register</h1>
    <p>User type: <asp:DropDownList ID="DropDownList1" runat="server">
        <asp:ListItem>Select UserType</asp:ListItem><asp:ListItem>Buyer</asp:ListItem><asp:ListItem>Agent</asp:ListItem>
    </asp:DropDownList></p>
    <p>Username: <asp:TextBox ID="txtuname" runat="server" AutoPostBack="true" OnTextChanged="txtuname_TextChanged" /></p>
    <p>Password: <asp:TextBox ID="txtpwd" runat="server" TextMode="Password" /></p>
    <p>Confirm password: <asp:TextBox ID="txtcnf" runat="server" TextMode="Password" /></p>
    <p>Email: <asp:TextBox ID="txtemail" runat="server" AutoPostBack="true" OnTextChanged="txtemail_TextChanged" /></p>
    <p>Security question: <asp:DropDownList ID="drpsecq" runat="server">
        <asp:ListItem>What is your pet's name?</asp:ListItem><asp:ListItem>What is your birth town?</asp:ListItem>
    </asp:DropDownList></p>
    <p>Answer: <asp:TextBox ID="txtans" runat="server" /></p>
    <p>First name: <asp:TextBox ID="txtfname" runat="server" /></p>
    <p>Last name: <asp:TextBox ID="txtlname" runat="server" /></p>
    <p>Date of birth (e.g. 1990-05-17): <asp:TextBox ID="txtdate" runat="server" /></p>
    <p>Gender: <asp:RadioButtonList ID="radiogender" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal">
        <asp:ListItem Selected="True">Male</asp:ListItem><asp:ListItem>Female</asp:ListItem>
    </asp:RadioButtonList></p>
    <p>Address: <asp:TextBox ID="txtaddr" runat="server" TextMode="MultiLine" /></p>
    <p>Country: <asp:DropDownList ID="drpcountry" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpcountry_SelectedIndexChanged" /></p>
    <p>State: <asp:DropDownList ID="drpstate" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpstate_SelectedIndexChanged" /></p>
    <p>City: <asp:DropDownList ID="drpcity" runat="server" /></p>
    <p>Pincode: <asp:TextBox ID="txtpin" runat="server" /></p>
    <p>Mobile: <asp:TextBox ID="txtmob" runat="server" /></p>
    <p>Profile image: <asp:FileUpload ID="FileUpload1" runat="server" /></p>
    <p><asp:CheckBox ID="CheckBox1" runat="server" Text="I accept the terms and conditions of DreamHouse.com" /></p>
    <p><asp:Button ID="txtreg" runat="server" Text="Register" OnClick="txtreg_Click" />
       <asp:Button ID="txtcan" runat="server" Text="Cancel" OnClick="txtcan_Click" /></p>
</form>
</body>
</html>

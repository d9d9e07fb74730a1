<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DBExample.aspx.cs" Inherits="CodeBuilder.Web.DBExample" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>DBExample</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>

<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - dashboard/Index</title></head>
<body>
<h1>dashboard/Index</h1>
</body>
</html>

<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - calendar/Index</title></head>
<body>
<h1>calendar/Index</h1>
</body>
</html>

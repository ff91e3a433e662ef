<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - data/Index</title></head>
<body>
<h1>data/Index</h1>
</body>
</html>

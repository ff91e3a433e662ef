<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - folder/Index</title></head>
<body>
<h1>folder/Index</h1>
</body>
</html>

<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - candidate/Index</title></head>
<body>
<h1>candidate/Index</h1>
</body>
</html>

<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - report/index2</title></head>
<body>
<h1>report/index2</h1>
</body>
</html>

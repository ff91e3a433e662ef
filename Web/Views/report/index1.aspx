<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - report/index1</title></head>
<body>
<h1>report/index1</h1>
</body>
</html>

<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - import/excel</title></head>
<body>
<h1>import/excel</h1>
</body>
</html>

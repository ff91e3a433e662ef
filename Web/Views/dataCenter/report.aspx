<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - dataCenter/report</title></head>
<body>
<h1>dataCenter/report</h1>
</body>
</html>

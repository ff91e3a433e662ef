<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - dataCenter/people</title></head>
<body>
<h1>dataCenter/people</h1>
</body>
</html>

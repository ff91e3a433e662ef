<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - dashboard/News</title></head>
<body>
<h1>dashboard/News</h1>
</body>
</html>

<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - oa/attence</title></head>
<body>
<h1>oa/attence</h1>
</body>
</html>

<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - oa/news</title></head>
<body>
<h1>oa/news</h1>
</body>
</html>

<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - company/index</title></head>
<body>
<h1>company/index</h1>
</body>
</html>

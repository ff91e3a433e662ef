<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - bind/oauth</title></head>
<body>
<h1>bind/oauth</h1>
</body>
</html>

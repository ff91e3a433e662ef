<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - user/preview</title></head>
<body>
<h1>user/preview</h1>
</body>
</html>

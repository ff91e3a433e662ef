<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - mail/index</title></head>
<body>
<h1>mail/index</h1>
</body>
</html>

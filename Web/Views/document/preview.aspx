<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - document/preview</title></head>
<body>
<h1>document/preview</h1>
</body>
</html>

<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - candidate/AddNote</title></head>
<body>
<h1>candidate/AddNote</h1>
</body>
</html>

<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - import/candidate</title></head>
<body>
<h1>import/candidate</h1>
</body>
</html>

<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - login/Error</title></head>
<body>
<h1>SelsaRio</h1>
<p id="licence-error">The system is not licensed or its licence has expired.</p>
</body>
</html>

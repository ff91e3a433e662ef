<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - personal_email_template/index</title></head>
<body>
<h1>personal_email_template/index</h1>
</body>
</html>

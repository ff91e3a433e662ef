<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - oa/keyconnect</title></head>
<body>
<h1>oa/keyconnect</h1>
</body>
</html>

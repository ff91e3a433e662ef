<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - notificationcenter/Index</title></head>
<body>
<h1>notificationcenter/Index</h1>
</body>
</html>

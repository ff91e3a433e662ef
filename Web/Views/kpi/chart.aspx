<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - kpi/chart</title></head>
<body>
<h1>kpi/chart</h1>
</body>
</html>

<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - table/index</title></head>
<body>
<h1>table/index</h1>
</body>
</html>

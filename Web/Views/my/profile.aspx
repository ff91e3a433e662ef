<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - my/profile</title></head>
<body>
<h1>my/profile</h1>
</body>
</html>

<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SelsaRio - login/Index</title></head>
<body>
<h1>SelsaRio</h1>
<form id="login" method="post" action="/user/Login">
  <input name="email" placeholder="user" /> <input name="password" type="password" /> <button>Sign in</button>
  <p id="msg"></p>
</form>
<script>
document.getElementById("login").onsubmit = function (e) {
  e.preventDefault();
  var f = e.target, x = new XMLHttpRequest();
  x.open("POST", f.action);
  x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
  x.onload = function () {
    var r = JSON.parse(x.responseText);
    if (r.success) location.href = r.url; else document.getElementById("msg").textContent = r.msg;
  };
  x.send("data=" + encodeURIComponent(JSON.stringify({ email: f.email.value, password: f.password.value })));
};
</script>
</body>
</html>

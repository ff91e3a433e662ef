<%@ Application Language="C#" Inherits="SelsaRio.Web.MvcApplication" %>

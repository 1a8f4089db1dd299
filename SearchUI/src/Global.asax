<%@ Application Language="C#" Inherits="SearchUI.MvcApplication" %>

<%@ Page Language="C#" Inherits="SearchUI._Default" %>

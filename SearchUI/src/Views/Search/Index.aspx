<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<SearchModel>" %>
<html>
<head><title>Search</title></head>
<body>
    <h1>Search</h1>
    <% using (Html.BeginForm("RunSearch", "Search", FormMethod.Get)) { %>
        <p>Words: <%= Html.TextBox("search_terms") %></p>
        <p>Sort by: <%= Html.DropDownList("sortBy", new SelectList(Enum.GetNames(typeof(CompareField)))) %>
            <input type="checkbox" name="reverseSort" value="1" /> reversed</p>
        <p>Only files ending in: <%= Html.TextBox("format") %> (pdf, say)</p>
        <p><input type="submit" value="Search" /></p>
    <% } %>
    <p><%= Html.ActionLink("About", "About") %></p>
</body>
</html>

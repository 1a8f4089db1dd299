<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<html>
<head><title>About the search</title></head>
<body>
    <h1>About the search</h1>
    <p>This search looks for words in the files of a site's Subversion repository, as swish-e last indexed
        them. The hits come sorted by rank, or by the field you choose, and can be kept to one kind of file.</p>
    <p><%= Html.ActionLink("Search", "Index") %></p>
</body>
</html>

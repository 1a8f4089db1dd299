<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<SearchModel>" %>
<html>
<head><title>Search results</title></head>
<body>
    <h1><%: Model.SearchTitle %></h1>
    <p>Searched for: <%: Model.SearchTerms %></p>
    <% if (Model.SearchHasErrors) { %>
        <p><%: Model.SearchErrors %></p>
    <% } else { %>
        <p><%: Model.NumberOfResults %> results</p>
        <table>
            <tr>
            <% foreach (string field in new string[] { "Name", "Path", "Rank", "Size", "ModifiedDate" }) { %>
                <th><%= Html.ActionLink(field, "RunSearch", new { search_terms = Model.SearchTerms, sortBy = field,
                    reverseSort = field == Model.SortedBy && Model.ReverseSort != "1" ? "1" : null }) %></th>
            <% } %>
            </tr>
            <% foreach (SearchResult result in Model.ResultsArray) { %>
            <tr>
                <td><a href="<%: result.HREF %>"><%: result.Name %></a></td>
                <td><%: result.DisplayPath %></td>
                <td><%: result.Rank %></td>
                <td><%: result.SizeInBytes %></td>
                <td><%: result.ModTime %></td>
            </tr>
            <% } %>
        </table>
    <% } %>
    <p><%= Html.ActionLink("New search", "Index") %></p>
</body>
</html>

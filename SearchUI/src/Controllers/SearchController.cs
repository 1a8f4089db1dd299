/*
 * Handles the search pages. Index renders an empty SearchModel and About renders a plain view.
 * RunSearch turns the request into a sort field and a repository id, then renders the model that
 * RunSWISHESearch fills.
 */
using System;
using System.Web.Mvc;
using SearchUI.Models;

namespace SearchUI.Controllers
{
    [HandleError]
    public class SearchController : Controller
    {
        public ActionResult Index()
        {
            SearchModel model = new SearchModel();
            return View(model);
        }

        public ActionResult About()
        {
            return View();
        }

        public ActionResult RunSearch(string search_terms, string search_id, string sortBy, string reverseSort, string format)
        {

            SearchModel model = new SearchModel();
            CompareField cf = CompareField.Rank;
            if (!string.IsNullOrEmpty(sortBy))
            {
                // Matching ignores case, so "size" and "Size" both give CompareField.Size, but a
                // name outside the enum makes Enum.Parse throw.
                cf = (CompareField)Enum.Parse(typeof(CompareField), sortBy, true);
            }
          
            // The repository id is the application path with its slashes removed, so "/Docs"
            // becomes "Docs".
            model.RunSWISHESearch(search_terms, Request.ApplicationPath.Replace("/", string.Empty), cf, reverseSort, format);
            return View(model);
        }
    }
}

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
            SearchModel fooModel = new SearchModel();
            return View(fooModel);
        }

        public ActionResult About()
        {
            return View();
        }

        public ActionResult RunSearch(string search_terms, string search_id, string sortBy, string reverseSort, string format)
        {

            SearchUI.Models.SearchModel fooModel = new Models.SearchModel();
            CompareField cf = CompareField.Rank;
            if (!string.IsNullOrEmpty(sortBy))
            {
                cf = (CompareField)Enum.Parse(typeof(CompareField), sortBy, true);
            }
          
            fooModel.RunSWISHESearch(search_terms, Request.ApplicationPath.Replace("/", string.Empty), cf, reverseSort, format);
            return View(fooModel);
        }
    }
}

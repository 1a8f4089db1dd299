/*
 * Sets up MVC routing when the application starts, so URLs default to the Search controller's
 * Index action.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace SearchUI
{
    public class MvcApplication : System.Web.HttpApplication
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // "/" goes to Search/Index, and "/Search/RunSearch" goes to the RunSearch action with
            // an empty id.
            routes.MapRoute(
                "Default",                                              // Route name
                "{controller}/{action}/{id}",                           // URL with parameters
                new { controller = "Search", action = "Index", id = "" }  // Parameter defaults
            );

        }
        protected void Application_Start()
        {
            RegisterRoutes(RouteTable.Routes);
        }
    }
}

/*
 * Passes requests for the default page to MVC by rewriting the path to the application root and
 * running MvcHttpHandler on it.
 */
using System;

namespace SearchUI
{
    public class _Default : System.Web.UI.Page
    {
        public void Page_Load(object sender, EventArgs e)
        {
            System.Web.HttpContext.Current.RewritePath(Request.ApplicationPath, false);
            System.Web.IHttpHandler httpHandler = new System.Web.Mvc.MvcHttpHandler();
            httpHandler.ProcessRequest(System.Web.HttpContext.Current);
        }

    }
}

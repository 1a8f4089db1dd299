/*
 * Reads the site index XML named in app settings and, for each child element, runs an SVN update
 * on that site's root, then rebuilds its swish-e index. Each process is awaited before the next
 * starts, so indexing sees the updated files.
 */
using System.Xml;
using System.Diagnostics;
using System.Configuration;

namespace UpdateSearchConsole
{
    class Program
    {
        static void Main(string[] args)
        {

            string sPath = ConfigurationSettings.AppSettings["XMLSearchIndex"].ToString();
            System.Xml.XmlDocument oSiteindex = new XmlDocument();
            oSiteindex.Load(sPath);
            // Every child node needs FileSystemPathRoot and SwishESearchWorkingDir attributes; a
            // missing one throws and stops the remaining sites.
            foreach (System.Xml.XmlNode oSite in oSiteindex.DocumentElement.ChildNodes)
            {
                using (Process p = new Process())
                {
                    //SVN Update changes on the box
                    p.StartInfo.FileName = ConfigurationSettings.AppSettings["SVNPath"].ToString();
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.CreateNoWindow = true;
                    p.StartInfo.WorkingDirectory = oSite.Attributes["FileSystemPathRoot"].Value.ToString();
                    p.StartInfo.Arguments = "update --force --non-interactive --quiet --no-auth-cache " + QuoteArgument(oSite.Attributes["FileSystemPathRoot"].Value.ToString());

                    p.Start();
                    p.WaitForExit();
                }
                using (Process p = new Process())
                {
                    //Update swish-e index file.
                    p.StartInfo.FileName = ConfigurationSettings.AppSettings["SWISHEPath"].ToString();
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.CreateNoWindow = true;
                    p.StartInfo.WorkingDirectory = oSite.Attributes["SwishESearchWorkingDir"].Value.ToString();
                    // index.config is found relative to the working directory set above.
                    p.StartInfo.Arguments = "-c index.config";

                    p.Start();
                    p.WaitForExit();
                }
            }
        }

        /// <summary>
        /// Quotes a path and escapes embedded quotes; a trailing backslash is doubled so it can't
        /// escape the closing quote, e.g. C:\site\ becomes "C:\site\\".
        /// </summary>
        static string QuoteArgument(string sValue)
        {
            string sEscaped = sValue.Replace("\"", "\\\"");
            if (sEscaped.EndsWith("\\"))
                sEscaped += "\\";
            return "\"" + sEscaped + "\"";
        }
    }
}

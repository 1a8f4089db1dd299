/*
 * Runs one search against a configured repository and turns its output into SearchResult objects
 * that the view can show. RunSWISHESearch finds the repository's settings in an XML index file and
 * starts that repository's batch file with the search terms and a temporary results path. It waits
 * for the process to exit, then reads and deletes the file. Each non-empty line is split into
 * pipe-separated fields and can be filtered by file extension. The results are then sorted using
 * the sort field and direction stored on every SearchResult.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.IO;
using System.Web.Hosting;
using System.Configuration;
using System.Text;
using System.Xml;

namespace SearchUI.Models
{
    public class SearchModel
    {
        public SearchResult[] ResultsArray { get; set; }
        public int NumberOfResults { get; set; }
        public bool SearchHasErrors { get; set; }
        public string SearchErrors { get; set; }
        public string SearchTerms { get; set; }
        public string SortedBy { get; set; }
        public string ReverseSort { get; set; }
        public string SearchTitle { get; set; }


        /// <summary>
        /// On success this sets ResultsArray and NumberOfResults; when the repository id is unknown
        /// it only sets the error fields, leaving ResultsArray null and NumberOfResults at zero.
        /// </summary>
        public void RunSWISHESearch(string search_terms, string search_id, CompareField sortBy, string reverseSort, string format)
        {
            using (Process p = new Process())
            {
                // The app setting "XMLSearchIndex" gives the path of the XML file describing each
                // repository; the element whose ID equals search_id supplies the roots, title,
                // batch file and working directory read below.
                string sDataFile = ConfigurationManager.AppSettings["XMLSearchIndex"].ToString();
                XmlDocument oSearchIndexDoc = new XmlDocument();
                oSearchIndexDoc.Load(sDataFile);
                // GetElementById returns null when no element has that ID, which leads to the
                // error branch below.
                XmlElement oSearchIndexConfig = oSearchIndexDoc.GetElementById(search_id);
                
                if (oSearchIndexConfig == null)
                {
                    this.SearchHasErrors = true;
                    this.SearchErrors = "The requested repository does not exist";
                }

                else
                {
 
                    this.SearchTerms = search_terms;
                    this.SortedBy = sortBy.ToString();
                    this.ReverseSort = reverseSort;
                    string sFileSystemPathRoot = oSearchIndexConfig.Attributes["FileSystemPathRoot"].Value.ToString();
                    string sRelativePathRoot = oSearchIndexConfig.Attributes["URLPathRoot"].Value.ToString();
                    this.SearchTitle = oSearchIndexConfig.Attributes["SearchName"].Value.ToString();
              
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.CreateNoWindow = true;
                    p.StartInfo.FileName = oSearchIndexConfig.Attributes["SwishESearchBatchFile"].Value.ToString();
                    p.StartInfo.WorkingDirectory = oSearchIndexConfig.Attributes["SwishESearchWorkingDir"].Value.ToString();

                    // A fresh GUID names the results file in App_Data, so each call writes and
                    // deletes its own file.
                    Guid guid = Guid.NewGuid();
                    String sTempDir = HostingEnvironment.MapPath("~/App_Data");
                    string sResultsFile = System.IO.Path.Combine(sTempDir, guid.ToString() + ".results");
                    // Double quotes and percent signs are removed, and line breaks and the
                    // characters & | < > ^ become spaces, before the terms are wrapped in quotes
                    // as the first argument.
                    string sSafeTerms = (search_terms ?? string.Empty).Replace("\"", string.Empty).Replace("%", string.Empty).Replace("\r", " ").Replace("\n", " ")
                        .Replace("&", " ").Replace("|", " ").Replace("<", " ").Replace(">", " ").Replace("^", " ");
                    // The code then reads the file named by the second argument, so the batch file
                    // must write its result lines to that path.
                    p.StartInfo.Arguments = "\"" + sSafeTerms + "\" \"" + sResultsFile + "\"";
                    p.Start();
                    // Waiting for exit comes before opening the results file, so the file is read
                    // only after the process has finished writing it.
                    p.WaitForExit();

                    StringBuilder sbResultLines = new StringBuilder(string.Empty);
                    using (FileStream fsResults = new FileStream(sResultsFile, FileMode.Open,FileAccess.Read))
                    {
                        using (StreamReader srResults = new StreamReader(fsResults))
                        {
                            while (!srResults.EndOfStream)
                            {
                                sbResultLines.Append(srResults.ReadLine() + System.Environment.NewLine);
                            }
                            srResults.Close();
                            fsResults.Close();
                        }
                    }                  
                    File.Delete(sResultsFile);
                    // Splitting on the newline characters with RemoveEmptyEntries drops blank
                    // lines, so every remaining entry is one result line.
                    string[] search_results = sbResultLines.ToString().Split(System.Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    
                    //Depending on format, reduce the search results
                    List<string[]> searchResultsList = new List<string[]>();
                    foreach (string individualResult in search_results)
                    {
                        if (format != null && format != string.Empty)
                        {
                            string[] searchResultComponents = individualResult.Split(new char[] { '|' });

                            // Field 3 is the path, and the test is a case-insensitive substring
                            // match on its extension: format "doc" keeps both ".doc" and ".DOCX"
                            // files.
                            if (Path.GetExtension(searchResultComponents[3].ToString()).ToUpper().Contains(format.ToUpper()))
                            {
                                searchResultsList.Add(searchResultComponents);
                            }
                        }
                        else
                        {
                            string[] searchResultComponents = individualResult.Split(new char[] { '|' });
                            searchResultsList.Add(searchResultComponents);
                        }
                    }



                    this.ResultsArray = new SearchResult[searchResultsList.Count];

                    {
                        int index = 0;

                        foreach (string[] sOneResult in searchResultsList)
                        {

                            this.ResultsArray[index] = new SearchResult();
                            this.ResultsArray[index].SortBy = sortBy;
                            // Only the exact string "1" asks for a reversed sort; null or any
                            // other value sorts in the normal direction.
                            if (this.ReverseSort == "1")
                            {
                                this.ResultsArray[index].ReverseSort = true;
                            }
                            else
                            {
                                this.ResultsArray[index].ReverseSort = false;
                            }
                            // The six fields are index, rank, modification time, path, size in
                            // bytes and name, in that order; a line with fewer fields or an
                            // unparsable number or date throws.
                            this.ResultsArray[index].Index = sOneResult[0].ToString();
                            this.ResultsArray[index].Rank = int.Parse(sOneResult[1].ToString());
                            this.ResultsArray[index].ModTime = DateTime.Parse(sOneResult[2].ToString());
                            this.ResultsArray[index].Path = sOneResult[3].ToString();
                            this.ResultsArray[index].SizeInBytes = Int64.Parse(sOneResult[4].ToString());
                            this.ResultsArray[index].Name = sOneResult[5].ToString();
                            this.ResultsArray[index].Ext = System.IO.Path.GetExtension(this.ResultsArray[index].Path);
                            // Swapping the file-system root for the URL root builds the link, e.g.
                            // path "D:\Docs\a.pdf" with roots "D:\Docs" and "/docs" gives
                            // "/docs\a.pdf".
                            this.ResultsArray[index].HREF = this.ResultsArray[index].Path.Replace(sFileSystemPathRoot, sRelativePathRoot);
                            this.ResultsArray[index].DisplayPath = this.ResultsArray[index].Path.Replace(sFileSystemPathRoot, string.Empty);
                            index = index + 1;
                        }
                        // Array.Sort uses SearchResult.CompareTo, and every element carries the
                        // same SortBy and ReverseSort, so each comparison follows one order.
                        Array.Sort(this.ResultsArray);
                        // The counter has advanced once per added result, so it equals
                        // ResultsArray.Length.
                        this.NumberOfResults = index;
                    }
                }
            }
        }
    }
}

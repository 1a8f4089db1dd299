/*
 * Defines the sort fields and one search hit. Each hit carries its own sort field and direction,
 * so CompareTo can order an array of hits without an outside comparer. Rank, date and size sort
 * largest first, while path and name sort alphabetically.
 */
using System;

namespace SearchUI.Models
{
    public enum CompareField
    {
        Rank,
        Path,
        Name,
        ModifiedDate,
        Size
    }
    public class SearchResult : IComparable
    {
        public string Index { get; set; }
        public string Path { get; set; }
        public string Name { get; set; }
        public DateTime ModTime { get; set; }
        public Int64 SizeInBytes { get; set; }
        public string HREF { get; set; }
        public string DisplayPath { get; set; }
        public string Ext { get; set; }
        public int Rank { get; set; }
        public bool ReverseSort { get; set; }
        public CompareField SortBy { get; set; }

        public int CompareTo(object y)
        {
            int iResult = 0;
            switch (this.SortBy)
            {
                case CompareField.Rank:
                    // Comparing y to this puts higher ranks first: with this rank 5 and y rank 3,
                    // 3.CompareTo(5) is negative, so this sorts earlier.
                    iResult = ((SearchResult)y).Rank.CompareTo(this.Rank);
                    break;
                case CompareField.Path:
                    // Path and Name use culture-sensitive string.Compare in ascending order; a
                    // null Path or Name throws.
                    iResult = string.Compare(this.Path.ToString(), ((SearchResult)y).Path.ToString());
                    break;
                case CompareField.Name:
                    iResult = string.Compare(this.Name.ToString(), ((SearchResult)y).Name.ToString());
                    break;
                case CompareField.ModifiedDate:
                    iResult = DateTime.Compare(((SearchResult)y).ModTime, this.ModTime);
                    break;
                case CompareField.Size:
                    iResult = ((SearchResult)y).SizeInBytes.CompareTo(this.SizeInBytes);
                    break;
                default:
                    iResult = 0;
                    break;
            }
            // Negating the result flips whichever order the chosen field gives.
            if (this.ReverseSort)
            {
                return -iResult;
            }
            return iResult;
        }
    }
}

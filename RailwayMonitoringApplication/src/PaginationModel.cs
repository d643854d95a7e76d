/*
 * Holds the next and previous page links for navigating a paged result.
 */
namespace RailwayMonitoringApplication
{
    public class PaginationModel
    {
        public string NextUrl { get; set; }
        public string PreviousUrl { get; set; }
        /// <summary>
        /// Omitted arguments become empty strings, not null.
        /// </summary>
        public PaginationModel(string nextUrl = "", string previousUrl = "")
        {
            NextUrl = nextUrl;
            PreviousUrl = previousUrl;
        }
    }
}

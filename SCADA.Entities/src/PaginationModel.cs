/*
 * Holds the next and previous page URLs, which default to empty strings when omitted.
 */
namespace SCADA.Entities

{
    public class PaginationModel
    {
        public string NextUrl { get; set; }
        public string PreviousUrl { get; set; }

        public PaginationModel(string nextUrl = "", string previousUrl = "")
        {
            NextUrl = nextUrl;
            PreviousUrl = previousUrl;
        }
    }
}

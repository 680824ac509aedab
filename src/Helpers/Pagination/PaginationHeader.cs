/*
 * Carries the four paging figures that the response extension serializes into the Pagination
 * header; the camelCase key names are applied there, not here.
 */
using Newtonsoft.Json.Serialization;

namespace DALTETEC.MoneyTracker.Helpers.Pagination
{
    public class PaginationHeader
    {
        public int CurrentPage { get; set; }
        public int ItemsPerPage { get; set; }
        public int TotalItems { get; set; }
        public int TotalPages { get; set; }

        public PaginationHeader(int currentPage, int itemsPerPage, int totalItems, int totalPages)
        {
            CurrentPage = currentPage;
            ItemsPerPage = itemsPerPage;
            TotalItems = totalItems;
            TotalPages = totalPages;
        }
    }
}

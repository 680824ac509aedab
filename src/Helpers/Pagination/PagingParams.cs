/*
 * Paging query values that default to page 1 with 10 items per page.
 */
namespace DALTETEC.MoneyTracker.Helpers.Pagination
{
    public class PagingParams
    {
        protected const int maxPageSize = 50;
        
        public int PageNumber { get; set; } = 1;

        protected int pageSize = 10;
        public int PageSize
        {
            get => pageSize;
            // Larger requests are clamped, e.g. 80 becomes 50.
            set => pageSize = (value > maxPageSize) ? maxPageSize : value;
        }   

    }
}

/*
 * Paging parameters plus a UserDashboardAccountId, inheriting the default page size of 10 and the
 * cap of 50.
 */
using Microsoft.EntityFrameworkCore;
using DALTETEC.MoneyTracker.Helpers.Pagination;

namespace DALTETEC.MoneyTracker.Helpers.Params
{
    public class UserDashboardAccountParams : PagingParams
    {
        public int UserDashboardAccountId { get; set; }

    }
}

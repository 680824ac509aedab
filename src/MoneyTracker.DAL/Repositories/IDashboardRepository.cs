/*
 * Declares dashboard data access. GetDashboards returns dynamic items, so the members callers read
 * on them are resolved only at run time.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DALTETEC.MoneyTracker.Model;

namespace DALTETEC.MoneyTracker.DAL.Repositories
{
    public interface IDashboardRepository
    {
        void Add<T>(T entity) where T : class;
        Task<bool> SaveAll();
        Task<IEnumerable<dynamic>> GetDashboards(long userId);
        Task<UserDashboards> GetDashboard(int dashboardId);
    }
}

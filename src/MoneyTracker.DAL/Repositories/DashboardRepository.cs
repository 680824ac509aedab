/*
 * Reads dashboards through the shared data context. One query lists a user's dashboards as
 * lightweight anonymous records; the other loads a single dashboard together with its type and
 * accounts.
 */
using Microsoft.EntityFrameworkCore;
using DALTETEC.MoneyTracker.Data;
using DALTETEC.MoneyTracker.DAL;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DALTETEC.MoneyTracker.Model;
using System.Linq;

namespace DALTETEC.MoneyTracker.DAL.Repositories
{
    public class DashboardRepository: RepositoryCommon, IDashboardRepository
    {
        public DashboardRepository(DataContext context)
            :base(context)
        { }

        public async Task<IEnumerable<dynamic>> GetDashboards(long userId)
        {
            var listItems =
                await _context.UserDashboards.Include(d => d.DashboardType).Include(d => d.UserDetail).Where(ud => ud.UserDetailId == userId)
                .Select(d => new {
                    dashboardId = d.UserDashboardId,
                    typeName = d.DashboardType == null ? "Unknown" : d.DashboardType.DashboardTypeName,
                    name = d.UserDashboardName
                }
                ).ToListAsync();

            return listItems;
        }

        public async Task<UserDashboards> GetDashboard(int dashboardId)
        {
            // Returns null when no dashboard has the given id; the type and the account collection
            // are loaded eagerly in the same query.
            var dashboard = await _context.UserDashboards.Include(d => d.DashboardType).Include(d => d.UserDashboardAccounts).FirstOrDefaultAsync(ud => ud.UserDashboardId == dashboardId);
            return dashboard;
        }

    }
}

/*
 * Declares user data access: Update stages an entity and SaveAll commits. Users are found by
 * numeric id or by the CisNumber string, and their accounts and dashboards are listed per user
 * detail id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DALTETEC.MoneyTracker.Model;

namespace DALTETEC.MoneyTracker.DAL.Repositories
{
    public interface IUserRepository
    {
        void Update<T>(T entity) where T : class;
        Task<bool> SaveAll();
        Task<UserDetails> GetUser(long userId);
        Task<UserDetails> GetUser(string cisNumber);
        Task<IEnumerable<UserAccounts>> APIGetUserAccounts(long userDetailId);
        Task<IEnumerable<UserDashboards>> GetAllUserDashboards(long userDetailId);
    }
}

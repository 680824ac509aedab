/*
 * Declares account data access: Add stages any entity class, SaveAll reports success as a bool,
 * and GetUserAccount fetches one account by its id.
 */
using System.Threading.Tasks;
using DALTETEC.MoneyTracker.Model;

namespace DALTETEC.MoneyTracker.DAL.Repositories
{
    public interface IAccountRepository
    {
        void Add<T>(T entity) where T : class;
        Task<bool> SaveAll();
        Task<UserAccounts> GetUserAccount(long accountId);
    }
}

/*
 * Reads a user's bank accounts from the data context supplied by the base class, either by account
 * id or by checking whether a user already holds a given account number.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using DALTETEC.MoneyTracker.Data;
using DALTETEC.MoneyTracker.Model;

namespace DALTETEC.MoneyTracker.DAL.Repositories
{
    public class AccountRepository: RepositoryCommon, IAccountRepository
    {
        public AccountRepository(DataContext context) : base(context)
        {
        }

        public async Task<UserAccounts> GetUserAccount(long accountId)
        {
            var userAccount = await _context.UserAccounts.FirstOrDefaultAsync(ua => ua.UserAccountId == accountId);
            return userAccount;
        }

        /// <summary>
        /// Returns true when at least one row matches both this user and this exact account number,
        /// so the same number held by a different user does not count; the import in
        /// MoneyTrackerUserRepository calls this before adding an account.
        /// </summary>
        public async Task<bool> CheckUserAccountByAccountNumber(long userDetailId, string accountNumber)
        {
            var result = false;
            var existingAccount = await _context.UserAccounts.Where(u=>u.UserDetailId == userDetailId && u.UserAccountNumber == accountNumber).FirstOrDefaultAsync();
           
            if (existingAccount != null)
            {
                result = true;
            }
            return result;
        }
    }
}

/*
 * Reads a user's profile, accounts and dashboards from the data context, and imports accounts from
 * an external accounts API. The import fetches JSON from a configured URL and keeps only the Bank
 * and Card containers. It inserts only the accounts whose numbers the user does not yet hold,
 * using an AccountRepository built on the same context. It saves them, then rereads the user's
 * full account list with statement entries loaded.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DALTETEC.MoneyTracker.Model;
using DALTETEC.MoneyTracker.Data;
using DALTETEC.MoneyTracker.Helpers.API;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using DALTETEC.MoneyTracker.DAL.DTO;

namespace DALTETEC.MoneyTracker.DAL.Repositories
{
    public class MoneyTrackerUserRepository : RepositoryCommon, IUserRepository
    {
        /// <summary>
        /// Supplies the AccountsApiUrl and AccountsApiToken settings read during the API import.
        /// </summary>
        private readonly IConfiguration _configuration;

        public MoneyTrackerUserRepository(DataContext context, IConfiguration configuration) : base(context)
        {            
            _configuration = configuration;
        }
       
        public async Task<IEnumerable<UserAccounts>> GetAllUserAccounts(long userDetailId)
        {
            // Eagerly loads StatementEntries so that each returned account comes with its entries.
            var allAccounts = await _context.UserAccounts.Include(ua => ua.StatementEntries).Where(u => u.UserDetailId == userDetailId).ToListAsync();

            return allAccounts;
        }

        public async Task<IEnumerable<UserDashboards>> GetAllUserDashboards(long userDetailId)
        {
            // Returns the user's dashboards with their dashboard type and linked dashboard
            // accounts loaded in the same query.
            var allUserDashboards = await _context.UserDashboards.Include(dt => dt.DashboardType).Include(uda => uda.UserDashboardAccounts).Where(ud => ud.UserDetailId == userDetailId).ToListAsync();  
                 
            return allUserDashboards;
        }

        public async Task<IEnumerable<UserDashboardAccount>> GetAllUserDashboardAccounts(long userDashboardId)
        {
            var allUserDashboardAccounts = await _context.UserDashboardAccounts.Where(uda => uda.UserDashboardId == userDashboardId).ToListAsync();

            return allUserDashboardAccounts;
        }
        public async Task<IEnumerable<UserDetails>> GetUsers()
        {
            var users = await _context.UserDetails.ToListAsync();

            return users;
        }

        public async Task<UserDetails> GetUser(long userId)
        {
            var user = await _context.UserDetails.Where(u => u.UserDetailId == userId).FirstOrDefaultAsync();
            return user;
        }

        public async Task<UserDetails> GetUser(string cisNumber)
        {
            // Returns the first user with this CisNumber, or null when there is none.
            var userDetail = await _context.UserDetails.Where(u => u.CisNumber == cisNumber).FirstOrDefaultAsync();
            return userDetail;
        }

        public async Task<IEnumerable<UserAccounts>> APIGetUserAccounts(long userDetailId)
        {
            try
            {
                // Shares this repository's context, so the rows it saves are visible to the final
                // GetAllUserAccounts read.
                var accountRepository = new AccountRepository(_context);
              
                var apiClientHelper = new ApiCallHelper();
                var url = _configuration["AccountsApiUrl"];
                // The HTTP call is not awaited and returns the response body as a JSON string.
                var accountsJson = apiClientHelper.DoHttpGetOnURI(url, _configuration["AccountsApiToken"], false);


                var newUserAccounts = new List<UserAccounts>();
                // The body is expected to be a JSON array of containers, each holding its own list
                // of accounts.
                var accountResponses = JsonConvert.DeserializeObject<List<AccountResponse>>(accountsJson);

                foreach (var oneResponse in accountResponses)
                {
                    // Only containers named exactly "Bank" or "Card" are imported; the comparison
                    // is case-sensitive and any other container is skipped.
                    if (oneResponse.ContainerName == "Bank" || oneResponse.ContainerName == "Card")
                    {
                        foreach (var oneAccount in oneResponse.Accounts)
                        {
                            // Each check queries the database and only sees saved rows. An account
                            // number that appears twice in one response is therefore added twice.
                            var accountExists = await accountRepository.CheckUserAccountByAccountNumber(userDetailId, oneAccount.AccountNumber);
                            if(!accountExists)
                            {
                                var newUserAccount = new UserAccounts
                                {
                                    AccountHolderName = oneAccount.AccountHolderName,
                                    AccountName = oneAccount.AccountName,
                                    AccountStatusCode = oneAccount.AccountStatusCode,
                                    AccountType = oneAccount.AccountType,
                                    ContainerName = oneResponse.ContainerName,
                                   ProductType = oneAccount.ProductType,
                                   UserAccountNumber = oneAccount.AccountNumber,
                                    UserDetailId = userDetailId
                                };
                                newUserAccounts.Add(newUserAccount);

                            }
                        }
                    }
                }

                // All new accounts are added and saved in one batch after the loop. If anything
                // throws before SaveAll, nothing from this call is saved.
                accountRepository.AddRange(newUserAccounts);
                await accountRepository.SaveAll();
            }
            catch (Exception)
            {
                // Rethrows the exception unchanged, so a failed HTTP call, deserialization or save
                // reaches the caller.
                throw;
            }
            // Returns all of the user's accounts, both earlier and newly imported, by rereading
            // them with GetAllUserAccounts.
            var allAccounts = await GetAllUserAccounts(userDetailId);

            return allAccounts;
            
        }

       
    }
}

/*
 * Tests check the welcome endpoint, which merges stored user data with accounts from the stub API
 * and sums money in and out. A second part checks that the user repository throws when the stub
 * rejects its token. The test builds its own user graph so that the totals do not depend on seeded
 * rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Xunit;
using DALTETEC.MoneyTracker.DAL.Repositories;
using DALTETEC.MoneyTracker.Data;
using DALTETEC.MoneyTracker.Model;

namespace DALTETEC.MoneyTracker.Tests
{
    [Collection("api")]
    public class WelcomeTests
    {
        private readonly ApiFixture _api;

        public WelcomeTests(ApiFixture api)
        {
            _api = api;
        }

        [Fact]
        public async Task Welcome_StoresNewBankAccountsOnce_AndSumsMoneyInAndOut()
        {
            // Adding the dashboard link and the entries is enough: EF inserts the user, the
            // accounts and the dashboard reachable through them.
            long chequeId = _api.Query(c =>
            {
                var user = new UserDetails { UserName = "Wendy", CisNumber = "3000003" };
                var cheque = new UserAccounts { UserDetail = user, UserAccountNumber = "70000000001", AccountName = "Cheque" };
                var savings = new UserAccounts { UserDetail = user, UserAccountNumber = "70000000002", AccountName = "Savings" };
                var dashboard = new UserDashboards { UserDetail = user, UserDashboardName = "Home", DashboardTypeId = 1 };
                c.Add(new UserDashboardAccount { UserAccount = cheque, UserDashboard = dashboard });
                // Money in is 1000 plus 5.5, giving 1005.5, and money out is 400 plus 2, giving
                // 402. The sums cover both accounts, although only the cheque account is on a
                // dashboard.
                c.AddRange(
                    new StatementEntries { UserAccount = cheque, Description = "Salary", Amount = 1000, IsDebit = false },
                    new StatementEntries { UserAccount = savings, Description = "Interest", Amount = 5.5, IsDebit = false },
                    new StatementEntries { UserAccount = cheque, Description = "Rent", Amount = 400, IsDebit = true },
                    new StatementEntries { UserAccount = savings, Description = "Fee", Amount = 2, IsDebit = true });
                c.SaveChanges();
                return cheque.UserAccountId;
            });

            // The first call stores any accounts the stub reports that are not yet known. The
            // second call then shows them stored only once.
            await _api.GetJson("/v1/welcome/user/3000003");
            JToken welcome = await _api.GetJson("/v1/welcome/user/3000003");

            Assert.Equal("Wendy", (string)welcome["userDetail"]["userName"]);
            // The third account number is not added in this test, so it arrives through the
            // accounts API. A duplicate stored account would show up as a fourth number.
            Assert.Equal(new[] { "70000000001", "70000000002", "70000000003" }, welcome["userAccounts"].Select(a => (string)a["userAccountNumber"]));
            JToken dashboard = welcome["userDashboards"].Single();
            Assert.Equal("Home", (string)dashboard["userDashboardName"]);
            Assert.Equal(chequeId, (long)dashboard["userDashboardAccounts"].Single()["userAccountId"]);
            Assert.Equal(1005.5, (double)welcome["moneyInOutSummary"]["moneyIn"]);
            Assert.Equal(402, (double)welcome["moneyInOutSummary"]["moneyOut"]);
            Assert.Equal(HttpStatusCode.BadRequest, (await _api.Client.GetAsync("/v1/welcome/user/999")).StatusCode);

            // Keeps the stub's address but uses a different token from the one the stub was
            // started with, so the stub refuses the request.
            IConfiguration refusedToken = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["AccountsApiUrl"] = _api.Services.GetRequiredService<IConfiguration>()["AccountsApiUrl"],
                ["AccountsApiToken"] = "another-token"
            }).Build();
            using (IServiceScope scope = _api.Services.CreateScope())
            {
                // Building the repository by hand leaves the host's own configuration untouched
                // for the other tests.
                var repo = new MoneyTrackerUserRepository(scope.ServiceProvider.GetRequiredService<DataContext>(), refusedToken);
                await Assert.ThrowsAsync<WebException>(() => repo.APIGetUserAccounts(1));
            }
        }
    }
}

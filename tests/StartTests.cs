/*
 * Tests check startup: migrations are applied, seeding is idempotent, and Swagger documents
 * exactly the expected routes. SeededCounts snapshots six table sizes so that a second seed can be
 * compared against the first.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using Xunit;
using DALTETEC.MoneyTracker.Helpers.JSON;

namespace DALTETEC.MoneyTracker.Tests
{
    [Collection("api")]
    public class StartTests
    {
        private readonly ApiFixture _api;

        public StartTests(ApiFixture api)
        {
            _api = api;
        }

        /// <summary>
        /// The fixed order of the six counts lets two snapshots be compared element by element.
        /// </summary>
        private int[] SeededCounts()
        {
            return _api.Query(c => new[]
            {
                c.UserDetails.Count(), c.DashboardTypes.Count(), c.UserDashboards.Count(),
                c.UserAccounts.Count(), c.UserDashboardAccounts.Count(), c.Categories.Count()
            });
        }

        [Fact]
        public void Start_MigratesAndSeeds_AndASecondSeedAddsNothing()
        {
            Assert.Empty(_api.Query(c => c.Database.GetPendingMigrations().ToList()));
            int[] before = SeededCounts();
            // Each table must already hold rows, otherwise the idempotence check below would pass
            // trivially.
            Assert.All(before, count => Assert.True(count > 0));

            // Runs the seed a second time in a fresh scope. Equal counts afterwards mean it added
            // nothing.
            _api.Query(c => { Seed.SeedData(c); return 0; });

            Assert.Equal(before, SeededCounts());
        }

        [Fact]
        public async Task Swagger_DocumentsEveryRoute_AndServesTheUi()
        {
            JToken document = await _api.GetJson("/swagger/v1/swagger.json");
            // Both lists are sorted, so document order does not matter. The set must match
            // exactly, so adding or renaming a route means updating this list.
            string[] paths = ((JObject)document["paths"]).Properties().Select(p => p.Name).OrderBy(p => p).ToArray();
            Assert.Equal(new[]
            {
                "/v1/categories", "/v1/categories/{id}", "/v1/categories/types", "/v1/categories/user/{userId}",
                "/v1/StatementEntry/{inStatementEntryId}", "/v1/StatementEntry/GetAllStatementEntriesForDashboard",
                "/v1/StatementEntry/UpdateStatementEntry/{inStatementEntryId}", "/v1/UserDashboard/{id}",
                "/v1/UserDashboard/CreateNewDashboard", "/v1/UserDashboard/GetUserdashboard/{inCisNumber}",
                "/v1/welcome/user/{cisNumber}"
            }.OrderBy(p => p), paths);

            string ui = await _api.Client.GetStringAsync("/swagger/index.html");
            // The UI page must point at the same JSON document fetched above.
            Assert.Contains("/swagger/v1/swagger.json", ui);
        }
    }
}

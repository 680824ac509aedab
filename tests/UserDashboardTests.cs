/*
 * Tests cover the dashboard endpoints: listing a user's dashboards by customer number, reading one
 * dashboard with its type and linked accounts, creating one, and the 400 answers for bad input.
 * New dashboards are created for user 2, so user 1 keeps exactly its one seeded dashboard, which
 * the exact assertions here rely on.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DALTETEC.MoneyTracker.Tests
{
    [Collection("api")]
    public class UserDashboardTests
    {
        private readonly ApiFixture _api;

        public UserDashboardTests(ApiFixture api)
        {
            _api = api;
        }

        private Task<HttpResponseMessage> PostDashboard(string json)
        {
            return _api.Client.PostAsync("/v1/UserDashboard/CreateNewDashboard", new StringContent(json, Encoding.UTF8, "application/json"));
        }

        [Fact]
        public async Task GetUserDashboards_ListsTheUsersDashboards()
        {
            JToken dashboards = await _api.GetJson("/v1/UserDashboard/GetUserdashboard/1000001");

            // DeepEquals needs exactly one dashboard with exactly these three properties for this
            // customer number.
            Assert.True(JToken.DeepEquals(JArray.Parse("[{dashboardId:1,typeName:'Personal',name:'Household'}]"), dashboards));
        }

        [Fact]
        public async Task GetDashboard_HoldsItsTypeAndLinkedAccounts()
        {
            JToken dashboard = await _api.GetJson("/v1/UserDashboard/1");

            Assert.Equal("Household", (string)dashboard["userDashboardName"]);
            Assert.Equal("Personal", (string)dashboard["dashboardTypeName"]);
            // Linked accounts come back in account-id order.
            Assert.Equal(new long[] { 1, 2 }, dashboard["userDashboardAccounts"].Select(a => (long)a["userAccountId"]));
        }

        [Fact]
        public async Task CreateNewDashboard_LinksAccountsAndMarksTheUser()
        {
            // Links account 3 to a new type-2 dashboard for user 2.
            HttpResponseMessage response = await PostDashboard("{userDashboardName:'Shop',dashboardTypeId:2,userDetailId:2,accountIds:[3]}");

            Assert.Equal(HttpStatusCode.Created, response.StatusCode);
            // A 201 response carries the new dashboard's address in Location. Following it checks
            // that the stored dashboard reads back with its type name and account.
            JToken created = await _api.GetJson(response.Headers.Location.ToString());
            Assert.Equal("Shop", (string)created["userDashboardName"]);
            Assert.Equal("Business", (string)created["dashboardTypeName"]);
            Assert.Equal(3, (long)created["userDashboardAccounts"].Single()["userAccountId"]);
            // Creating a dashboard also sets the user's IsNeverRemindAboutSetup flag.
            Assert.True(_api.Query(c => c.UserDetails.Find(2L).IsNeverRemindAboutSetup));
        }

        [Fact]
        public async Task Mistakes_AreAnsweredWithBadRequest()
        {
            Assert.Equal(HttpStatusCode.BadRequest, (await _api.Client.GetAsync("/v1/UserDashboard/GetUserdashboard/999")).StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, (await _api.Client.GetAsync("/v1/UserDashboard/999")).StatusCode);
            // An empty accountIds list is refused.
            Assert.Equal(HttpStatusCode.BadRequest, (await PostDashboard("{userDashboardName:'None',dashboardTypeId:1,userDetailId:1,accountIds:[]}")).StatusCode);
            // User 1 still has just its seeded dashboard, so the refused POST stored nothing.
            Assert.Equal(1, _api.Query(c => c.UserDashboards.Count(d => d.UserDetailId == 1)));
        }
    }
}

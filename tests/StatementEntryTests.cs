/*
 * Tests cover the statement entry endpoints: paging with its Pagination header, the page-size cap,
 * lookup, update, unknown ids, and the NormalisedDescription property. AddEntries inserts debit
 * entries of amount 10 dated Created for an account and returns their new ids in order. PutEntry
 * sends an update body to the update route.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;
using DALTETEC.MoneyTracker.Model;

namespace DALTETEC.MoneyTracker.Tests
{
    [Collection("api")]
    public class StatementEntryTests
    {
        /// <summary>
        /// A fixed creation date, so the update test can check that DateCreated survives a PUT.
        /// </summary>
        private static readonly DateTime Created = new DateTime(2026, 1, 5);
        private readonly ApiFixture _api;

        public StatementEntryTests(ApiFixture api)
        {
            _api = api;
        }

        private long[] AddEntries(long accountId, params string[] descriptions)
        {
            return _api.Query(c =>
            {
                var entries = descriptions.Select(d => new StatementEntries
                {
                    Description = d, Amount = 10, IsDebit = true, StatementDate = Created, UserAccountId = accountId, DateCreated = Created
                }).ToList();
                c.AddRange(entries);
                c.SaveChanges();
                // Ids are read after SaveChanges, in the same order as the descriptions.
                return entries.Select(e => e.StatementEntryId).ToArray();
            });
        }

        private Task<HttpResponseMessage> PutEntry(long id, string json)
        {
            return _api.Client.PutAsync("/v1/StatementEntry/UpdateStatementEntry/" + id, new StringContent(json, Encoding.UTF8, "application/json"));
        }

        [Fact]
        public async Task GetEntriesForDashboard_AnswersOnePageAndThePaginationHeader()
        {
            long[] ids = AddEntries(2, "one", "two", "three");

            // With three entries and two per page, page 2 holds only the third entry. The exact
            // result assumes this account has no other entries in the shared database.
            HttpResponseMessage response = await _api.Client.GetAsync("/v1/StatementEntry/GetAllStatementEntriesForDashboard?UserDashboardAccountId=2&PageNumber=2&PageSize=2");

            JToken page = JToken.Parse(await response.Content.ReadAsStringAsync());
            Assert.Equal(new[] { ids[2] }, page.Select(e => (long)e["statementEntryId"]));
            JToken header = JToken.Parse(response.Headers.GetValues("Pagination").Single());
            // The header is a JSON object: totalPages is 3 divided by 2, rounded up, giving 2.
            Assert.True(JToken.DeepEquals(JObject.Parse("{currentPage:2,itemsPerPage:2,totalItems:3,totalPages:2}"), header));
        }

        [Fact]
        public async Task GetEntriesForDashboard_CapsThePageSizeAt50()
        {
            HttpResponseMessage response = await _api.Client.GetAsync("/v1/StatementEntry/GetAllStatementEntriesForDashboard?UserDashboardAccountId=1&PageSize=51");

            // A request for 51 items per page is clamped to 50.
            Assert.Equal(50, (int)JToken.Parse(response.Headers.GetValues("Pagination").Single())["itemsPerPage"]);
        }

        [Fact]
        public async Task GetEntry_HoldsTheNormalisedDescription()
        {
            long id = AddEntries(3, "POS 1234 SPAR-STORE 01/02")[0];

            JToken entry = await _api.GetJson("/v1/StatementEntry/" + id);

            Assert.Equal("POS 1234 SPAR-STORE 01/02", (string)entry["description"]);
            // Digits, spaces, the dash and the slash are removed: "POS 1234 SPAR-STORE 01/02"
            // becomes POSSPARSTORE. The stored description is left unchanged.
            Assert.Equal("POSSPARSTORE", (string)entry["normalisedDescription"]);
        }

        [Fact]
        public async Task UpdateEntry_StoresTheBodysValues_AndKeepsIdAndCreationDate()
        {
            long id = AddEntries(3, "old")[0];

            // The body's statementEntryId of 0 is ignored, and the id in the route decides which
            // row is updated.
            HttpResponseMessage response = await PutEntry(id, "{statementEntryId:0,description:'RENT',amount:900.5,isDebit:false,statementDate:'2026-02-01',userAccountId:1}");

            Assert.Equal(HttpStatusCode.NoContent, response.StatusCode);
            StatementEntries stored = _api.Query(c => c.StatementEntries.Find(id));
            // One tuple compares all six fields at once. DateCreated must still equal Created,
            // because the body carries no creation date.
            Assert.Equal(("RENT", 900.5, false, new DateTime(2026, 2, 1), 1L, Created),
                (stored.Description, stored.Amount, stored.IsDebit, stored.StatementDate, stored.UserAccountId, stored.DateCreated));
        }

        [Fact]
        public async Task UnknownEntries_AreAnsweredWithNoContentOrBadRequest()
        {
            // An unknown id gives 204 on GET, but 400 on PUT.
            Assert.Equal(HttpStatusCode.NoContent, (await _api.Client.GetAsync("/v1/StatementEntry/999999")).StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, (await PutEntry(999999, "{description:'RENT',userAccountId:1}")).StatusCode);
        }

        [Fact]
        public void NormalisedDescription_DropsDigitsDashesSlashesAndSpaces_Only()
        {
            // The leading space, the tab, the digits, the dash, the slash and the inner spaces all
            // go. The star, the apostrophe, the period and the accented letter stay.
            Assert.Equal("Card*Café's.", new StatementEntries { Description = " Card 12-34/5 * Café's.\t" }.NormalisedDescription);
        }
    }
}

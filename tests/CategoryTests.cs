/*
 * Tests check the category endpoints over the shared database, and the category filter chain on an
 * in-memory list. AddCustomCategory writes a user-owned category straight through the DataContext
 * before a request runs. PostCategory drives the create endpoint. Because the database is shared,
 * assertions rely on the four seeded standard categories, and they use distinct users or names
 * where tests would otherwise interfere.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Xunit;
using DALTETEC.MoneyTracker.DAL.MoneyTrackerResponses;
using DALTETEC.MoneyTracker.Helpers.Builders;
using DALTETEC.MoneyTracker.Helpers.Factories;
using DALTETEC.MoneyTracker.Helpers.Params;
using DALTETEC.MoneyTracker.Model;

namespace DALTETEC.MoneyTracker.Tests
{
    [Collection("api")]
    public class CategoryTests
    {
        private readonly ApiFixture _api;

        public CategoryTests(ApiFixture api)
        {
            _api = api;
        }

        /// <summary>
        /// Inserts a custom debit category of dashboard type 2 linked to the given user. It returns
        /// the identity that SaveChanges assigns.
        /// </summary>
        private int AddCustomCategory(long userId, string name)
        {
            return _api.Query(c =>
            {
                var category = new Categories { CategoryName = name, DashboardTypeId = 2, IsDebit = true, IsCustom = true };
                c.Add(new UserDetailCategories { Category = category, UserDetailId = userId });
                c.SaveChanges();
                return category.CategoryId;
            });
        }

        private Task<HttpResponseMessage> PostCategory(long userId, string json)
        {
            return _api.Client.PostAsync("/v1/categories/user/" + userId, new StringContent(json, Encoding.UTF8, "application/json"));
        }

        private static string[] Names(JToken categories)
        {
            return categories.Select(c => (string)c["name"]).ToArray();
        }

        [Fact]
        public async Task GetCategories_ListsTheStandardOnesWithTheirType()
        {
            // Adding a custom row first shows that this listing leaves custom categories out. Only
            // the four seeded standard ones, in seed order, must come back.
            AddCustomCategory(2, "Hidden custom");

            JToken categories = await _api.GetJson("/v1/categories");

            Assert.Equal(new[] { "Groceries", "Salary", "Office Supplies", "Sales" }, Names(categories));
            // The type text comes from each category's dashboard type, so the first two read
            // Personal and the last two Business.
            Assert.Equal(new[] { "Personal", "Personal", "Business", "Business" }, categories.Select(c => (string)c["type"]));
        }

        [Fact]
        public async Task GetCategory_AnswersThatCategory()
        {
            JToken category = await _api.GetJson("/v1/categories/2");

            // Newtonsoft accepts the relaxed JSON here, with unquoted names and single quotes.
            // DeepEquals needs the exact property set, so any new DTO property breaks this
            // assertion.
            Assert.True(JToken.DeepEquals(JObject.Parse("{id:2,name:'Salary',description:'Monthly pay',isDebit:false,type:'Personal'}"), category));

            // Maps category 3 straight from the database. The Include is needed because the
            // context is disposed after Query, so DashboardType would otherwise stay unloaded when
            // the mapper reads it.
            CategoryDto dto = _api.Services.GetRequiredService<IMapper>().Map<CategoryDto>(
                _api.Query(c => c.Categories.Include(x => x.DashboardType).Single(x => x.CategoryId == 3)));
            Assert.Equal(2, dto.CategoryTypeId);
            Assert.Equal("Business", dto.CategoryTypeName);
        }

        [Fact]
        public async Task GetCategoryTypes_ListsTheDashboardTypes()
        {
            JToken types = await _api.GetJson("/v1/categories/types");

            // Dashboard types come back in id order: Personal, then Business.
            Assert.Equal(new[] { "Personal", "Business" }, types.Select(t => (string)t["dashboardTypeName"]));
        }

        [Fact]
        public async Task GetUserCategories_AddsTheUsersCustomOnes_ThroughTheFilters()
        {
            AddCustomCategory(1, "Stock");

            string[] all = Names(await _api.GetJson("/v1/categories/user/1"));
            // The standard categories come first, then the user's custom ones.
            Assert.Equal(new[] { "Groceries", "Salary", "Office Supplies", "Sales" }, all.Take(4));
            Assert.Contains("Stock", all);
            // Stock matches because it is debit and type 2. The exact list holds only while no
            // other test gives user 1 a debit type-2 custom category.
            Assert.Equal(new[] { "Office Supplies", "Stock" }, Names(await _api.GetJson("/v1/categories/user/1?IsDebit=true&TypeId=2")));
        }

        [Fact]
        public async Task CreateUserCategory_StoresACustomChildOfTheParent()
        {
            // Parent 2 is Salary, so the new child inherits IsDebit false and dashboard type 1
            // from it rather than from the body.
            HttpResponseMessage response = await PostCategory(1, "{parentId:2,name:'Bonus'}");

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            JToken created = JToken.Parse(await response.Content.ReadAsStringAsync());
            int id = (int)created["categoryId"];
            // IgnoreQueryFilters bypasses any global query filter on the model, so the new custom
            // row is found either way.
            Categories stored = _api.Query(c => c.UserDetailCategories.IgnoreQueryFilters().Where(u => u.UserDetailId == 1 && u.CategoryId == id)
                .Select(u => u.Category).Single());
            Assert.True(stored.IsCustom);
            Assert.False(stored.IsDebit);
            Assert.Equal(1, stored.DashboardTypeId);
        }

        [Fact]
        public async Task CreateUserCategory_RefusesUnknownUserUnknownParentAndATakenName()
        {
            AddCustomCategory(2, "Fuel");

            // Three refusals in turn: unknown user 999, unknown parent 999, and FUEL, which
            // clashes with the existing Fuel despite the different case.
            Assert.Equal(HttpStatusCode.BadRequest, (await PostCategory(999, "{parentId:1,name:'Rent'}")).StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, (await PostCategory(2, "{parentId:999,name:'Rent'}")).StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, (await PostCategory(2, "{parentId:1,name:'FUEL'}")).StatusCode);
            // Counting with filters lifted proves that none of the refused requests stored a Rent
            // category.
            Assert.Equal(0, _api.Query(c => c.Categories.IgnoreQueryFilters().Count(x => x.CategoryName == "Rent")));
        }

        [Theory]
        [InlineData(null, null, new[] { 1, 2, 3, 4 })]
        [InlineData(null, 2, new[] { 3, 4 })]
        [InlineData(true, null, new[] { 1, 3 })]
        [InlineData(false, 1, new[] { 2 })]
        public void FilterChain_FiltersByTypeAndDebitFlag(bool? isDebit, int? typeId, int[] expectedIds)
        {
            // The four rows cover every combination of type and debit flag. For example, isDebit
            // true with typeId null keeps ids 1 and 3.
            IList<Categories> categories = new List<Categories>
            {
                new Categories { CategoryId = 1, DashboardTypeId = 1, IsDebit = true },
                new Categories { CategoryId = 2, DashboardTypeId = 1, IsDebit = false },
                new Categories { CategoryId = 3, DashboardTypeId = 2, IsDebit = true },
                new Categories { CategoryId = 4, DashboardTypeId = 2, IsDebit = false }
            };

            // Filter takes the list by ref and replaces it with the filtered list. A null
            // parameter leaves that dimension unfiltered.
            new CategoryFilterBuilder(new FilterHandlerFactory()).Build()
                .Filter(ref categories, new CategoryParams { IsDebit = isDebit, TypeId = typeId });

            Assert.Equal(expectedIds, categories.Select(c => c.CategoryId));
        }
    }
}

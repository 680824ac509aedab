/*
 * Fills empty database tables with starting rows read from JSON files. SeedData runs seven table
 * seeders in a fixed order, and each one follows the same steps: it checks whether its table
 * already has any row, and if not it reads a JSON array from a path relative to the working
 * directory, turns it into a list, adds every item to the context and saves. Each table is checked
 * and saved on its own, so a partly seeded database only gets its empty tables filled.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using DALTETEC.MoneyTracker.Data;
using DALTETEC.MoneyTracker.Model;

namespace DALTETEC.MoneyTracker.Helpers.JSON
{
    public static class Seed
    {
        /// <summary>
        /// The order of the calls fixes the order of the saves. User details, dashboard types,
        /// dashboards and accounts are committed before the later tables are seeded. Calling this
        /// again adds nothing to tables that already have rows.
        /// </summary>
        public static void SeedData(DataContext context)
        {
            SeedUserDetails(context);
            SeedDashboardTypes(context);
            SeedDashboards(context);
            SeedUserAccounts(context);
            SeedUserDashboardAccounts(context);
            SeedCategories(context);
            SeedUserDetailCategories(context);
        }

        private static void SeedUserDetails(DataContext context)
        {
            // A table with even one row is skipped as a whole. Seed rows are never merged into
            // existing data, so a table has to be emptied before it can be seeded again.
            if (context.UserDetails.Any())
            {
                return;
            }

            // The path is resolved against the process's current working directory, not the
            // assembly's folder. If the file is missing, the exception stops the remaining
            // seeders, but tables saved earlier stay saved.
            var userDetailData = GetFileText("Helpers/JSON/SeedFiles/UserDetailsSeed.json");
            IList<UserDetails> userDetails = GetJsonObjects<UserDetails>(userDetailData);
            foreach (var usrDetail in userDetails)
            {
                context.UserDetails.Add(usrDetail);
            }

            // There is one SaveChanges per table, so each table is committed separately rather
            // than in a single transaction across all seven.
            context.SaveChanges();
        }

        private static void SeedDashboardTypes(DataContext context)
        {
            if (context.DashboardTypes.Any())
            {
                return;
            }

            var dashboardTypeData = GetFileText("Helpers/JSON/SeedFiles/DashboardTypesSeed.json");
            IList<DashboardTypes> dashboardTypes = GetJsonObjects<DashboardTypes>(dashboardTypeData);
            foreach (var dashboardType in dashboardTypes)
            {
                context.DashboardTypes.Add(dashboardType);
            }

            context.SaveChanges();
        }

        private static void SeedDashboards(DataContext context)
        {
            if (context.UserDashboards.Any())
            {
                return;
            }

            var dashboardData = GetFileText("Helpers/JSON/SeedFiles/DashboardsSeed.json");
            IList<UserDashboards> userDashboards = GetJsonObjects<UserDashboards>(dashboardData);
            foreach (var dashboard in userDashboards)
            {
                context.UserDashboards.Add(dashboard);
            }

            context.SaveChanges();
        }

        private static void SeedUserAccounts(DataContext context)
        {
            if (context.UserAccounts.Any())
            {
                return;
            }

            var userAccountData = GetFileText("Helpers/JSON/SeedFiles/UserAccountSeed.json");
            IList<UserAccounts> userAccounts = GetJsonObjects<UserAccounts>(userAccountData);
            foreach (var userAccount in userAccounts)
            {
                context.UserAccounts.Add(userAccount);
            }

            context.SaveChanges();
        }

        private static void SeedUserDashboardAccounts(DataContext context)
        {
            if (context.UserDashboardAccounts.Any())
            {
                return;
            }

            var userDashboardAccountData = GetFileText("Helpers/JSON/SeedFiles/UserDashboardAccountSeed.json");
            IList<UserDashboardAccount> userDashboardAccounts = GetJsonObjects<UserDashboardAccount>(userDashboardAccountData);
            foreach (var userDashboardAccount in userDashboardAccounts)
            {
                context.UserDashboardAccounts.Add(userDashboardAccount);
            }

            context.SaveChanges();
        }

        private static void SeedCategories(DataContext context)
        {
            if (context.Categories.Any())
            {
                return;
            }

            var categoryData = GetFileText("Helpers/JSON/SeedFiles/CategorySeed.json");
            IList<Categories> categories = GetJsonObjects<Categories>(categoryData);
            foreach (var category in categories)
            {
                context.Categories.Add(category);
            }

            context.SaveChanges();
        }

        private static void SeedUserDetailCategories(DataContext context)
        {
            if (context.UserDetailCategories.Any())
            {
                return;
            }

            var userDetailCategoryData = GetFileText("Helpers/JSON/SeedFiles/UserDetailCategorySeed.json");
            IList<UserDetailCategories> userDetailCategories = GetJsonObjects<UserDetailCategories>(userDetailCategoryData);
            foreach (var userDetailCategory in userDetailCategories)
            {
                context.UserDetailCategories.Add(userDetailCategory);
            }

            context.SaveChanges();
        }

        private static string GetFileText(string path)
        {
            // Reads the whole file into memory as one string.
            return File.ReadAllText(path);
        }

        private static IList<T> GetJsonObjects<T>(string jsonText)
        {
            // The JSON must be a top-level array. A JSON object makes Json.NET throw, and a
            // literal null returns null, which makes the caller's foreach throw.
            return JsonConvert.DeserializeObject<List<T>>(jsonText);
        }
    }
}

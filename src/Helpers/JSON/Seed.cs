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
            if (context.UserDetails.Any())
            {
                return;
            }

            var userDetailData = GetFileText("Helpers/JSON/SeedFiles/UserDetailsSeed.json");
            IList<UserDetails> userDetails = GetJsonObjects<UserDetails>(userDetailData);
            foreach (var usrDetail in userDetails)
            {
                context.UserDetails.Add(usrDetail);
            }

            context.SaveChanges();
        }

        private static void SeedDashboardTypes(DataContext context)
        {
            if (context.DashboardTypes.Any())
            {
                return;
            }

            var userDetailData = GetFileText("Helpers/JSON/SeedFiles/DashboardTypesSeed.json");
            IList<DashboardTypes> dashboardTypes = GetJsonObjects<DashboardTypes>(userDetailData);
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

            var userDetailData = GetFileText("Helpers/JSON/SeedFiles/DashboardsSeed.json");
            IList<UserDashboards> userDashboards = GetJsonObjects<UserDashboards>(userDetailData);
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

            var userDetailData = GetFileText("Helpers/JSON/SeedFiles/UserAccountSeed.json");
            IList<UserAccounts> userAccounts = GetJsonObjects<UserAccounts>(userDetailData);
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

            var userDetailData = GetFileText("Helpers/JSON/SeedFiles/UserDashboardAccountSeed.json");
            IList<UserDashboardAccount> userDashboardAccounts = GetJsonObjects<UserDashboardAccount>(userDetailData);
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

            var userDetailData = GetFileText("Helpers/JSON/SeedFiles/CategorySeed.json");
            IList<Categories> categories = GetJsonObjects<Categories>(userDetailData);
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

            var userDetailData = GetFileText("Helpers/JSON/SeedFiles/UserDetailCategorySeed.json");
            IList<UserDetailCategories> userDetailCategories = GetJsonObjects<UserDetailCategories>(userDetailData);
            foreach (var category in userDetailCategories)
            {
                context.UserDetailCategories.Add(category);
            }

            context.SaveChanges();
        }

        private static string GetFileText(string path)
        {
            return File.ReadAllText(path);
        }

        private static IList<T> GetJsonObjects<T>(string jsonText)
        {
            return JsonConvert.DeserializeObject<List<T>>(jsonText);
        }
    }
}

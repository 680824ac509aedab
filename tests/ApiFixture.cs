using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Xunit;
using DALTETEC.MoneyTracker.Data;
using DALTETEC.MoneyTracker.Helpers.JSON;

namespace DALTETEC.MoneyTracker.Tests
{
    // Hosts the program as Program and Startup join it, over a new SQLite file that is migrated and seeded as Main does.
    public class ApiFixture : WebApplicationFactory<Startup>
    {
        private readonly string _dbPath = Path.Combine(Path.GetTempPath(), "moneytracker-" + Guid.NewGuid() + ".db");

        public HttpClient Client { get; }

        public ApiFixture()
        {
            Client = CreateClient();
            Directory.SetCurrentDirectory(Services.GetRequiredService<IWebHostEnvironment>().ContentRootPath);
            Query(context =>
            {
                context.Database.Migrate();
                Seed.SeedData(context);
                return 0;
            });
        }

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            builder.ConfigureAppConfiguration((hosting, config) => config.AddInMemoryCollection(new Dictionary<string, string>
            {
                ["ConnectionStrings:DefaultConnection"] = "Data Source=" + _dbPath
            }));
        }

        public T Query<T>(Func<DataContext, T> query)
        {
            using (var scope = Services.CreateScope())
            {
                return query(scope.ServiceProvider.GetRequiredService<DataContext>());
            }
        }

        public async Task<JToken> GetJson(string uri)
        {
            HttpResponseMessage response = await Client.GetAsync(uri);
            response.EnsureSuccessStatusCode();
            return JToken.Parse(await response.Content.ReadAsStringAsync());
        }
    }

    [CollectionDefinition("api")]
    public class ApiCollection : ICollectionFixture<ApiFixture>
    {
    }
}

/*
 * Tests start the web app in-process against a temporary SQLite database and a stub accounts API,
 * and share one host across the test classes. The field initialisers start the stub process. The
 * constructor reads the stub's address, builds the host, and prepares the database.
 * ConfigureWebHost injects the database path, stub address and token while the host is being
 * built. Query gives each caller a fresh scoped DataContext, and GetJson wraps a GET that must
 * succeed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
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
    // Hosts the program as Program and Startup join it, over a new SQLite file that is migrated and seeded as Main does,
    // with the bank's accounts API served by the stub in stubs/ from tests/accounts.json, to the token AccountsApiToken names.
    public class ApiFixture : WebApplicationFactory<Startup>
    {
        /// <summary>
        /// Climbs four directories from the test output folder to reach the folder that holds
        /// stubs/ and tests/.
        /// </summary>
        private static readonly string RepositoryRoot = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
        /// <summary>
        /// A new Guid per fixture gives each test run its own empty database file in the temp
        /// folder.
        /// </summary>
        private readonly string _dbPath = Path.Combine(Path.GetTempPath(), "moneytracker-" + Guid.NewGuid() + ".db");
        private const string AccountsApiToken = "welcome-token";
        /// <summary>
        /// Field initialisers run before the constructor body, so the stub is already running when
        /// its output is read. Standard output is redirected so the constructor can read the stub's
        /// first line.
        /// </summary>
        private readonly Process _accountsApi = Process.Start(new ProcessStartInfo("python3")
        {
            ArgumentList = { Path.Combine(RepositoryRoot, "stubs/bank_accounts_api.py"), Path.Combine(RepositoryRoot, "tests/accounts.json"), "0", AccountsApiToken },
            RedirectStandardOutput = true
        });
        private string _accountsApiUrl;

        public HttpClient Client { get; }

        public ApiFixture()
        {
            // Must come before CreateClient, because building the host runs ConfigureWebHost,
            // which reads this field. ReadLine blocks until the stub prints its address.
            _accountsApiUrl = _accountsApi.StandardOutput.ReadLine();
            Client = CreateClient();
            // Makes relative paths resolve from the app's content root rather than the test output
            // folder.
            Directory.SetCurrentDirectory(Services.GetRequiredService<IWebHostEnvironment>().ContentRootPath);
            Query(context =>
            {
                context.Database.Migrate();
                Seed.SeedData(context);
                // Query needs a result type, so the lambda returns a dummy 0.
                return 0;
            });
        }

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            // Added after the app's own sources, these entries override any values for the same
            // keys.
            builder.ConfigureAppConfiguration((hosting, config) => config.AddInMemoryCollection(new Dictionary<string, string>
            {
                ["ConnectionStrings:DefaultConnection"] = "Data Source=" + _dbPath,
                ["AccountsApiUrl"] = _accountsApiUrl,
                ["AccountsApiToken"] = AccountsApiToken
            }));
        }

        protected override void Dispose(bool disposing)
        {
            // Stops the stub process before the host is torn down.
            _accountsApi.Kill();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The DataContext is disposed when the scope ends. The query must therefore materialise
        /// its result, such as with ToList, Single or Count, rather than return a deferred
        /// IQueryable.
        /// </summary>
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
            // Throws on any non-success status, so every GetJson call also asserts success.
            response.EnsureSuccessStatusCode();
            return JToken.Parse(await response.Content.ReadAsStringAsync());
        }
    }

    /// <summary>
    /// Every class marked [Collection("api")] shares this one fixture and runs sequentially. Rows
    /// added by one test stay visible to the others.
    /// </summary>
    [CollectionDefinition("api")]
    public class ApiCollection : ICollectionFixture<ApiFixture>
    {
    }
}

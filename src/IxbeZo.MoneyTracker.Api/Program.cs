/*
 * Entry point that builds the web host, brings the database schema up to date, seeds it and then
 * starts serving requests.
 */
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DALTETEC.MoneyTracker.Data;
using DALTETEC.MoneyTracker.Helpers.JSON;

namespace DALTETEC.MoneyTracker
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var webHost = CreateWebHostBuilder(args).Build();

            // A scope is needed to resolve the DataContext, and disposing the scope before Run
            // releases that context.
            using (var scope = webHost.Services.CreateScope())
            {
                var services = scope.ServiceProvider;

                var context = services.GetRequiredService<DataContext>();
                //Create DB if not exists otherwise applies latest migration to it
                context.Database.Migrate();
                // Runs after Migrate so the seed writes into tables that already exist.
                Seed.SeedData(context);
            }
            webHost.Run();
        }

        public static IWebHostBuilder CreateWebHostBuilder(string[] args) =>
            WebHost.CreateDefaultBuilder(args)
                .UseStartup<Startup>();
    }
}

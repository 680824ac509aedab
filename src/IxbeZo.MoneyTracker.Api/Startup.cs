/*
 * Startup wires the Money Tracker API for ASP.NET Core. ConfigureServices registers a
 * SQLite-backed DataContext, the repositories, filter factory and builders as scoped services,
 * plus MVC with Newtonsoft JSON, CORS, AutoMapper and Swagger. Configure then builds the request
 * pipeline, choosing the Swagger endpoint path and error handling by environment. Middleware order
 * in Configure decides which component handles a request first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AutoMapper;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.OpenApi.Models;
using Newtonsoft.Json;
using DALTETEC.MoneyTracker.DAL.Repositories;
using DALTETEC.MoneyTracker.Data;
using DALTETEC.MoneyTracker.Helpers.AutoMapperHelp;
using DALTETEC.MoneyTracker.Helpers.Builders;
using DALTETEC.MoneyTracker.Helpers.Factories;
using DALTETEC.MoneyTracker.Helpers.Params;
using DALTETEC.MoneyTracker.Model;
using Swashbuckle.AspNetCore.Swagger;


namespace DALTETEC.MoneyTracker
{
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        // This method gets called by the runtime. Use this method to add services to the container.
        public void ConfigureServices(IServiceCollection services)
        {
            // Repositories are registered inside ConfigureSqliteContext, so they are added in the
            // same call as the DataContext they use.
            ConfigureSqliteContext(services);
            ConfigureFactories(services);
            ConfigureBuilders(services);
            ConfigureMVC(services);
            ConfigureCors(services);
            ConfigureAutoMapper(services);
            ConfigureSwagger(services);
        }

        private void ConfigureAutoMapper(IServiceCollection services)
        {
            
            var config = new MapperConfiguration(mc =>
            {
                mc.AddProfile(new AutoMapperProfileConfig());
            });

            // The mapper is built once from AutoMapperProfileConfig and shared as a singleton
            // across all requests.
            IMapper mapper = config.CreateMapper();
            services.AddSingleton(mapper);
            
            services.AddAutoMapper(typeof(IValueResolver<,,>), typeof(IMemberValueResolver<,,,>),
                typeof(ITypeConverter<,>), typeof(IValueConverter<,>), typeof(IMappingAction<,>));
        }

        private void ConfigureBuilders(IServiceCollection services)
        {
            services.AddScoped<IDashboardAccountBuilder, UserDashboardAccountBuilder>();
            services.AddScoped<ICategoryFilterBuilder, CategoryFilterBuilder>();
        }

        

        private void ConfigureFactories(IServiceCollection services)
        {
            // Resolving this closed generic interface, for a category list and CategoryParams,
            // returns a FilterHandlerFactory scoped to the request.
            services.AddScoped<IFilterFactory<IList<Categories>, CategoryParams>, FilterHandlerFactory>();
        }

        private void ConfigureSqliteContext(IServiceCollection services)
        {
            // Reads the "DefaultConnection" entry from configuration; a missing entry gives
            // UseSqlite a null connection string.
            services.AddDbContext<DataContext>(x => x.UseSqlite(
                Configuration.GetConnectionString("DefaultConnection")));

            ConfigureRepositories(services);
        }

        private void ConfigureRepositories(IServiceCollection services)
        {
            services.AddScoped<IUserRepository, MoneyTrackerUserRepository>();
            services.AddScoped<IDashboardRepository, DashboardRepository>();
            services.AddScoped<IAccountRepository, AccountRepository>();
            services.AddScoped<ICategoryRepository, CategoryRepository>();
        }

        private void ConfigureMVC(IServiceCollection services)
        {
            // Endpoint routing is turned off so that app.UseMvc in Configure can be used. Ignoring
            // reference loops stops serialisation from throwing on cycles such as an entry
            // pointing to its account.
            services.AddMvc(o => o.EnableEndpointRouting = false).SetCompatibilityVersion(CompatibilityVersion.Version_2_2)
                    .AddNewtonsoftJson(options =>
                    {
                        options.SerializerSettings.ReferenceLoopHandling
                       = ReferenceLoopHandling.Ignore;
                    }); 
        }

        private void ConfigureCors(IServiceCollection services)
        {
            services.AddCors();   
        }

        private void ConfigureSwagger(IServiceCollection services)
        {
            services.AddSwaggerGen(c =>
            {
                c.SwaggerDoc("v1", new OpenApiInfo { Title = "Money Tracker API", Version = "v1" });
            });

            // This second AddSwaggerGen call adds its options to the same generator, so both
            // delegates apply.
            services.AddSwaggerGen(c =>
            {
                // The XML documentation file is expected in the application's base directory under
                // the name from GetXmlCommentsPath.
                c.IncludeXmlComments(GetXmlCommentsPath(),false);
                c.DescribeAllEnumsAsStrings();
            });
        }

        // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
        public void Configure(IApplicationBuilder app, IHostingEnvironment env)
        {
            app.UseSwagger();
            // Outside development the JSON document is requested under a /MoneyTracker prefix, so
            // the UI finds it when the app is hosted under that path.
            if (env.IsDevelopment())
            {
                app.UseSwaggerUI(c =>
                {
                    c.SwaggerEndpoint("/swagger/v1/swagger.json", "Money Tracker V1");
                });
            }
            else
            {
                app.UseSwaggerUI(c =>
                {
                    c.SwaggerEndpoint("/MoneyTracker/swagger/v1/swagger.json", "Money Tracker V1");
                });
            }


            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }
            else
            {
                app.UseHsts();
            }

            // Any origin, method and header is accepted; this must come before UseMvc so CORS
            // headers reach controller responses.
            app.UseCors(x => x.AllowAnyOrigin().AllowAnyMethod().AllowAnyHeader());


            // UseDefaultFiles only rewrites "/" to a default file, so it must run before
            // UseStaticFiles, which serves that file.
            app.UseDefaultFiles();
            app.UseStaticFiles();
            // Static files are served before this point, so they can answer without being
            // redirected to HTTPS.
            app.UseHttpsRedirection();
            app.UseMvc();
        }
        private string GetXmlCommentsPath()
        {
            var basePath = AppContext.BaseDirectory;
            // The file name must match the XML documentation file the build writes to the output
            // directory.
            return Path.Combine(basePath, "IxbeZo.MoneyTracker.Api.xml");
        }
    }
}

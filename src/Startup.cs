/*
 * Builds the service's own configuration and uses it to register dependency groups and the request
 * pipeline. The constructor runs first and sets Configuration; the runtime then calls
 * ConfigureServices to register logging, warehouse, versioning, swagger, sequence, base service,
 * category, Hangfire and PIM components, and afterwards Configure, which adds middleware and maps
 * the attribute-routed controllers.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using GALREVAN.BaseCategory.Business;
using GALREVAN.BaseService.Business;
using GALREVAN.PIM.Business;
using GALREVAN.Framework.ApiUtils;
using GALREVAN.Framework.Hangfire;
using GALREVAN.Framework.Logging.Business;
using GALREVAN.Framework.LoggingConfiguration;
using GALREVAN.SWarehouse.Business;
using System.Reflection;

namespace GALREVAN.SWarehouse.StockExtendApis;

public class Startup
{
    public Startup(IWebHostEnvironment env)
    {
        // Configuration is assembled here rather than injected, so every registration and
        // middleware call below reads this instance.
        var configurationBuilder = env.CreateDefaultConfigurationBuilder().AddLogging();
        if (env.IsDevelopment())
        {
            // User secrets, located through Startup's assembly, are added only in development.
            configurationBuilder.AddUserSecrets<Startup>();
        }
        Configuration = configurationBuilder.Build();
    }

    public IConfiguration Configuration { get; }

    // This method gets called by the runtime. Use this method to add services to the container.
    public void ConfigureServices(IServiceCollection services)
    {
        services.RegisterLoggingComponents(Configuration);
        services.RegisterWarehouseComponents(Configuration);
        services.RegisterApiVersioningComponents();
        services.RegisterCommonServiceComponents(Configuration);
        services.RegisterSwaggerServiceComponents(Configuration, Assembly.GetExecutingAssembly());
        services.RegisterSequenceServiceComponents(Configuration);
        services.RegisterBaseServiceComponents(Configuration);
        services.RegisterBaseCategoryComponents(Configuration);
        services.RegisterHangfireComponents(Configuration);
        services.RegisterPIMServiceComponents(Configuration);
    }

    // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
    public void Configure(IApplicationBuilder app, IWebHostEnvironment env, IHttpContextAccessor contextAccessor)
    {
        // Middleware runs in the order added, so the developer exception page, when present, wraps
        // everything after it.
        if (env.IsDevelopment())
        {
            app.UseDeveloperExceptionPage();
        }
        app.UseSwaggerConfig(Configuration);
        app.UseFrameworkLogging(Configuration, contextAccessor);
        app.UseNoAuthorizedHangfireDashboard();

        app.UseCommonConfig();
        app.UseEndpoints(endpoints =>
        {
            // MapControllers exposes attribute-routed controllers such as
            // StockLocationExtendController.
            endpoints.MapControllers();
        });
    }
}

// Stand-in for the maker's framework start-up helpers (GALREVAN.Framework.ApiUtils).
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.OpenApi;
using GALREVAN.Framework.ApiUtils.Utils;
using System.Reflection;

namespace GALREVAN.Framework.ApiUtils;

public static class ApiUtilsExtensions
{
    public static IConfigurationBuilder CreateDefaultConfigurationBuilder(this IConfigurationBuilder builder, IHostEnvironment env)
    {
        return builder.SetBasePath(env.ContentRootPath)
            .AddJsonFile("appsettings.json", optional: true)
            .AddJsonFile($"appsettings.{env.EnvironmentName}.json", optional: true)
            .AddEnvironmentVariables();
    }

    public static IConfigurationBuilder CreateDefaultConfigurationBuilder(this IHostEnvironment env)
    {
        return new ConfigurationBuilder().CreateDefaultConfigurationBuilder(env);
    }

    public static IServiceCollection RegisterApiVersioningComponents(this IServiceCollection services)
    {
        return services.AddApiVersioning();
    }

    public static IServiceCollection RegisterCommonServiceComponents(this IServiceCollection services, IConfiguration config)
    {
        services.AddControllers();
        services.AddHttpContextAccessor();
        return services.AddScoped<IHttpRequestHelper, HttpRequestHelper>();
    }

    public static IServiceCollection RegisterSwaggerServiceComponents(this IServiceCollection services, IConfiguration config, Assembly assembly)
    {
        return services.AddSwaggerGen(options => options.SwaggerDoc("v1", new OpenApiInfo { Title = assembly.GetName().Name, Version = "v1" }));
    }

    public static IApplicationBuilder UseSwaggerConfig(this IApplicationBuilder app, IConfiguration config)
    {
        return app.UseSwagger().UseSwaggerUI();
    }

    public static IApplicationBuilder UseCommonConfig(this IApplicationBuilder app)
    {
        return app.UseRouting();
    }
}

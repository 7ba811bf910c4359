// Stand-in for the maker's request logging, through the host's logger.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace GALREVAN.Framework.Logging.Business;

public static class LoggingExtensions
{
    public static IServiceCollection RegisterLoggingComponents(this IServiceCollection services, IConfiguration config)
    {
        return services.AddScoped<ILoggingService, LoggingService>();
    }

    public static IApplicationBuilder UseFrameworkLogging(this IApplicationBuilder app, IConfiguration config, IHttpContextAccessor contextAccessor)
    {
        var logger = app.ApplicationServices.GetRequiredService<ILoggerFactory>().CreateLogger("GALREVAN.Framework.Logging");
        return app.Use(async (context, next) =>
        {
            await next();
            logger.LogInformation("{Method} {Path} {StatusCode}", context.Request.Method, context.Request.Path, context.Response.StatusCode);
        });
    }
}

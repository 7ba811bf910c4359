// Stand-in for the maker's Hangfire setup: in-memory storage, a server, and a dashboard at /hangfire with Hangfire's default check (local callers only).
using Hangfire;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace GALREVAN.Framework.Hangfire;

public static class HangfireExtensions
{
    public static IServiceCollection RegisterHangfireComponents(this IServiceCollection services, IConfiguration config)
    {
        services.AddHangfire(configuration => configuration.UseInMemoryStorage());
        return services.AddHangfireServer();
    }

    public static IApplicationBuilder UseNoAuthorizedHangfireDashboard(this IApplicationBuilder app)
    {
        return app.UseHangfireDashboard("/hangfire");
    }
}

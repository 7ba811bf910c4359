/*
 * Starts the web host: the default host builder is given a configuration built from the hosting
 * environment with logging settings and environment variables, and the web host takes its services
 * and pipeline from Startup.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using GALREVAN.Framework.ApiUtils;
using GALREVAN.Framework.Logging.Business;
using GALREVAN.Framework.LoggingConfiguration;
using GALREVAN.SWarehouse.Business;

namespace GALREVAN.SWarehouse.StockExtendApis;

public class Program
{
    public static void Main(string[] args)
    {
        CreateHostBuilder(args).Build().Run();
    }

    public static IHostBuilder CreateHostBuilder(string[] args) =>
        Host.CreateDefaultBuilder(args)
            //Change order (env > json)
            .ConfigureAppConfiguration((hostingContext, config) =>
            {
                var env = hostingContext.HostingEnvironment;
                // Sources added later override earlier ones, so environment variables take
                // precedence over the logging and default sources.
                config.CreateDefaultConfigurationBuilder(env)
                    .AddLogging()
                    .AddEnvironmentVariables();
            })
            .ConfigureWebHostDefaults(webBuilder =>
            {
                webBuilder.UseStartup<Startup>();
            });
}

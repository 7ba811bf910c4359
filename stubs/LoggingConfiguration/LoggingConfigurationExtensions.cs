// Stand-in for the maker's logging configuration: adds an optional logging.json.
using Microsoft.Extensions.Configuration;

namespace GALREVAN.Framework.LoggingConfiguration;

public static class LoggingConfigurationExtensions
{
    public static IConfigurationBuilder AddLogging(this IConfigurationBuilder builder)
    {
        return builder.AddJsonFile("logging.json", optional: true);
    }
}

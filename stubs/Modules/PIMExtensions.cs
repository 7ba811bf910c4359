// Stand-in for the sibling PIM module; no job here calls it.
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace GALREVAN.PIM.Business;

public static class PIMExtensions
{
    public static IServiceCollection RegisterPIMServiceComponents(this IServiceCollection services, IConfiguration config)
    {
        return services;
    }
}

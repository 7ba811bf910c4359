// Stand-in for the sibling BaseService module; no job here calls it.
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace GALREVAN.BaseService.Business;

public static class BaseServiceExtensions
{
    public static IServiceCollection RegisterSequenceServiceComponents(this IServiceCollection services, IConfiguration config)
    {
        return services;
    }

    public static IServiceCollection RegisterBaseServiceComponents(this IServiceCollection services, IConfiguration config)
    {
        return services;
    }
}

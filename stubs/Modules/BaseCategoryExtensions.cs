// Stand-in for the sibling BaseCategory module; no job here calls it.
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace GALREVAN.BaseCategory.Business;

public static class BaseCategoryExtensions
{
    public static IServiceCollection RegisterBaseCategoryComponents(this IServiceCollection services, IConfiguration config)
    {
        return services;
    }
}

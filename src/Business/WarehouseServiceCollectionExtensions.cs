using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using GALREVAN.SWarehouse.Business.Stock.StockLocation;
using GALREVAN.SWarehouse.Entities;

namespace GALREVAN.SWarehouse.Business;

public static class WarehouseServiceCollectionExtensions
{
    public static IServiceCollection RegisterWarehouseComponents(this IServiceCollection services, IConfiguration config)
    {
        var options = new DbContextOptionsBuilder<WarehouseDbContext>().UseNpgsql(config.GetConnectionString("Warehouse")).Options;
        using (var context = new WarehouseDbContext(options))
        {
            context.Database.EnsureCreated();
        }
        services.AddSingleton(options);
        services.AddScoped<WarehouseDbContext>();
        services.AddScoped<IStockLocationService, StockLocationService>();
        return services;
    }
}

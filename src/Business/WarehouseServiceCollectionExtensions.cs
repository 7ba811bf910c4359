/*
 * Wires the warehouse data layer and its services into dependency injection. It builds the Npgsql
 * options from the "Warehouse" connection string and creates the schema straight away. It then
 * registers those options as a singleton, so each scoped WarehouseDbContext can be constructed
 * from them.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using GALREVAN.SWarehouse.Business.ModelFactories;
using GALREVAN.SWarehouse.Business.Stock.StockLocation;
using GALREVAN.SWarehouse.Business.Stock.StockQuant;
using GALREVAN.SWarehouse.Business.Stock.StockQuantPackage;
using GALREVAN.SWarehouse.Entities;
using GALREVAN.SWarehouse.ExtendBusiness.StockQuant.Report;

namespace GALREVAN.SWarehouse.Business;

public static class WarehouseServiceCollectionExtensions
{
    public static IServiceCollection RegisterWarehouseComponents(this IServiceCollection services, IConfiguration config)
    {
        var options = new DbContextOptionsBuilder<WarehouseDbContext>().UseNpgsql(config.GetConnectionString("Warehouse")).Options;
        using (var context = new WarehouseDbContext(options))
        {
            // EnsureCreated runs during registration, before the host starts. It creates the
            // tables only when the database has none, and it does not alter tables that already
            // exist.
            context.Database.EnsureCreated();
        }
        services.AddSingleton(options);
        // Because the context is scoped, the services resolved within one request share one
        // context and one change tracker.
        services.AddScoped<WarehouseDbContext>();
        services.AddScoped<IStockLocationService, StockLocationService>();
        services.AddScoped<IStockQuantService, StockQuantService>();
        services.AddScoped<IStockQuantPackageService, StockQuantPackageService>();
        services.AddScoped<IStockQuantModelFactory, StockQuantModelFactory>();
        services.AddScoped<IStockQuantReportService, StockQuantReportService>();
        return services;
    }
}

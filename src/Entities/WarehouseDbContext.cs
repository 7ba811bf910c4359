/*
 * Exposes the four warehouse tables to EF Core using its conventions. The options come from the
 * singleton built in RegisterWarehouseComponents.
 */
using Microsoft.EntityFrameworkCore;

namespace GALREVAN.SWarehouse.Entities;

public class WarehouseDbContext : DbContext
{
    public WarehouseDbContext(DbContextOptions<WarehouseDbContext> options) : base(options)
    {
    }

    public DbSet<StockLocation> StockLocations { get; set; }
    public DbSet<StockQuant> StockQuants { get; set; }
    public DbSet<StockQuantPackage> StockQuantPackages { get; set; }
    public DbSet<StockQuantReport> StockQuantReports { get; set; }
}

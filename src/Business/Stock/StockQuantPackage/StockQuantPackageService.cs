/*
 * Reads one package of an application and, on request, its stock quants. The package is projected
 * straight into the response model by the database query. The quants come from a second query
 * through StockQuantService and are mapped by the model factory. When both services are resolved
 * in one scope, they share the same WarehouseDbContext.
 */
using Microsoft.EntityFrameworkCore;
using GALREVAN.SWarehouse.Business.ModelFactories;
using GALREVAN.SWarehouse.Business.Stock.StockQuant;
using GALREVAN.SWarehouse.Entities;
using GALREVAN.SWarehouse.Models.Stock.StockQuant;
using GALREVAN.SWarehouse.Models.Stock.StockQuantPackage;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace GALREVAN.SWarehouse.Business.Stock.StockQuantPackage;

public interface IStockQuantPackageService
{
    Task<StockQuantPackageResponseModel> FindAsync(Guid applicationId, Guid id, bool includeStockQuants = false);
}

public class StockQuantPackageService : IStockQuantPackageService
{
    private readonly WarehouseDbContext _context;
    private readonly IStockQuantService _stockQuantService;
    private readonly IStockQuantModelFactory _stockQuantModelFactory;

    public StockQuantPackageService(WarehouseDbContext context, IStockQuantService stockQuantService, IStockQuantModelFactory stockQuantModelFactory)
    {
        _context = context;
        _stockQuantService = stockQuantService;
        _stockQuantModelFactory = stockQuantModelFactory;
    }

    public async Task<StockQuantPackageResponseModel> FindAsync(Guid applicationId, Guid id, bool includeStockQuants = false)
    {
        var model = await _context.StockQuantPackages
            .Where(p => p.ApplicationId == applicationId && p.Id == id)
            .Select(p => new StockQuantPackageResponseModel
            {
                Id = p.Id,
                Name = p.Name,
                CompanyId = p.CompanyId,
                LocationId = p.LocationId,
                LocationName = p.LocationName
            })
            .FirstOrDefaultAsync();
        // An unknown package returns null without any quant query. When includeStockQuants is
        // false, StockQuants stays null rather than becoming an empty list.
        if (model != null && includeStockQuants)
        {
            // Only quants whose PackageId equals this package id are listed. Each quant keeps its
            // own stored PackageName, which may differ from the package's Name.
            var stockQuants = await _stockQuantService.ListAllAsync(applicationId, new StockQuantQueryModel { PackageId = id });
            model.StockQuants = await _stockQuantModelFactory.ConvertEntityToModel(stockQuants);
        }
        return model;
    }
}

using GALREVAN.SWarehouse.Models.Stock.StockQuantPackage;
using System;
using System.Threading.Tasks;

namespace GALREVAN.SWarehouse.Business.Stock.StockQuantPackage;

public interface IStockQuantPackageService
{
    Task<StockQuantPackageResponseModel> FindAsync(Guid applicationId, Guid id, bool includeStockQuants = false);
}

using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.SWarehouse.Models.Stock.StockLocation;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GALREVAN.SWarehouse.Business.Stock.StockLocation;

public interface IStockLocationService
{
    Task<Entities.StockLocation> FindAsync(Guid applicationId, Guid id);
    Task<ResponseList<StockLocationResponseModel>> SaveAsync(Guid applicationId, List<Entities.StockLocation> entities, Guid userId);
}

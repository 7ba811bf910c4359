using GALREVAN.SWarehouse.Models.Stock.StockQuant;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GALREVAN.SWarehouse.Business.Stock.StockQuant;

public interface IStockQuantService
{
    Task<List<Entities.StockQuant>> ListAllAsync(Guid applicationId, StockQuantQueryModel query);
    Task<List<Entities.StockQuant>> SaveAsync(Guid applicationId, List<Entities.StockQuant> entities, Guid userId);
    Task<List<Entities.StockQuant>> SaveAsync(Guid applicationId, Guid packageId, List<Entities.StockQuant> entities, Guid userId);
    Task<List<Entities.StockQuant>> DeleteManyAsync(Guid applicationId, List<Guid> ids);
}

using GALREVAN.SWarehouse.Entities;
using GALREVAN.SWarehouse.Models.Stock.StockQuant;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GALREVAN.SWarehouse.Business.ModelFactories;

public interface IStockQuantModelFactory
{
    Task<List<StockQuantResponseModel>> ConvertEntityToModel(List<StockQuant> entities);
    Task<List<StockQuant>> ConvertModelToEntity(List<StockQuantRequestModel> models);
}

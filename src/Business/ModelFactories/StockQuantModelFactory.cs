/*
 * Copies stock quant fields one to one between the entity and the API models, in both directions.
 * Both methods run synchronously and return an already completed task, so awaiting them does no
 * database work. ApplicationId, CreatedBy and UpdatedBy are never copied, so entities built here
 * leave them at their defaults until StockQuantService sets them.
 */
using GALREVAN.SWarehouse.Entities;
using GALREVAN.SWarehouse.Models.Stock.StockQuant;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace GALREVAN.SWarehouse.Business.ModelFactories;

public interface IStockQuantModelFactory
{
    Task<List<StockQuantResponseModel>> ConvertEntityToModel(List<StockQuant> entities);
    Task<List<StockQuant>> ConvertModelToEntity(List<StockQuantRequestModel> models);
}

public class StockQuantModelFactory : IStockQuantModelFactory
{
    /// <summary>
    /// An empty list gives an empty list, and the order of the elements is kept.
    /// </summary>
    public Task<List<StockQuantResponseModel>> ConvertEntityToModel(List<StockQuant> entities)
    {
        return Task.FromResult(entities.Select(e => new StockQuantResponseModel
        {
            Id = e.Id,
            ObjectId = e.ObjectId,
            Quantity = e.Quantity,
            PackageId = e.PackageId,
            PackageName = e.PackageName,
            CompanyId = e.CompanyId,
            LocationId = e.LocationId,
            LocationName = e.LocationName
        }).ToList());
    }

    /// <summary>
    /// The caller's Id is carried over here, but the three-argument StockQuantService.SaveAsync
    /// replaces it with a new Guid anyway.
    /// </summary>
    public Task<List<StockQuant>> ConvertModelToEntity(List<StockQuantRequestModel> models)
    {
        return Task.FromResult(models.Select(m => new StockQuant
        {
            Id = m.Id,
            ObjectId = m.ObjectId,
            Quantity = m.Quantity,
            PackageId = m.PackageId,
            PackageName = m.PackageName,
            CompanyId = m.CompanyId,
            LocationId = m.LocationId,
            LocationName = m.LocationName
        }).ToList());
    }
}

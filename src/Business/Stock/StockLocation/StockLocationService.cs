/*
 * Reads and upserts stock locations, always limited to one application id. SaveAsync loads, in one
 * query, the stored rows whose ids appear in the batch. It then updates those rows in place,
 * inserts the rest, and commits everything with a single SaveChangesAsync. The response is built
 * from the caller's entities after the save, not read back from the database.
 */
using Microsoft.EntityFrameworkCore;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.SWarehouse.Entities;
using GALREVAN.SWarehouse.Models.Stock.StockLocation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace GALREVAN.SWarehouse.Business.Stock.StockLocation;

public interface IStockLocationService
{
    Task<Entities.StockLocation> FindAsync(Guid applicationId, Guid id);
    Task<ResponseList<StockLocationResponseModel>> SaveAsync(Guid applicationId, List<Entities.StockLocation> entities, Guid userId);
}

public class StockLocationService : IStockLocationService
{
    private readonly WarehouseDbContext _context;

    public StockLocationService(WarehouseDbContext context)
    {
        _context = context;
    }

    public async Task<Entities.StockLocation> FindAsync(Guid applicationId, Guid id)
    {
        // Returns null when the id is unknown or belongs to another application.
        return await _context.StockLocations.FirstOrDefaultAsync(l => l.ApplicationId == applicationId && l.Id == id);
    }

    public async Task<ResponseList<StockLocationResponseModel>> SaveAsync(Guid applicationId, List<Entities.StockLocation> entities, Guid userId)
    {
        var ids = entities.Select(e => e.Id).ToList();
        // An id that is stored under a different application is not loaded here, so that entity
        // takes the insert path.
        var stored = await _context.StockLocations.Where(l => l.ApplicationId == applicationId && ids.Contains(l.Id)).ToDictionaryAsync(l => l.Id);
        foreach (var entity in entities)
        {
            entity.ApplicationId = applicationId;
            if (stored.TryGetValue(entity.Id, out var current))
            {
                // CreatedBy is taken from the stored row, so an update never changes the creator.
                // SetValues then copies every scalar of the entity onto the tracked row, so a
                // field the caller left empty overwrites the stored value with null or zero.
                entity.CreatedBy = current.CreatedBy;
                entity.UpdatedBy = userId;
                _context.Entry(current).CurrentValues.SetValues(entity);
            }
            else
            {
                // On insert, UpdatedBy keeps whatever the caller sent. An Id of Guid.Empty is
                // replaced on Add by EF Core's value generation for Guid keys, and the response
                // then shows the new Id.
                entity.CreatedBy = userId;
                _context.StockLocations.Add(entity);
            }
        }
        // One SaveChangesAsync covers every insert and update of the batch, so EF Core writes them
        // in a single transaction.
        await _context.SaveChangesAsync();
        return new ResponseList<StockLocationResponseModel>
        {
            Data = entities.Select(e => new StockLocationResponseModel
            {
                Id = e.Id,
                Code = e.Code,
                Name = e.Name,
                Type = e.Type,
                ParentId = e.ParentId,
                ParentName = e.ParentName,
                UsageObj = e.UsageObj,
                IsActive = e.IsActive,
                OwnerId = e.OwnerId,
                PosX = e.PosX,
                PosY = e.PosY,
                PosZ = e.PosZ
            }).ToList()
        };
    }
}

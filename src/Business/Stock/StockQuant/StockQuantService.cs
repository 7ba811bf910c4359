/*
 * Lists, creates, updates and deletes stock quants, and every query is filtered by application id.
 * The two SaveAsync overloads split creation from update. The three-argument overload always
 * inserts rows with fresh ids. The package overload only updates rows already stored under that
 * package and throws for any other. Each write method saves through the scoped context with one
 * SaveChangesAsync and returns the entities it handled.
 */
using Microsoft.EntityFrameworkCore;
using GALREVAN.SWarehouse.Entities;
using GALREVAN.SWarehouse.Models.Stock.StockQuant;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace GALREVAN.SWarehouse.Business.Stock.StockQuant;

public interface IStockQuantService
{
    Task<List<Entities.StockQuant>> ListAllAsync(Guid applicationId, StockQuantQueryModel query);
    Task<List<Entities.StockQuant>> SaveAsync(Guid applicationId, List<Entities.StockQuant> entities, Guid userId);
    Task<List<Entities.StockQuant>> SaveAsync(Guid applicationId, Guid packageId, List<Entities.StockQuant> entities, Guid userId);
    Task<List<Entities.StockQuant>> DeleteManyAsync(Guid applicationId, List<Guid> ids);
}

public class StockQuantService : IStockQuantService
{
    private readonly WarehouseDbContext _context;

    public StockQuantService(WarehouseDbContext context)
    {
        _context = context;
    }

    public async Task<List<Entities.StockQuant>> ListAllAsync(Guid applicationId, StockQuantQueryModel query)
    {
        // A null PackageId matches every quant of the application. A set PackageId keeps only that
        // package, so quants that have no package never match it.
        return await _context.StockQuants
            .Where(q => q.ApplicationId == applicationId && (query.PackageId == null || q.PackageId == query.PackageId))
            .ToListAsync();
    }

    public async Task<List<Entities.StockQuant>> SaveAsync(Guid applicationId, List<Entities.StockQuant> entities, Guid userId)
    {
        foreach (var entity in entities)
        {
            // Any Id sent by the caller is replaced, so this overload can never update an existing
            // row. The returned list carries the new ids.
            entity.Id = Guid.NewGuid();
            entity.ApplicationId = applicationId;
            entity.CreatedBy = userId;
        }
        _context.StockQuants.AddRange(entities);
        await _context.SaveChangesAsync();
        return entities;
    }

    public async Task<List<Entities.StockQuant>> SaveAsync(Guid applicationId, Guid packageId, List<Entities.StockQuant> entities, Guid userId)
    {
        var ids = entities.Select(e => e.Id).ToList();
        var stored = await _context.StockQuants
            .Where(q => q.ApplicationId == applicationId && q.PackageId == packageId && ids.Contains(q.Id))
            .ToDictionaryAsync(q => q.Id);
        foreach (var entity in entities)
        {
            // A single unknown id throws before SaveChangesAsync is reached, so none of the batch
            // is written.
            if (!stored.TryGetValue(entity.Id, out var current))
            {
                throw new ArgumentException("StockQuantNotFound");
            }
            entity.ApplicationId = applicationId;
            entity.CreatedBy = current.CreatedBy;
            entity.UpdatedBy = userId;
            // The package filter is checked against the stored row, but SetValues copies the
            // entity's own PackageId. The saved row therefore takes whatever PackageId the entity
            // carries.
            _context.Entry(current).CurrentValues.SetValues(entity);
        }
        await _context.SaveChangesAsync();
        return entities;
    }

    public async Task<List<Entities.StockQuant>> DeleteManyAsync(Guid applicationId, List<Guid> ids)
    {
        // Ids that are unknown or belong to another application are skipped without an error. The
        // result lists only the rows that were actually removed.
        var entities = await _context.StockQuants.Where(q => q.ApplicationId == applicationId && ids.Contains(q.Id)).ToListAsync();
        _context.StockQuants.RemoveRange(entities);
        await _context.SaveChangesAsync();
        return entities;
    }
}

/*
 * Keeps a per-application snapshot of stock totals and reads it back in two ways.
 * InsertDataStockQuantsReport replaces the application's rows with stock quant sums per object and
 * location. The two Get methods then sum those rows, either by object or by location. The Get
 * methods read only the snapshot, so they reflect the quants as they stood at the last insert
 * call.
 */
using Microsoft.EntityFrameworkCore;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.SWarehouse.Entities;
using GALREVAN.SWarehouse.ExtendBusiness.Models;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace GALREVAN.SWarehouse.ExtendBusiness.StockQuant.Report;

public interface IStockQuantReportService
{
    Task InsertDataStockQuantsReport(Guid applicationId);
    Task<ResponseList<StockQuantReportByObjectResponseModel>> GetAllStockQuantsReportByObject(Guid applicationId);
    Task<ResponseList<StockQuantReportByLocationResponseModel>> GetAllStockQuantsReportByLocation(Guid applicationId);
}

public class StockQuantReportService : IStockQuantReportService
{
    private readonly WarehouseDbContext _context;

    public StockQuantReportService(WarehouseDbContext context)
    {
        _context = context;
    }

    public async Task InsertDataStockQuantsReport(Guid applicationId)
    {
        // ExecuteDeleteAsync runs its SQL immediately, outside the change tracker, before the new
        // rows are computed. The inserts follow later in SaveChangesAsync.
        await _context.StockQuantReports.Where(r => r.ApplicationId == applicationId).ExecuteDeleteAsync();
        // For example, the quants (O1, L1, "Bin 1", 5), (O1, L1, "Bin 1", 3) and (O1, L2, "Bin 2",
        // 2) give the rows (O1, L1, 8) and (O1, L2, 2). A LocationId that appears with two
        // different names gives two rows.
        _context.StockQuantReports.AddRange(await _context.StockQuants
            .Where(q => q.ApplicationId == applicationId)
            .GroupBy(q => new { q.ObjectId, q.LocationId, q.LocationName })
            .Select(g => new StockQuantReport { Id = Guid.NewGuid(), ApplicationId = applicationId, ObjectId = g.Key.ObjectId, LocationId = g.Key.LocationId, LocationName = g.Key.LocationName, Quantity = g.Sum(q => q.Quantity) })
            .ToListAsync());
        await _context.SaveChangesAsync();
    }

    public async Task<ResponseList<StockQuantReportByObjectResponseModel>> GetAllStockQuantsReportByObject(Guid applicationId)
    {
        return new ResponseList<StockQuantReportByObjectResponseModel>
        {
            Data = await _context.StockQuantReports
                .Where(r => r.ApplicationId == applicationId)
                .GroupBy(r => r.ObjectId)
                .Select(g => new StockQuantReportByObjectResponseModel { ObjectId = g.Key, Quantity = g.Sum(r => r.Quantity) })
                .ToListAsync()
        };
    }

    public async Task<ResponseList<StockQuantReportByLocationResponseModel>> GetAllStockQuantsReportByLocation(Guid applicationId)
    {
        return new ResponseList<StockQuantReportByLocationResponseModel>
        {
            Data = await _context.StockQuantReports
                .Where(r => r.ApplicationId == applicationId)
                .GroupBy(r => new { r.LocationId, r.LocationName })
                .Select(g => new StockQuantReportByLocationResponseModel { LocationId = g.Key.LocationId, LocationName = g.Key.LocationName, Quantity = g.Sum(r => r.Quantity) })
                .ToListAsync()
        };
    }
}

/*
 * Holds one summed quantity per object and location, rebuilt by
 * StockQuantReportService.InsertDataStockQuantsReport.
 */
using System;

namespace GALREVAN.SWarehouse.Entities;

public class StockQuantReport
{
    public Guid Id { get; set; }
    public Guid ApplicationId { get; set; }
    public Guid ObjectId { get; set; }
    public Guid? LocationId { get; set; }
    public string LocationName { get; set; }
    public decimal Quantity { get; set; }
}

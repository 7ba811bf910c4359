/*
 * Carries a stock location back to the caller with every StockLocation field except ApplicationId,
 * CreatedBy and UpdatedBy.
 */
using System;

namespace GALREVAN.SWarehouse.Models.Stock.StockLocation;

public class StockLocationResponseModel
{
    public Guid Id { get; set; }
    public string Code { get; set; }
    public string Name { get; set; }
    public string Type { get; set; }
    public Guid? ParentId { get; set; }
    public string ParentName { get; set; }
    public string UsageObj { get; set; }
    public bool IsActive { get; set; }
    public Guid? OwnerId { get; set; }
    public int PosX { get; set; }
    public int PosY { get; set; }
    public int PosZ { get; set; }
}

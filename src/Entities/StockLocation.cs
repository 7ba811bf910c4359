/*
 * Stores one storage location of an application, with an optional parent and owner and with
 * integer X, Y and Z positions. ParentName is kept on the row itself, and
 * StockLocationService.SaveAsync sets CreatedBy.
 */
using System;

namespace GALREVAN.SWarehouse.Entities;

public class StockLocation
{
    public Guid Id { get; set; }
    public Guid ApplicationId { get; set; }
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
    public Guid? CreatedBy { get; set; }
    public Guid? UpdatedBy { get; set; }
}

/*
 * Holds a quantity of one object for an application, optionally tied to a package, a company and a
 * location. The package and location names are stored next to their ids.
 */
using System;

namespace GALREVAN.SWarehouse.Entities;

public class StockQuant
{
    public Guid Id { get; set; }
    public Guid ApplicationId { get; set; }
    public Guid ObjectId { get; set; }
    public decimal Quantity { get; set; }
    public Guid? PackageId { get; set; }
    public string PackageName { get; set; }
    public Guid? CompanyId { get; set; }
    public Guid? LocationId { get; set; }
    public string LocationName { get; set; }
    public Guid? CreatedBy { get; set; }
    public Guid? UpdatedBy { get; set; }
}

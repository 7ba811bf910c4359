/*
 * Describes a package of an application that stock quants point to through their PackageId.
 */
using System;

namespace GALREVAN.SWarehouse.Entities;

public class StockQuantPackage
{
    public Guid Id { get; set; }
    public Guid ApplicationId { get; set; }
    public string Name { get; set; }
    public Guid? CompanyId { get; set; }
    public Guid? LocationId { get; set; }
    public string LocationName { get; set; }
}

/*
 * Returns a package. StockQuants is filled only when StockQuantPackageService.FindAsync is asked
 * to include the quants, and it stays null otherwise.
 */
using GALREVAN.SWarehouse.Models.Stock.StockQuant;
using System;
using System.Collections.Generic;

namespace GALREVAN.SWarehouse.Models.Stock.StockQuantPackage;

public class StockQuantPackageResponseModel
{
    public Guid Id { get; set; }
    public string Name { get; set; }
    public Guid? CompanyId { get; set; }
    public Guid? LocationId { get; set; }
    public string LocationName { get; set; }
    public List<StockQuantResponseModel> StockQuants { get; set; }
}

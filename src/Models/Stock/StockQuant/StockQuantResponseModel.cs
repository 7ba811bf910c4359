/*
 * Carries a stock quant back to the caller with the same fields as the request model, so
 * ApplicationId and the audit ids are left out.
 */
using System;

namespace GALREVAN.SWarehouse.Models.Stock.StockQuant;

public class StockQuantResponseModel
{
    public Guid Id { get; set; }
    public Guid ObjectId { get; set; }
    public decimal Quantity { get; set; }
    public Guid? PackageId { get; set; }
    public string PackageName { get; set; }
    public Guid? CompanyId { get; set; }
    public Guid? LocationId { get; set; }
    public string LocationName { get; set; }
}

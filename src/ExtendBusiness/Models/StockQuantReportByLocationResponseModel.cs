/*
 * Carries one report total, summed per location id and location name.
 */
using System;

namespace GALREVAN.SWarehouse.ExtendBusiness.Models;

public class StockQuantReportByLocationResponseModel
{
    public Guid? LocationId { get; set; }
    public string LocationName { get; set; }
    public decimal Quantity { get; set; }
}

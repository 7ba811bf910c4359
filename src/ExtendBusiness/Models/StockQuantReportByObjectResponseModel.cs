/*
 * Carries the total quantity of one object across all locations.
 */
using System;

namespace GALREVAN.SWarehouse.ExtendBusiness.Models;

public class StockQuantReportByObjectResponseModel
{
    public Guid ObjectId { get; set; }
    public decimal Quantity { get; set; }
}

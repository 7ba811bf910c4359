/*
 * Filters stock quant listings; a null PackageId lists every quant of the application.
 */
using System;

namespace GALREVAN.SWarehouse.Models.Stock.StockQuant;

public class StockQuantQueryModel
{
    public Guid? PackageId { get; set; }
}

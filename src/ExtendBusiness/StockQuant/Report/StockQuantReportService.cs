using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.SWarehouse.ExtendBusiness.Models;
using System;
using System.Threading.Tasks;

namespace GALREVAN.SWarehouse.ExtendBusiness.StockQuant.Report;

public interface IStockQuantReportService
{
    Task InsertDataStockQuantsReport(Guid applicationId);
    Task<ResponseList<StockQuantReportByObjectResponseModel>> GetAllStockQuantsReportByObject(Guid applicationId);
    Task<ResponseList<StockQuantReportByLocationResponseModel>> GetAllStockQuantsReportByLocation(Guid applicationId);
}

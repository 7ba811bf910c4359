/*
 * Exposes stock quant report endpoints that pass straight through to the report service. Each
 * action takes the application id passed to ExecuteFunction or, when that is null, the user's
 * application id, and hands it to one service call.
 */
using Microsoft.AspNetCore.Mvc;
using GALREVAN.Framework.ApiUtils.Controllers;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.SWarehouse.ExtendBusiness.StockQuant.Report;
using GALREVAN.SWarehouse.Models.Stock.StockQuant;
using System;
using System.Threading.Tasks;
using GALREVAN.SWarehouse.ExtendBusiness.Models;

namespace GALREVAN.SWarehouse.StockExtendApis.Controllers
{
    [ApiVersion("1.0")]
    [Route("v{api-version:apiVersion}/stock-quants")]
    [Route("api/v{api-version:apiVersion}/stock-quants")]
    [ApiController]
    public class StockQuantExtendController : ApiControllerBase
    {
        /// <summary>
        /// The only dependency; every action delegates to it.
        /// </summary>
        private readonly IStockQuantReportService _stockQuantReportService;

        public StockQuantExtendController(IStockQuantReportService stockQuantReportService, Framework.ApiUtils.Utils.IHttpRequestHelper httpRequestHelper, Microsoft.Extensions.Logging.ILogger<ApiControllerBase> logger) : base(httpRequestHelper, logger)
        {
            _stockQuantReportService = stockQuantReportService;
        }

        [HttpPut("report/insert")]
        [ProducesResponseType(typeof(bool), 200)]
        public async Task<IActionResult> InsertDataStockQuantsReport()
        {
            // The endpoint returns true once the insert call has completed. An exception from the
            // service is not caught here and propagates to ExecuteFunction.
            return await ExecuteFunction(async (user, applicationId) =>
            {
                await _stockQuantReportService.InsertDataStockQuantsReport(applicationId ?? user.ApplicationId);

                return true;
            });
        }

        [HttpGet("report/by-object")]
        [ProducesResponseType(typeof(ResponseObject<ResponseList<StockQuantReportByObjectResponseModel>>), 200)]
        public async Task<IActionResult> GetAllStockQuantsReportByObject()
        {
            return await ExecuteFunction(async (user, applicationId) =>
            {
                // Whatever the service returns for the application is returned as is, with no
                // filtering or mapping in the controller.
                return await _stockQuantReportService.GetAllStockQuantsReportByObject(applicationId ?? user.ApplicationId);
            });
        }

        [HttpGet("report/by-location")]
        [ProducesResponseType(typeof(ResponseObject<ResponseList<StockQuantReportByLocationResponseModel>>), 200)]
        public async Task<IActionResult> GetAllStockQuantsReportByLocation()
        {
            return await ExecuteFunction(async (user, applicationId) =>
            {
                // Mirrors the by-object action, differing only in the service method and the
                // response model.
                return await _stockQuantReportService.GetAllStockQuantsReportByLocation(applicationId ?? user.ApplicationId);
            });
        }
    }
}

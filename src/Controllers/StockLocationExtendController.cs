/*
 * Exposes an API controller under three versioned stock location base paths; it receives a stock
 * location service and a logging service by dependency injection, keeps them in read-only fields,
 * and passes the request helper and logger to ApiControllerBase.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GALREVAN.Framework.ApiUtils.Controllers;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.Framework.ApiUtils.Utils;
using GALREVAN.Framework.Logging;
using GALREVAN.SWarehouse.Business.Stock.StockLocation;
using GALREVAN.SWarehouse.Models.Stock.StockLocation;
using GALREVAN.SWarehouse.StockExtendApis.Models;

namespace GALREVAN.SWarehouse.StockExtendApis.Controllers
{
    /// <summary>
    /// Each route's api-version segment is filled from the ApiVersion attribute, so one controller
    /// answers on the singular, plural and api-prefixed plural paths.
    /// </summary>
    [ApiVersion("1.0")]
    [Route("v{api-version:apiVersion}/stock-location")]
    [Route("v{api-version:apiVersion}/stock-locations")]
    [Route("api/v{api-version:apiVersion}/stock-locations")]
    [ApiController]
    public class StockLocationExtendController : ApiControllerBase
    {
        private readonly IStockLocationService _stockLocationService;
        private readonly ILoggingService _loggingService;
        public StockLocationExtendController(
            IStockLocationService stockLocationService,
            ILoggingService loggingService,
            IHttpRequestHelper httpRequestHelper,
            ILogger<ApiControllerBase> logger) : base(httpRequestHelper, logger)
        {
            _stockLocationService = stockLocationService;
            _loggingService = loggingService;
        }
    }
}

/*
 * Generates a grid of child stock locations under an existing parent location and saves them in
 * one call. GenerateChildren first works out how many locations the request asks for and rejects
 * totals of 70 or more, then loads the parent, then runs one, two or three nested loops depending
 * on which of NumberOfY and NumberOfZ are zero. Each new location starts from
 * CreateDefaultStockLocation, which copies shared fields from the parent. The loop then fills in
 * its position, code, name and id, and the whole list goes to the stock location service.
 */
using Microsoft.AspNetCore.Mvc;
using GALREVAN.Framework.ApiUtils.Controllers;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.Framework.Business;
using GALREVAN.Framework.Logging;
using GALREVAN.SWarehouse.Business.Stock.StockLocation;
using GALREVAN.SWarehouse.Entities;
using GALREVAN.SWarehouse.Models.Stock.StockLocation;
using GALREVAN.SWarehouse.StockExtendApis.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GALREVAN.SWarehouse.StockExtendApis.Controllers
{
    [ApiVersion("1.0")]
    [Route("v{api-version:apiVersion}/stock-location")]
    [Route("v{api-version:apiVersion}/stock-locations")]
    [Route("api/v{api-version:apiVersion}/stock-locations")]
    [ApiController]
    public class StockLocationGeneratorController : ApiControllerBase
    {
        /// <summary>
        /// Used to look up the parent and to persist the generated children.
        /// </summary>
        private readonly IStockLocationService _stockLocationService;
        private readonly ILoggingService _loggingService;

        public StockLocationGeneratorController(IStockLocationService stockLocationService, ILoggingService loggingService, Framework.ApiUtils.Utils.IHttpRequestHelper httpRequestHelper, Microsoft.Extensions.Logging.ILogger<ApiControllerBase> logger) : base(httpRequestHelper, logger)
        {
            _stockLocationService = stockLocationService;
            _loggingService = loggingService;
        }

        [HttpPost("generate-children")]
        [ProducesResponseType(typeof(ResponseList<StockLocationResponseModel>), 200)]
        public async Task<IActionResult> GenerateChildren([FromBody] StockLocationGeneratorRequestModel model)
        {
            return await ExecuteFunction(async (user, applicationId) =>
            {
                var appId = applicationId ?? user.ApplicationId;
                // The count follows the same shape as the loops below. A NumberOfY of zero means a
                // single axis, so any NumberOfZ is ignored, and a NumberOfZ of zero means two
                // axes. Casting to long inside checked makes an oversized product throw
                // OverflowException instead of wrapping. For example X=4, Y=3, Z=5 gives 60 and is
                // allowed, while X=5, Y=3, Z=5 gives 75 and is rejected.
                var numberLocation = checked(model.NumberOfY == 0
                    ? (long)model.NumberOfX
                    : model.NumberOfZ == 0
                        ? (long)model.NumberOfX * model.NumberOfY
                        : (long)model.NumberOfX * model.NumberOfY * model.NumberOfZ);
                // The limit is checked before the parent lookup, so an oversized request fails
                // without touching storage; the largest accepted total is 69.
                if (numberLocation >= 70)
                {
                    throw new ArgumentException("TooMuchGeneratorRequest. Number of created stock should be less than 70.");
                }

                var parent = await _stockLocationService.FindAsync(appId, model.ParentId);
                if (parent == null)
                {
                    throw new ArgumentException("ParentIsNotValid");
                }
                var stockLocations = new List<StockLocation>();

                // A NumberOfX of zero leaves the list empty, and that empty list is still passed
                // to SaveAsync.
                for (var x = 0; x < model.NumberOfX; x++)
                {
                    if (model.NumberOfY == 0)
                    {
                        var stockX = this.CreateDefaultStockLocation(parent, model.Type);
                        stockX.Code = $"{parent.Code}-{x + 1}";
                        stockX.Name = $"{parent.Name}-{x + 1}";
                        stockX.PosX = x + 1;
                        // Code, Name and the Pos fields are one-based, while the id key uses the
                        // zero-based loop indices and writes 0 for each unused axis. Here x=2
                        // gives code Parent-3 and a key ending in -2-0-0.
                        stockX.Id = Framework.Common.GuidUtils.GenerateGuidFromString($"{appId}-{parent.Id}-{model.Type}-{x}-0-0");
                        stockLocations.Add(stockX);
                    }
                    else
                    {
                        for (var y = 0; y < model.NumberOfY; y++)
                        {
                            if (model.NumberOfZ == 0)
                            {
                                var stockY = this.CreateDefaultStockLocation(parent, model.Type);
                                stockY.PosX = x + 1;
                                stockY.PosY = y + 1;
                                stockY.Code = $"{parent.Code}-{x + 1}-{y + 1}";
                                stockY.Name = $"{parent.Name}-{x + 1}-{y + 1}";
                                stockY.Id = Framework.Common.GuidUtils.GenerateGuidFromString($"{appId}-{parent.Id}-{model.Type}-{x}-{y}-0");

                                stockLocations.Add(stockY);
                            }
                            else
                            {
                                for (var z = 0; z < model.NumberOfZ; z++)
                                {
                                    var stockZ = this.CreateDefaultStockLocation(parent, model.Type);
                                    stockZ.PosX = x + 1;
                                    stockZ.PosY = y + 1;
                                    stockZ.PosZ = z + 1;
                                    stockZ.Code = $"{parent.Code}-{x + 1}-{y + 1}-{z + 1}";
                                    stockZ.Name = $"{parent.Name}-{x + 1}-{y + 1}-{z + 1}";
                                    // With x=0, y=1, z=2 this yields code Parent-1-2-3 and a key
                                    // ending in -0-1-2.
                                    stockZ.Id = Framework.Common.GuidUtils.GenerateGuidFromString($"{appId}-{parent.Id}-{model.Type}-{x}-{y}-{z}");
                                    stockLocations.Add(stockZ);
                                }
                            }
                        }
                    }
                }

                // All locations built above are saved in one call under the resolved application
                // id and the calling user's id.
                return await _stockLocationService.SaveAsync(appId, stockLocations, user.UserId);
            });
        }

        /// <summary>
        /// Returns a new location that carries the request's type and takes parent id, parent name,
        /// usage object, active flag and owner from the parent. Callers must set code, name,
        /// position and id themselves.
        /// </summary>
        private StockLocation CreateDefaultStockLocation(StockLocation parent, string type)
        {
            return new StockLocation
            {
                Type = type,
                ParentId = parent.Id,
                ParentName = parent.Name,
                UsageObj = parent.UsageObj,
                IsActive = parent.IsActive,
                OwnerId = parent.OwnerId
            };
        }
    }
}

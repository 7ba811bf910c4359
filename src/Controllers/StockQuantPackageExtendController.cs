/*
 * Manages a stock quant package and the stock quants inside it. Reads either load the package or
 * list the quants filtered by package id and map the entities to response models. The add and
 * update actions load the package first and stamp each incoming quant with the package's id, name,
 * company and location through SetStockQuantFromPackage. They then convert the models to entities,
 * save them, and convert the saved entities back to models. Removal deletes quants by their ids.
 */
using Microsoft.AspNetCore.Mvc;
using GALREVAN.Framework.ApiUtils.Controllers;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.Framework.Business;
using GALREVAN.SWarehouse.Business.ModelFactories;
using GALREVAN.SWarehouse.Business.Stock.StockQuant;
using GALREVAN.SWarehouse.Business.Stock.StockQuantPackage;
using GALREVAN.SWarehouse.Models.Stock.StockQuant;
using GALREVAN.SWarehouse.Models.Stock.StockQuantPackage;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GALREVAN.SWarehouse.StockExtendApis.Controllers
{
    [ApiVersion("1.0")]
    [Route("v{api-version:apiVersion}/stock-quant-package")]
    [Route("v{api-version:apiVersion}/stock-quant-packages")]
    [Route("api/v{api-version:apiVersion}/stock-quant-packages")]
    [ApiController]
    public class StockQuantPackageExtendController : ApiControllerBase
    {
        /// <summary>
        /// Loads packages; the add and update actions use it only to fetch the target package.
        /// </summary>
        private readonly IStockQuantPackageService _stockQuantPackageService;
        /// <summary>
        /// Converts between stock quant request or response models and entities, in both
        /// directions.
        /// </summary>
        private readonly IStockQuantModelFactory _stockQuantModelFactory;
        private readonly IStockQuantService _stockQuantService;

        public StockQuantPackageExtendController(IStockQuantPackageService stockQuantPackageService, IStockQuantModelFactory stockQuantModelFactory, IStockQuantService stockQuantService, Framework.ApiUtils.Utils.IHttpRequestHelper httpRequestHelper, Microsoft.Extensions.Logging.ILogger<ApiControllerBase> logger) : base(httpRequestHelper, logger)
        {
            _stockQuantPackageService = stockQuantPackageService;
            _stockQuantModelFactory = stockQuantModelFactory;
            _stockQuantService = stockQuantService;
        }

        [HttpGet("{id}/details")]
        [ProducesResponseType(typeof(ResponseObject<StockQuantPackageResponseModel>), 200)]
        public async Task<IActionResult> Get(Guid id)
        {
            return await ExecuteFunction(async (actor, applicationId) =>
            {
                var appId = applicationId ?? actor.ApplicationId;
                // The third argument true is passed as is; the plain lookups in the add and update
                // actions leave it out.
                return await _stockQuantPackageService.FindAsync(appId, id, true);
            });
        }

        [HttpGet("{id}/items")]
        [HttpGet("{id}/stock-quants")]
        [ProducesResponseType(typeof(ResponseObject<StockQuantResponseModel>), 200)]
        public async Task<IActionResult> GetStockQuantPackagesInPackage(Guid id)
        {
            return await ExecuteFunction(async (actor, applicationId) =>
            {
                var appId = applicationId ?? actor.ApplicationId;
                // Only PackageId is set, so the listing is narrowed by package id alone.
                var filter = new StockQuantQueryModel
                {
                    PackageId = id
                };
                var entities = await _stockQuantService.ListAllAsync(appId, filter);
                return await _stockQuantModelFactory.ConvertEntityToModel(entities);
            });
        }

        [HttpPost("{id}/items/many")]
        [HttpPost("{id}/stock-quants/many")]
        [ProducesResponseType(typeof(ResponseList<StockQuantResponseModel>), 200)]
        public async Task<IActionResult> AddStockQuantInPackage(Guid id, [FromBody] List<StockQuantRequestModel> models)
        {
            return await ExecuteFunction(async (actor, applicationId) =>
            {
                var appId = applicationId ?? actor.ApplicationId;
                // The package is loaded before any model is changed, so a missing package throws
                // ArgumentException and nothing is stamped or saved.
                var stockQuantPackage = await _stockQuantPackageService.FindAsync(appId, id);
                if (stockQuantPackage == null)
                {
                    throw new ArgumentException("StockQuantPackageNotFound");
                }

                // Package fields overwrite whatever the client sent for package, company and
                // location, so each quant is tied to the route's package and its location.
                foreach (var m in models)
                {
                    SetStockQuantFromPackage(m, stockQuantPackage);
                }
                var entities = await _stockQuantModelFactory.ConvertModelToEntity(models);
                // Add uses the SaveAsync overload without the package id; update below passes the
                // id as a second argument.
                var result = await _stockQuantService.SaveAsync(appId, entities, actor.UserId);
                return await _stockQuantModelFactory.ConvertEntityToModel(result);
            });
        }

        [HttpPut("{id}/items/many")]
        [HttpPut("{id}/stock-quants/many")]
        [ProducesResponseType(typeof(ResponseList<StockQuantResponseModel>), 200)]
        public async Task<IActionResult> UpdateStockQuantInPackage(Guid id, [FromBody] List<StockQuantRequestModel> models)
        {
            return await ExecuteFunction(async (actor, applicationId) =>
            {
                var appId = applicationId ?? actor.ApplicationId;
                var stockQuantPackage = await _stockQuantPackageService.FindAsync(appId, id);
                if (stockQuantPackage == null)
                {
                    throw new ArgumentException("StockQuantPackageNotFound");
                }

                foreach (var m in models)
                {
                    SetStockQuantFromPackage(m, stockQuantPackage);
                }
                var entities = await _stockQuantModelFactory.ConvertModelToEntity(models);
                // Unlike add, this overload also receives the route's package id.
                var result = await _stockQuantService.SaveAsync(appId, id, entities, actor.UserId);
                return await _stockQuantModelFactory.ConvertEntityToModel(result);
            });
        }

        [HttpDelete("{id}/items/many")]
        [HttpDelete("{id}/stock-quants/many")]
        [ProducesResponseType(typeof(ResponseObject<StockQuantResponseModel>), 200)]
        public async Task<IActionResult> RemoveStockQuantInPackage(Guid id, [FromBody] List<Guid> quantIds)
        {
            return await ExecuteFunction(async (actor, applicationId) =>
            {
                var appId = applicationId ?? actor.ApplicationId;
                // Quants are deleted by the listed ids within the application. The package is not
                // loaded here, and the result is mapped back the same way as in the other actions.
                var result = await _stockQuantService.DeleteManyAsync(appId, quantIds);
                return await _stockQuantModelFactory.ConvertEntityToModel(result);
            });
        }

        /// <summary>
        /// Changes the given model in place, copying the package's id, name, company id, location
        /// id and location name onto it, and returns the same instance.
        /// </summary>
        private StockQuantRequestModel SetStockQuantFromPackage(StockQuantRequestModel m, StockQuantPackageResponseModel stockQuantPackage)
        {
            m.PackageId = stockQuantPackage.Id;
            m.PackageName = stockQuantPackage.Name;
            m.CompanyId = stockQuantPackage.CompanyId;
            m.LocationId = stockQuantPackage.LocationId;
            m.LocationName = stockQuantPackage.LocationName;
            return m;
        }


    }
}

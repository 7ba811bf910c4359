// Stand-in for the maker's framework base controller (GALREVAN.Framework.ApiUtils).
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.Framework.ApiUtils.Utils;
using GALREVAN.Framework.Business;
using System;
using System.Threading.Tasks;

namespace GALREVAN.Framework.ApiUtils.Controllers;

public abstract class ApiControllerBase : ControllerBase
{
    private readonly IHttpRequestHelper _httpRequestHelper;
    private readonly ILogger<ApiControllerBase> _logger;

    protected ApiControllerBase(IHttpRequestHelper httpRequestHelper, ILogger<ApiControllerBase> logger)
    {
        _httpRequestHelper = httpRequestHelper;
        _logger = logger;
    }

    protected async Task<IActionResult> ExecuteFunction<T>(Func<UserModel, Guid?, Task<T>> function)
    {
        try
        {
            var data = await function(_httpRequestHelper.GetUser(), _httpRequestHelper.GetApplicationId());
            return Ok(new ResponseObject<T> { Data = data });
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, ex.Message);
            return BadRequest(new ResponseObject<T> { Message = ex.Message });
        }
    }
}

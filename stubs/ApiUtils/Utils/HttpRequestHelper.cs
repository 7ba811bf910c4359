// Stand-in for the maker's sign-in: the caller is read from request headers.
using Microsoft.AspNetCore.Http;
using GALREVAN.Framework.Business;
using System;

namespace GALREVAN.Framework.ApiUtils.Utils;

public interface IHttpRequestHelper
{
    UserModel GetUser();
    Guid? GetApplicationId();
}

public class HttpRequestHelper : IHttpRequestHelper
{
    private readonly IHttpContextAccessor _httpContextAccessor;

    public HttpRequestHelper(IHttpContextAccessor httpContextAccessor)
    {
        _httpContextAccessor = httpContextAccessor;
    }

    public UserModel GetUser()
    {
        return new UserModel
        {
            UserId = ReadGuid("X-User-Id") ?? Guid.Empty,
            ApplicationId = ReadGuid("X-User-Application-Id") ?? Guid.Empty
        };
    }

    public Guid? GetApplicationId()
    {
        return ReadGuid("X-Application-Id");
    }

    private Guid? ReadGuid(string header)
    {
        return Guid.TryParse(_httpContextAccessor.HttpContext.Request.Headers[header], out var value) ? value : null;
    }
}

/*
 * Exercises the generate-children endpoint against the database through the shared fixture. xUnit
 * builds this class again for each test, so every test gets fresh application and parent ids. The
 * constructor seeds one parent location with code "A" and name "Zone A", which keeps codes and
 * counts apart from other tests. The tests pin down the code format, stable ids on repeat calls, a
 * size limit, and the rule that the parent must belong to the calling application.
 */
using Microsoft.EntityFrameworkCore;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.SWarehouse.Entities;
using GALREVAN.SWarehouse.Models.Stock.StockLocation;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Xunit;

namespace GALREVAN.SWarehouse.StockExtendApis.Tests;

[Collection("Warehouse")]
public class StockLocationGeneratorTests
{
    private readonly WarehouseFixture _fixture;
    private readonly Guid _applicationId = Guid.NewGuid();
    private readonly Guid _parentId = Guid.NewGuid();

    public StockLocationGeneratorTests(WarehouseFixture fixture)
    {
        _fixture = fixture;
        using var context = _fixture.CreateContext();
        context.StockLocations.Add(new StockLocation { Id = _parentId, ApplicationId = _applicationId, Code = "A", Name = "Zone A", UsageObj = "internal", IsActive = true, OwnerId = Guid.NewGuid() });
        context.SaveChanges();
    }

    private Task<HttpResponseMessage> GenerateAsync(Guid applicationId, int x, int y, int z)
    {
        var body = new { type = "BIN", parentId = _parentId, numberOfX = x, numberOfY = y, numberOfZ = z };
        // The parent is always _parentId from the seeded application, whatever applicationId is
        // passed in.
        return _fixture.CreateClient(applicationId).PostAsJsonAsync("/v1/stock-locations/generate-children", body);
    }

    private async Task<int> CountChildrenAsync()
    {
        using var context = _fixture.CreateContext();
        // Counts only the children of the seeded parent within this instance's application, so
        // rows written by other tests do not change the count.
        return await context.StockLocations.CountAsync(l => l.ApplicationId == _applicationId && l.ParentId == _parentId);
    }

    [Fact]
    public async Task GenerateChildrenSavesGridOnceWithStableIds()
    {
        // Two identical requests are sent for 2 by 3 by 0. The second request must return the same
        // ids in the same order and leave the count at 6, so repeating a request updates the
        // children rather than adding new ones. Codes run with x outer and y inner, prefixed by
        // the parent's code.
        var first = await (await GenerateAsync(_applicationId, 2, 3, 0)).Content.ReadFromJsonAsync<ResponseObject<ResponseList<StockLocationResponseModel>>>();
        var second = await (await GenerateAsync(_applicationId, 2, 3, 0)).Content.ReadFromJsonAsync<ResponseObject<ResponseList<StockLocationResponseModel>>>();

        Assert.Equal(new[] { "A-1-1", "A-1-2", "A-1-3", "A-2-1", "A-2-2", "A-2-3" }, first.Data.Data.Select(l => l.Code));
        Assert.All(first.Data.Data, l => Assert.Equal("Zone A", l.ParentName));
        Assert.Equal(first.Data.Data.Select(l => l.Id), second.Data.Data.Select(l => l.Id));
        Assert.Equal(6, await CountChildrenAsync());
    }

    [Fact]
    public async Task GenerateChildrenRejectsSeventyOrMore()
    {
        // A request of 7 by 10 by 0 asks for 70 children. The test expects it to be refused, with
        // no row written.
        var response = await GenerateAsync(_applicationId, 7, 10, 0);

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Contains("TooMuchGeneratorRequest", await response.Content.ReadAsStringAsync());
        Assert.Equal(0, await CountChildrenAsync());
    }

    [Fact]
    public async Task GenerateChildrenRejectsParentOfAnotherApplication()
    {
        // A fresh application id cannot see the seeded parent, so the request is expected to fail
        // with ParentIsNotValid.
        var response = await GenerateAsync(Guid.NewGuid(), 2, 0, 0);

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Contains("ParentIsNotValid", await response.Content.ReadAsStringAsync());
    }
}

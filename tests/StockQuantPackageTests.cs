/*
 * Integration tests for the stock quant package endpoints, run over HTTP against the shared test
 * host. xUnit builds a new instance for each test, so the constructor gives each test a new
 * application id and a seeded package named "P-1" on "Shelf 1". Helpers add quants straight into
 * the database and unwrap the API's response envelope. Tests then check how the endpoints act on
 * quants inside and outside that package.
 */
using Microsoft.EntityFrameworkCore;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.SWarehouse.Entities;
using GALREVAN.SWarehouse.Models.Stock.StockQuant;
using GALREVAN.SWarehouse.Models.Stock.StockQuantPackage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Xunit;

namespace GALREVAN.SWarehouse.StockExtendApis.Tests;

/// <summary>
/// Placing the class in the "Warehouse" collection shares one WarehouseFixture, and so one
/// database, with the report tests, and xUnit does not run tests of one collection in parallel.
/// </summary>
[Collection("Warehouse")]
public class StockQuantPackageTests
{
    private readonly WarehouseFixture _fixture;
    /// <summary>
    /// Both ids are new for each test, so rows left in the shared database by other tests do not
    /// match this test's application or package.
    /// </summary>
    private readonly Guid _applicationId = Guid.NewGuid();
    private readonly Guid _packageId = Guid.NewGuid();
    private readonly HttpClient _client;

    public StockQuantPackageTests(WarehouseFixture fixture)
    {
        _fixture = fixture;
        _client = fixture.CreateClient(_applicationId);
        using var context = _fixture.CreateContext();
        // The name "P-1" and location "Shelf 1" set here are the values the asserts later expect
        // to see on quants in this package.
        context.StockQuantPackages.Add(new StockQuantPackage { Id = _packageId, ApplicationId = _applicationId, Name = "P-1", CompanyId = Guid.NewGuid(), LocationId = Guid.NewGuid(), LocationName = "Shelf 1" });
        context.SaveChanges();
    }

    /// <summary>
    /// Inserts a quant directly, with a random ObjectId, and returns its id; a random packageId
    /// gives a quant outside the seeded package to use as a control.
    /// </summary>
    private Guid SeedQuant(Guid packageId, decimal quantity)
    {
        using var context = _fixture.CreateContext();
        var quant = new StockQuant { Id = Guid.NewGuid(), ApplicationId = _applicationId, ObjectId = Guid.NewGuid(), Quantity = quantity, PackageId = packageId };
        context.StockQuants.Add(quant);
        context.SaveChanges();
        return quant.Id;
    }

    private async Task<List<StockQuantResponseModel>> ReadQuantsAsync(HttpResponseMessage response)
    {
        // Reads the response body as ResponseObject and returns only its Data list.
        return (await response.Content.ReadFromJsonAsync<ResponseObject<List<StockQuantResponseModel>>>()).Data;
    }

    [Fact]
    public async Task AddItemsStampsPackageOnNewQuants()
    {
        // The request gives "made up" and an empty location name, yet the assert expects "Shelf
        // 1", so the endpoint must take the location from the package, not from the request.
        var items = new[] { new { objectId = Guid.NewGuid(), quantity = 10, locationName = "made up" }, new { objectId = Guid.NewGuid(), quantity = 5, locationName = "" } };

        var quants = await ReadQuantsAsync(await _client.PostAsJsonAsync($"/v1/stock-quant-packages/{_packageId}/items/many", items));

        Assert.Equal(2, quants.Count);
        // Non-empty ids show the endpoint assigns ids to the new quants.
        Assert.All(quants, q => Assert.NotEqual(Guid.Empty, q.Id));
        Assert.All(quants, q => Assert.Equal((_packageId, "P-1", "Shelf 1"), (q.PackageId.Value, q.PackageName, q.LocationName)));
    }

    [Fact]
    public async Task ItemsListsOnlyQuantsOfPackage()
    {
        var id = SeedQuant(_packageId, 3);
        // A quant under another package must not appear, so Single proves the list is filtered by
        // package.
        SeedQuant(Guid.NewGuid(), 4);

        var quants = await ReadQuantsAsync(await _client.GetAsync($"/v1/stock-quant-packages/{_packageId}/items"));

        Assert.Equal(id, Assert.Single(quants).Id);
    }

    [Fact]
    public async Task DetailsIncludesQuants()
    {
        SeedQuant(_packageId, 3);

        var package = await _client.GetFromJsonAsync<ResponseObject<StockQuantPackageResponseModel>>($"/v1/stock-quant-packages/{_packageId}/details");

        Assert.Equal("P-1", package.Data.Name);
        Assert.Single(package.Data.StockQuants);
    }

    [Fact]
    public async Task UpdateItemsChangesOnlyQuantsOfPackage()
    {
        var id = SeedQuant(_packageId, 3);
        var otherId = SeedQuant(Guid.NewGuid(), 4);

        var updated = await ReadQuantsAsync(await _client.PutAsJsonAsync($"/v1/stock-quant-packages/{_packageId}/items/many", new[] { new { id, quantity = 8 } }));
        // otherId exists but belongs to a different package, so updating it through this package
        // must fail.
        var rejected = await _client.PutAsJsonAsync($"/v1/stock-quant-packages/{_packageId}/items/many", new[] { new { id = otherId, quantity = 9 } });

        Assert.Equal(8, Assert.Single(updated).Quantity);
        Assert.Equal(HttpStatusCode.BadRequest, rejected.StatusCode);
        Assert.Contains("StockQuantNotFound", await rejected.Content.ReadAsStringAsync());
        using var context = _fixture.CreateContext();
        // Reading through a new context checks the failed request left the other quant at its
        // seeded quantity of 4.
        Assert.Equal(4, (await context.StockQuants.SingleAsync(q => q.Id == otherId)).Quantity);
    }

    [Fact]
    public async Task DeleteItemsRemovesQuants()
    {
        var id = SeedQuant(_packageId, 3);
        SeedQuant(_packageId, 4);

        // The DELETE sends its JSON array of ids in the body, so the request is built by hand with
        // JsonContent.
        var request = new HttpRequestMessage(HttpMethod.Delete, $"/v1/stock-quant-packages/{_packageId}/items/many") { Content = JsonContent.Create(new[] { id }) };
        var deleted = await ReadQuantsAsync(await _client.SendAsync(request));

        Assert.Equal(id, Assert.Single(deleted).Id);
        using var context = _fixture.CreateContext();
        // Of the two quants seeded into the package, only one id was sent, so exactly 1 must
        // remain.
        Assert.Equal(1, await context.StockQuants.CountAsync(q => q.PackageId == _packageId));
    }

    [Fact]
    public async Task UnknownPackageIsRejectedOrEmpty()
    {
        var unknown = $"/v1/stock-quant-packages/{Guid.NewGuid()}";
        var items = new[] { new { objectId = Guid.NewGuid(), quantity = 1 } };

        // Writes to an unknown package fail with an error code in the body, while the reads below
        // answer with an empty list or null Data.
        Assert.Contains("StockQuantPackageNotFound", await (await _client.PostAsJsonAsync($"{unknown}/items/many", items)).Content.ReadAsStringAsync());
        Assert.Contains("StockQuantPackageNotFound", await (await _client.PutAsJsonAsync($"{unknown}/items/many", items)).Content.ReadAsStringAsync());
        Assert.Empty(await ReadQuantsAsync(await _client.GetAsync($"{unknown}/items")));
        Assert.Null((await _client.GetFromJsonAsync<ResponseObject<StockQuantPackageResponseModel>>($"{unknown}/details")).Data);
    }
}

/*
 * Integration tests for the stock quant report endpoints. Each test instance seeds quants for a
 * new application id, plus one quant under another application that must never count. PUT
 * report/insert builds the report, and the by-object and by-location endpoints read it back as
 * sums. The last test shows the report is a stored snapshot that only the next insert refreshes.
 */
using Microsoft.EntityFrameworkCore;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.SWarehouse.Entities;
using GALREVAN.SWarehouse.ExtendBusiness.Models;
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Xunit;

namespace GALREVAN.SWarehouse.StockExtendApis.Tests;

[Collection("Warehouse")]
public class StockQuantReportTests
{
    private readonly WarehouseFixture _fixture;
    private readonly Guid _applicationId = Guid.NewGuid();
    private readonly Guid _object1 = Guid.NewGuid();
    private readonly Guid _object2 = Guid.NewGuid();
    private readonly Guid _location1 = Guid.NewGuid();
    private readonly HttpClient _client;

    public StockQuantReportTests(WarehouseFixture fixture)
    {
        _fixture = fixture;
        _client = fixture.CreateClient(_applicationId);
        using var context = _fixture.CreateContext();
        // Seed data: object1 has 10 at L1 and 5 at L2, object2 has 7 at L1, and the 100 belongs to
        // another application, so it must be left out of every sum.
        context.StockQuants.AddRange(
            new StockQuant { ApplicationId = _applicationId, ObjectId = _object1, Quantity = 10, LocationId = _location1, LocationName = "L1" },
            new StockQuant { ApplicationId = _applicationId, ObjectId = _object1, Quantity = 5, LocationId = Guid.NewGuid(), LocationName = "L2" },
            new StockQuant { ApplicationId = _applicationId, ObjectId = _object2, Quantity = 7, LocationId = _location1, LocationName = "L1" },
            new StockQuant { ApplicationId = Guid.NewGuid(), ObjectId = _object1, Quantity = 100, LocationId = _location1, LocationName = "L1" });
        context.SaveChanges();
    }

    private async Task<decimal> ObjectQuantityAsync(Guid objectId)
    {
        // The body nests two envelopes: ResponseObject.Data is a ResponseList whose own Data holds
        // the rows.
        var report = await _client.GetFromJsonAsync<ResponseObject<ResponseList<StockQuantReportByObjectResponseModel>>>("/v1/stock-quants/report/by-object");
        return report.Data.Data.Single(r => r.ObjectId == objectId).Quantity;
    }

    [Fact]
    public async Task InsertAnswersTrue()
    {
        var response = await _client.PutAsync("/v1/stock-quants/report/insert", null);

        Assert.True((await response.Content.ReadFromJsonAsync<ResponseObject<bool>>()).Data);
    }

    [Fact]
    public async Task ByObjectSumsReportOfApplication()
    {
        await _client.PutAsync("/v1/stock-quants/report/insert", null);

        // 10 at L1 plus 5 at L2 gives 15; the other application's 100 is not added.
        Assert.Equal(15, await ObjectQuantityAsync(_object1));
    }

    [Fact]
    public async Task ByLocationSumsReportOfApplication()
    {
        await _client.PutAsync("/v1/stock-quants/report/insert", null);

        var report = await _client.GetFromJsonAsync<ResponseObject<ResponseList<StockQuantReportByLocationResponseModel>>>("/v1/stock-quants/report/by-location");

        // The two locations are L1 and the random one named L2.
        Assert.Equal(2, report.Data.Data.Count);
        var location = report.Data.Data.Single(r => r.LocationId == _location1);
        // L1 holds object1's 10 plus object2's 7, giving 17.
        Assert.Equal(("L1", 17m), (location.LocationName, location.Quantity));
    }

    [Fact]
    public async Task ReportIsSnapshotReplacedByNextInsert()
    {
        await _client.PutAsync("/v1/stock-quants/report/insert", null);
        using var context = _fixture.CreateContext();
        // ExecuteUpdateAsync writes the new quantity straight to the database, with no report
        // insert after it.
        await context.StockQuants.Where(q => q.ApplicationId == _applicationId && q.ObjectId == _object2).ExecuteUpdateAsync(s => s.SetProperty(q => q.Quantity, 9));

        // The report still shows the old 7 until the next insert, so it is a stored snapshot, not
        // computed on each read.
        Assert.Equal(7, await ObjectQuantityAsync(_object2));
        await _client.PutAsync("/v1/stock-quants/report/insert", null);
        Assert.Equal(9, await ObjectQuantityAsync(_object2));
    }
}

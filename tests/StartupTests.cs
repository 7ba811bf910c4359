/*
 * Checks the host as a whole through the fixture shared by the "Warehouse" test collection. The
 * tests cover three things: the schema exists after start-up, the Swagger document lists the
 * versioned routes, and the Hangfire dashboard answers local callers only.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace GALREVAN.SWarehouse.StockExtendApis.Tests;

[Collection("Warehouse")]
public class StartupTests
{
    private readonly WarehouseFixture _fixture;

    public StartupTests(WarehouseFixture fixture)
    {
        _fixture = fixture;
    }

    [Fact]
    public void StartOnNewDatabaseCreatesTables()
    {
        using var context = _fixture.CreateContext();
        // HasTables is true only if EnsureCreated in RegisterWarehouseComponents built the schema
        // on start-up.
        Assert.True(context.GetService<IRelationalDatabaseCreator>().HasTables());
    }

    [Fact]
    public async Task SwaggerListsVersionedRoutesOfEveryAction()
    {
        var client = _fixture.Factory.CreateClient();
        var json = await client.GetStringAsync("/swagger/v1/swagger.json");
        Assert.Contains("/v{api-version}/stock-location/generate-children", json);
        Assert.Contains("/v{api-version}/stock-quants/report/by-location", json);
        Assert.Contains("/api/v{api-version}/stock-quant-packages/{id}/details", json);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/swagger/index.html")).StatusCode);
    }

    [Fact]
    public async Task HangfireDashboardOpensToLocalCallersOnly()
    {
        // The second request sets no RemoteIpAddress, so it does not count as local, and the test
        // expects 401 for it. The loopback request is expected to get 200.
        var local = await _fixture.Factory.Server.SendAsync(c => { c.Request.Path = "/hangfire"; c.Connection.RemoteIpAddress = IPAddress.Loopback; });
        var remote = await _fixture.Factory.Server.SendAsync(c => c.Request.Path = "/hangfire");
        Assert.Equal((200, 401), (local.Response.StatusCode, remote.Response.StatusCode));
        // The body check confirms that the 200 came from the dashboard page itself.
        Assert.Contains("Hangfire Dashboard", await new StreamReader(local.Response.Body).ReadToEndAsync());
    }
}

/*
 * Shared fixture that resets the PostgreSQL test database and starts the web app once for the
 * whole "Warehouse" collection. It also hands out HTTP clients and DbContexts that use the app's
 * own database settings.
 */
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using GALREVAN.SWarehouse.Entities;
using Npgsql;
using System;
using System.Net.Http;
using Xunit;

namespace GALREVAN.SWarehouse.StockExtendApis.Tests;

public class WarehouseFixture : IDisposable
{
    public WarehouseFixture()
    {
        using (var connection = new NpgsqlConnection("Host=localhost;Database=postgres;Username=postgres;Password=postgres"))
        {
            connection.Open();
            // FORCE drops the database even while other sessions are still connected to it.
            new NpgsqlCommand("DROP DATABASE IF EXISTS swarehouse_test WITH (FORCE)", connection).ExecuteNonQuery();
        }
        // The double underscore maps to the ConnectionStrings:Warehouse setting, and it is set
        // before the factory exists so the host reads it.
        Environment.SetEnvironmentVariable("ConnectionStrings__Warehouse", "Host=localhost;Database=swarehouse_test;Username=postgres;Password=postgres");
        Factory = new WebApplicationFactory<Program>();
    }

    public WebApplicationFactory<Program> Factory { get; }

    public HttpClient CreateClient(Guid applicationId)
    {
        var client = Factory.CreateClient();
        // Both application headers carry the same id, and the tests rely on them to limit data to
        // that application.
        client.DefaultRequestHeaders.Add("X-User-Id", Guid.NewGuid().ToString());
        client.DefaultRequestHeaders.Add("X-User-Application-Id", applicationId.ToString());
        client.DefaultRequestHeaders.Add("X-Application-Id", applicationId.ToString());
        return client;
    }

    public WarehouseDbContext CreateContext()
    {
        // Options come from the app's service provider, so the context uses the same database as
        // the app; the caller disposes it.
        return new WarehouseDbContext(Factory.Services.GetRequiredService<DbContextOptions<WarehouseDbContext>>());
    }

    public void Dispose()
    {
        Factory.Dispose();
    }
}

[CollectionDefinition("Warehouse")]
public class WarehouseCollection : ICollectionFixture<WarehouseFixture>
{
}

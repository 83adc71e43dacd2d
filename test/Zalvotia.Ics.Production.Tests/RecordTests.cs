/*
 * Runs the production record pages and APIs end to end. Each test seeds steel-bar or rebound
 * records, and sometimes their details, into a fresh database. It then requests a detail modal or
 * a JSON list and checks the returned text. Records point at the shared component by ComponentId,
 * so detail pages can show its number. xUnit builds a new class instance per test, so every test
 * gets its own host and database file.
 */
using System;
using System.Net;
using System.Text.Json;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Enums;
using Zalvotia.Ics.Production.Rebounds;
using Zalvotia.Ics.Production.SteelBars;

namespace Zalvotia.Ics.Production.Tests;

public class RecordTests : ProductionTestBase
{
    /// <summary>
    /// Tests that look for this number must seed the component next to the records that reference
    /// it.
    /// </summary>
    private readonly ProductionComponent _component = new() { Id = Guid.NewGuid(), No = "T-0815", StraddleType = "30m", BeamOrder = "B7" };

    [Fact]
    public async Task Program_starts_with_its_validated_profile()
    {
        // The database is empty, so an empty items array shows the host started and the list
        // endpoint answered from the database.
        Assert.Contains("\"items\":[]", await GetPageAsync("/api/production/steel-bar-records"));
    }

    [Fact]
    public async Task Steel_bar_detail_shows_the_record_and_each_detail_in_its_direction_table()
    {
        var record = new ProductionSteelBarRecord
        {
            Id = Guid.NewGuid(), ComponentId = _component.Id, DeviceNo = "SB-1", RecordTime = new DateTime(2026, 12, 1, 8, 30, 5),
            RecordType = ProductionSteelBarRecordType.CoverThickness, Diameter = 25, Thickness = 35.5, PointCount = 2, PassCount = 1, PassRate = 50
        };
        // The two details differ in direction and in every value, so the assertions can tell which
        // table each one is rendered in.
        await SeedAsync(_component, record,
            new ProductionSteelBarRecordDetail { Id = Guid.NewGuid(), RecordId = record.Id, Direction = ProductionSteelBarRecordDetailDirection.X, No = 1, Diameter = 25.1, Thickness = 34.2, IsPass = true },
            new ProductionSteelBarRecordDetail { Id = Guid.NewGuid(), RecordId = record.Id, Direction = ProductionSteelBarRecordDetailDirection.Y, No = 2, Diameter = 24.7, Thickness = 41.9, IsPass = false });

        var html = await GetPageAsync($"/Production/SteelBars/ProductionSteelBarRecord/DetailModal?id={record.Id}");

        Assert.Contains("T-0815", html);
        Assert.Contains("2026-12-01 08:30:05", html);
        Assert.Contains("35.5", html);
        // Splitting at the Y heading leaves the X table in tables[0] and the Y table in tables[1].
        // This assumes the heading appears once, after the X table. 34.2 (X) must then be before
        // it and 41.9 (Y) after it.
        var tables = html.Split("Y direction");
        Assert.Contains("34.2", tables[0]);
        Assert.DoesNotContain("41.9", tables[0]);
        Assert.Contains("41.9", tables[1]);
    }

    [Fact]
    public async Task Rebound_detail_shows_the_record_its_component_and_details()
    {
        var record = new ProductionReboundRecord { Id = Guid.NewGuid(), ComponentId = _component.Id, DeviceNo = "RB-9", RecordTime = DateTime.Today, AverageValue = 41.3, Strength = 52.8 };
        await SeedAsync(_component, record, new ProductionReboundRecordDetail { Id = Guid.NewGuid(), RecordId = record.Id, No = 3, Value = 44.6 });

        var html = await GetPageAsync($"/Production/Rebounds/ProductionReboundRecord/DetailModal?id={record.Id}");

        Assert.Contains("RB-9", html);
        Assert.Contains("52.8", html);
        Assert.Contains("44.6", html);
        // The record only holds ComponentId, so finding the component number shows that the page
        // loads the linked component.
        Assert.Contains("T-0815", html);
    }

    [Fact]
    public async Task Record_lists_filter_by_device_number_and_record_type()
    {
        await SeedAsync(
            new ProductionSteelBarRecord { Id = Guid.NewGuid(), DeviceNo = "SB-1", RecordType = ProductionSteelBarRecordType.Spacing },
            new ProductionSteelBarRecord { Id = Guid.NewGuid(), DeviceNo = "SB-1", RecordType = ProductionSteelBarRecordType.CoverThickness },
            new ProductionSteelBarRecord { Id = Guid.NewGuid(), DeviceNo = "SB-2", RecordType = ProductionSteelBarRecordType.Spacing },
            new ProductionReboundRecord { Id = Guid.NewGuid(), DeviceNo = "RB-1" },
            new ProductionReboundRecord { Id = Guid.NewGuid(), DeviceNo = "RB-2" });

        // SB-1 has two records of different types, so a totalCount of 1 shows the device and type
        // filters are applied together.
        using var steelBars = JsonDocument.Parse(await GetPageAsync("/api/production/steel-bar-records?deviceNo=SB-1&recordType=0"));
        // With two rebound records and skipCount=1, totalCount must still be 2 because it counts
        // before paging, while items holds 2 − 1 = 1.
        using var rebounds = JsonDocument.Parse(await GetPageAsync("/api/production/rebound-records?skipCount=1&maxResultCount=10"));

        Assert.Equal(1, steelBars.RootElement.GetProperty("totalCount").GetInt32());
        Assert.Equal("SB-1", steelBars.RootElement.GetProperty("items")[0].GetProperty("deviceNo").GetString());
        Assert.Equal(2, rebounds.RootElement.GetProperty("totalCount").GetInt32());
        Assert.Equal(1, rebounds.RootElement.GetProperty("items").GetArrayLength());
    }

    [Fact]
    public async Task Unknown_record_id_is_answered_not_found()
    {
        // The client is called directly here, because GetPageAsync would fail on the non-success
        // status.
        var response = await Client.GetAsync($"/Production/Rebounds/ProductionReboundRecord/DetailModal?id={Guid.NewGuid()}");

        Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
        // A missing id gets a JSON error body with a message, even on this page route.
        Assert.Contains("\"error\":{\"message\"", await response.Content.ReadAsStringAsync());
    }
}

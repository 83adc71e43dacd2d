/*
 * Covers the production steps after planning: pouring start and end, then spray curing start and
 * end. Each test sets _component to the state the step starts from and lets PostAsync seed it,
 * open the list and modal, and post one time field. The test then checks the stored flag, time,
 * user and next state. The spray curing end and detail modals must also refuse a component whose
 * curing never started.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Enums;

namespace Zalvotia.Ics.Production.Tests;

public class PouringTests : ProductionTestBase
{
    /// <summary>
    /// The time that every test posts, down to the second; comparing against it shows that seconds
    /// are kept.
    /// </summary>
    private static readonly DateTime Start = new(2026, 12, 1, 8, 30, 5);

    /// <summary>
    /// A fresh component per test; its state and step flags are set before seeding.
    /// </summary>
    private readonly ProductionComponent _component = new() { Id = Guid.NewGuid(), No = "T-0815" };

    /// <summary>
    /// Sets the state, seeds the component, opens the list and then the modal for _component with
    /// any extra query. It posts only field, set to Start's time, and returns the stored component
    /// after the 204.
    /// </summary>
    private async Task<ProductionComponent> PostAsync(string list, string modal, ProductionComponentCurrentState state, string field, string query = "")
    {
        _component.CurrentState = state;
        await SeedAsync(_component);
        await GetPageAsync(list);
        var url = $"{modal}?id={_component.Id}{query}";
        Assert.Contains("T-0815", await GetPageAsync(url));

        var response = await PostModalAsync(url, new() { [field] = "2026-12-01T08:30:05" });

        Assert.Equal(HttpStatusCode.NoContent, response.StatusCode);
        return await DbAsync(db => db.Components.SingleAsync());
    }

    [Fact]
    public async Task Start_pouring_stores_the_time_to_the_second_and_shows_it_afterwards()
    {
        var component = await PostAsync("/Production/Pourings/Select", "/Production/Pourings/Submit/StartSubmitModal",
            ProductionComponentCurrentState.计划_日计划, "ViewModel.PouringTime");

        Assert.Equal((true, Start, "admin", ProductionComponentCurrentState.生产_浇筑中),
            (component.IsPouring, component.PouringTime.Value, component.PouringUserName, component.CurrentState));
        // Reopening the start modal must show the stored time, seconds included, as the input
        // value.
        Assert.Contains("value=\"2026-12-01T08:30:05\"", await GetPageAsync($"/Production/Pourings/Submit/StartSubmitModal?id={component.Id}"));
    }

    [Fact]
    public async Task End_pouring_stores_the_end()
    {
        // Seeded as already pouring since Start, the step that comes before ending.
        _component.IsPouring = true;
        _component.PouringTime = Start;
        var component = await PostAsync("/Production/Pourings", "/Production/Pourings/Submit/EndSubmitModal",
            ProductionComponentCurrentState.生产_浇筑中, "ViewModel.PouringEndTime");

        Assert.Equal((true, Start, "admin", ProductionComponentCurrentState.生产_已浇筑),
            (component.IsPouringEnd, component.PouringEndTime.Value, component.PouringEndUserName, component.CurrentState));
    }

    [Fact]
    public async Task Start_spray_curing_stores_the_client_of_the_query()
    {
        // The client id comes only in the query, never in the form, and must be stored as
        // SteamCuringClientId.
        var client = Guid.NewGuid();
        var component = await PostAsync("/Production/SprayCurings/Select", "/Production/SprayCurings/Submit/StartSubmitModal",
            ProductionComponentCurrentState.生产_已浇筑, "ViewModel.SprayCuringTime", $"&clientId={client}");

        Assert.Equal((true, Start, "admin", client, ProductionComponentCurrentState.生产_喷淋养护中),
            (component.IsSprayCuring, component.SprayCuringTime.Value, component.SprayCuringUserName, component.SteamCuringClientId.Value, component.CurrentState));
    }

    [Fact]
    public async Task End_spray_curing_completes_the_component_and_detail_shows_it()
    {
        // Seeded as curing since Start, so only the end step remains.
        _component.IsSprayCuring = true;
        _component.SprayCuringTime = Start;
        var component = await PostAsync("/Production/SprayCurings", "/Production/SprayCurings/Submit/EndSubmitModal",
            ProductionComponentCurrentState.生产_喷淋养护中, "ViewModel.SprayCuringEndTime");

        // Ending spray curing must leave the component in 完成_已产出.
        Assert.Equal((true, Start, "admin", ProductionComponentCurrentState.完成_已产出),
            (component.IsSprayCuringEnd, component.SprayCuringEndTime.Value, component.SprayCuringEndUserName, component.CurrentState));
        Assert.Contains("value=\"2026-12-01T08:30:05\"", await GetPageAsync($"/Production/SprayCurings/Submit/DetailSubmitModal?id={component.Id}"));
    }

    [Theory]
    [InlineData("EndSubmitModal")]
    [InlineData("DetailSubmitModal")]
    public async Task Spray_curing_end_and_detail_are_refused_before_curing_started(string modal)
    {
        // Seeded without IsSprayCuring and with the default state, so curing never started.
        await SeedAsync(_component);

        var response = await Client.GetAsync($"/Production/SprayCurings/Submit/{modal}?id={_component.Id}");

        // Both modals must answer 403 and name the reason in the body.
        Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode);
        Assert.Contains("Spray curing has not started", await response.Content.ReadAsStringAsync());
    }
}

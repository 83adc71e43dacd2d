/*
 * Walks components through the plan stages. They go from 计划_待计划 to 计划_月计划 and 计划_周计划, then through
 * a line plan on a pedestal to 计划_日计划. Tests seed components with SeedComponentsAsync, post the
 * plan modals and read the rows back with ComponentsAsync in seeded order, so each expectation can
 * be written as an array. A stage can be set for one id, for a checked list of ids or for a whole
 * beam order. The tests also check which components each stage must leave alone.
 */
using System;
using System.Linq;
using System.Net;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Enums;

namespace Zalvotia.Ics.Production.Tests;

public class PlanTests : ProductionTestBase
{
    /// <summary>
    /// Project resolves to North Viaduct in the pages. Pedestal is the id that the line plan stores
    /// under the name Pedestal 2.
    /// </summary>
    private static readonly Guid Project = Guid.Parse("8d3e0001-0000-4000-8000-000000000001");
    private const string Pedestal = "6b1c0001-0000-4000-8000-000000000002";

    /// <summary>
    /// Creates one component per tuple, all with straddle type 30m, and returns their ids in tuple
    /// order. Numbers are T-0, T-1 and so on by position in this call, so they restart at T-0 on
    /// every call.
    /// </summary>
    private async Task<Guid[]> SeedComponentsAsync(params (ProductionComponentCurrentState State, string BeamOrder, Guid Project)[] components)
    {
        var entities = components.Select((c, i) => new ProductionComponent
        {
            Id = Guid.NewGuid(), No = $"T-{i}", StraddleType = "30m", BeamOrder = c.BeamOrder, ProjectId = c.Project, CurrentState = c.State
        }).ToArray();
        await SeedAsync(entities);
        return entities.Select(e => e.Id).ToArray();
    }

    /// <summary>
    /// Loads every component and sorts it by the index of its id in ids, so results line up with
    /// the seeded tuples. A row whose id is not listed would get index -1 and sort first.
    /// </summary>
    private Task<ProductionComponent[]> ComponentsAsync(params Guid[] ids) =>
        DbAsync(async db => (await db.Components.ToListAsync()).OrderBy(c => Array.IndexOf(ids, c.Id)).ToArray());

    [Theory]
    [InlineData("/Production/Plans/Monthly/Select")]
    [InlineData("/Production/Plans/Monthly")]
    [InlineData("/Production/Plans/Weekly/Select")]
    [InlineData("/Production/Plans/Weekly")]
    [InlineData("/Production/Plans/Daily/Select")]
    [InlineData("/Production/Plans/Daily")]
    [InlineData("/Production/LinePlans/DailyPlanList")]
    public async Task Plan_pages_open(string url)
    {
        // Every plan list, and each Select variant, must render the ListTable element.
        Assert.Contains("id=\"ListTable\"", await GetPageAsync(url));
    }

    [Fact]
    public async Task Monthly_plan_of_one_component()
    {
        // The only seeded component is T-0, which the submit modal must name.
        var id = (await SeedComponentsAsync((ProductionComponentCurrentState.计划_待计划, "B7", Project)))[0];
        var url = $"/Production/Plans/Monthly/Submit/SubmitModal?id={id}";
        Assert.Contains("T-0", await GetPageAsync(url));

        // PlanTime is a date only and is stored as midnight. The state must move from 计划_待计划 to
        // 计划_月计划.
        var response = await PostModalAsync(url, new() { ["Id"] = id.ToString(), ["ViewModel.PlanTime"] = "2026-06-01" });

        Assert.Equal(HttpStatusCode.NoContent, response.StatusCode);
        var component = (await ComponentsAsync(id))[0];
        Assert.Equal((ProductionComponentCurrentState.计划_月计划, new DateTime(2026, 6, 1)), (component.CurrentState, component.MonthlyPlanTime));
    }

    [Fact]
    public async Task Monthly_plan_of_checked_components_plans_them_all_or_none_when_an_id_is_bad()
    {
        var ids = await SeedComponentsAsync((ProductionComponentCurrentState.计划_待计划, "B7", Project),
            (ProductionComponentCurrentState.计划_待计划, "B7", Project), (ProductionComponentCurrentState.计划_待计划, "B7", Project));

        // The bad batch pairs a valid id with the unparseable x and sends no Ids field. It must
        // fail as a whole, so ids[2] stays 计划_待计划.
        var bad = await PostModalAsync($"/Production/Plans/Monthly/Submits/SubmitsModal?ids={ids[2]},x", new() { ["ViewModel.PlanTime"] = "2026-06-01" });
        // The good batch passes its ids both in the query and as the comma-separated Ids field.
        var good = await PostModalAsync($"/Production/Plans/Monthly/Submits/SubmitsModal?ids={ids[0]},{ids[1]}",
            new() { ["Ids"] = $"{ids[0]},{ids[1]}", ["ViewModel.PlanTime"] = "2026-06-01" });

        Assert.False(bad.IsSuccessStatusCode);
        Assert.Equal(HttpStatusCode.NoContent, good.StatusCode);
        Assert.Equal(new[] { ProductionComponentCurrentState.计划_月计划, ProductionComponentCurrentState.计划_月计划, ProductionComponentCurrentState.计划_待计划 },
            (await ComponentsAsync(ids)).Select(c => c.CurrentState));
    }

    [Fact]
    public async Task Beam_order_plan_takes_the_waiting_components_of_that_batch_only()
    {
        // A second project id, so the fifth component shares beam order B7 but belongs to another
        // project.
        var other = Guid.NewGuid();
        // Only the first two components match the project, straddle type 30m, beam order B7 and
        // state 计划_待计划. The third is already weekly, the fourth is in B8 and the fifth is in the
        // other project.
        var ids = await SeedComponentsAsync((ProductionComponentCurrentState.计划_待计划, "B7", Project), (ProductionComponentCurrentState.计划_待计划, "B7", Project),
            (ProductionComponentCurrentState.计划_周计划, "B7", Project), (ProductionComponentCurrentState.计划_待计划, "B8", Project),
            (ProductionComponentCurrentState.计划_待计划, "B7", other));
        // The query names the batch and carries the project name, which the form must echo back as
        // an input value.
        var url = $"/Production/Plans/Monthly/BeamOrderSubmit/SubmitModal?projectId={Project}&projectName=North%20Viaduct&straddleType=30m&beamOrder=B7";
        Assert.Contains("value=\"North Viaduct\"", await GetPageAsync(url));

        // The post repeats the batch as form fields and never lists component ids, so the page
        // must pick the matching components itself.
        await PostModalAsync(url, new()
        {
            ["ViewModel.ProjectId"] = Project.ToString(), ["ViewModel.ProjectName"] = "North Viaduct", ["ViewModel.StraddleType"] = "30m",
            ["ViewModel.BeamOrder"] = "B7", ["ViewModel.PlanTime"] = "2026-07-01"
        });

        var components = await ComponentsAsync(ids);
        // MonthlyPlanTime stays null on the three left out. This includes the weekly one, whose
        // state is not moved back either.
        Assert.Equal(new DateTime?[] { new(2026, 7, 1), new(2026, 7, 1), null, null, null }, components.Select(c => c.MonthlyPlanTime));
        Assert.Equal(new[] { ProductionComponentCurrentState.计划_月计划, ProductionComponentCurrentState.计划_月计划, ProductionComponentCurrentState.计划_周计划,
            ProductionComponentCurrentState.计划_待计划, ProductionComponentCurrentState.计划_待计划 }, components.Select(c => c.CurrentState));
    }

    [Fact]
    public async Task Weekly_plan_of_one_and_of_checked_components()
    {
        // All three start at 计划_月计划.
        var ids = await SeedComponentsAsync((ProductionComponentCurrentState.计划_月计划, "B7", Project),
            (ProductionComponentCurrentState.计划_月计划, "B7", Project), (ProductionComponentCurrentState.计划_月计划, "B7", Project));

        await PostModalAsync($"/Production/Plans/Weekly/Submit/SubmitModal?id={ids[0]}", new() { ["Id"] = ids[0].ToString(), ["ViewModel.PlanTime"] = "2026-06-08" });
        // One single post and one batch post use different dates, so each WeeklyPlanTime shows
        // which post reached it: 8 June for ids[0] and 15 June for the other two.
        await PostModalAsync($"/Production/Plans/Weekly/Submits/SubmitsModal?ids={ids[1]},{ids[2]}", new() { ["Ids"] = $"{ids[1]},{ids[2]}", ["ViewModel.PlanTime"] = "2026-06-15" });

        var components = await ComponentsAsync(ids);
        Assert.All(components, c => Assert.Equal(ProductionComponentCurrentState.计划_周计划, c.CurrentState));
        Assert.Equal(new DateTime?[] { new(2026, 6, 8), new(2026, 6, 15), new(2026, 6, 15) }, components.Select(c => c.WeeklyPlanTime));
    }

    [Fact]
    public async Task Select_modal_for_a_line_plan_lists_the_weekly_planned_components_but_the_skipped()
    {
        var ids = await SeedComponentsAsync((ProductionComponentCurrentState.计划_周计划, "B7", Project),
            (ProductionComponentCurrentState.计划_周计划, "B7", Project), (ProductionComponentCurrentState.计划_月计划, "B7", Project));

        // status=LinePlan must become the hidden Status value 1, and skipIds must be carried into
        // a hidden SkipIds field. The project name River Bridge must also appear in the modal.
        var modal = await GetPageAsync($"/Production/Components/SelectModal?status=LinePlan&skipIds={ids[0]}");
        Assert.Contains("name=\"Status\" type=\"hidden\" value=\"1\"", modal);
        Assert.Contains($"name=\"SkipIds\" type=\"hidden\" value=\"{ids[0]}\"", modal);
        Assert.Contains("River Bridge", modal);

        // With status=1, the API must leave out ids[0] because it is skipped and ids[2] because it
        // is only monthly planned, so ids[1] remains alone.
        using var list = JsonDocument.Parse(await GetPageAsync($"/api/production/components?status=1&skipIds={ids[0]}"));
        Assert.Equal(ids[1], list.RootElement.GetProperty("items").EnumerateArray().Single().GetProperty("id").GetGuid());
    }

    [Fact]
    public async Task Line_plan_puts_every_listed_component_on_the_pedestal_and_detail_shows_it()
    {
        var ids = await SeedComponentsAsync((ProductionComponentCurrentState.计划_周计划, "B7", Project),
            (ProductionComponentCurrentState.计划_周计划, "B7", Project), (ProductionComponentCurrentState.计划_周计划, "B7", Project));
        // The create modal offers Pedestal 2 but must not offer Pedestal 3.
        var modal = await GetPageAsync("/Production/LinePlans/CreateModal");
        Assert.Contains("Pedestal 2", modal);
        Assert.DoesNotContain("Pedestal 3", modal);

        // Indexed names, because the form's one ComponentIds input per id does not fit a dictionary.
        var response = await PostModalAsync("/Production/LinePlans/CreateModal", new()
        {
            ["ViewModel.PedestalId"] = Pedestal, ["ViewModel.PlanTime"] = "2026-06-10",
            ["ComponentIds[0]"] = ids[0].ToString(), ["ComponentIds[1]"] = ids[1].ToString()
        });

        Assert.Equal(HttpStatusCode.NoContent, response.StatusCode);
        var components = await ComponentsAsync(ids);
        // Only the two posted ids get the pedestal id, its name, the plan date and 计划_日计划. ids[2],
        // which is not posted, keeps null values and 计划_周计划.
        Assert.Equal(new[] { "Pedestal 2", "Pedestal 2", null }, components.Select(c => c.PlanPedestalName));
        Assert.Equal(new DateTime?[] { new(2026, 6, 10), new(2026, 6, 10), null }, components.Select(c => c.PlanTime));
        Assert.Equal(new Guid?[] { Guid.Parse(Pedestal), Guid.Parse(Pedestal), null }, components.Select(c => c.PlanPedestalId));
        Assert.Equal(new[] { ProductionComponentCurrentState.计划_日计划, ProductionComponentCurrentState.计划_日计划, ProductionComponentCurrentState.计划_周计划 },
            components.Select(c => c.CurrentState));
        var detail = await GetPageAsync($"/Production/Plans/Submit/DetailModal?id={ids[0]}");
        // The detail shows the plan date in the form 2026-06-10 and the pedestal name as an input
        // value.
        Assert.Contains("2026-06-10", detail);
        Assert.Contains("value=\"Pedestal 2\"", detail);
    }
}

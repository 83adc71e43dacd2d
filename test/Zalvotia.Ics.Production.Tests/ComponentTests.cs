/*
 * Drives the component pages end to end through the helpers of ProductionTestBase. Each test seeds
 * rows or posts form data the way a browser would. It then checks the row read back through
 * DbAsync and the HTML or JSON that the pages return. A modal post that succeeds answers 204 No
 * Content, a refused one answers 400 with an error body, and an unknown id answers 404. The form
 * keys follow the pages' ViewModel binding, so renaming a view model property means renaming the
 * keys here. Each test expects the tables to hold only its own rows, which SingleAsync checks.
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

public class ComponentTests : ProductionTestBase
{
    /// <summary>
    /// Project id that the pages resolve to the name North Viaduct, which the edit test finds on
    /// the detail page.
    /// </summary>
    private const string Project = "8d3e0001-0000-4000-8000-000000000001";

    /// <summary>
    /// Seeds one component in state 完成_已产出 with number T-0815, the text later tests look for in the
    /// rendered pages.
    /// </summary>
    private async Task<ProductionComponent> SeedComponentAsync()
    {
        var component = new ProductionComponent { Id = Guid.NewGuid(), No = "T-0815", StraddleType = "30m", BeamOrder = "B7", Pile = "P3", ProjectId = Guid.Parse(Project), CurrentState = ProductionComponentCurrentState.完成_已产出 };
        await SeedAsync(component);
        return component;
    }

    [Fact]
    public async Task Create_modal_offers_types_and_projects_and_stores_a_waiting_component()
    {
        // The GET must render the type choices before anything is posted; Box girder must be among
        // them.
        Assert.Contains("Box girder", await GetPageAsync("/Production/Components/ProductionComponent/CreateModal"));

        // Type is a type id and Length a decimal string. CurrentState is never posted, so the
        // stored 计划_待计划 shows that the page sets a new component's state itself.
        var response = await PostModalAsync("/Production/Components/ProductionComponent/CreateModal", new()
        {
            ["ViewModel.Type"] = "7c2d0001-0000-4000-8000-000000000002", ["ViewModel.ProjectId"] = Project,
            ["ViewModel.No"] = "T-0900", ["ViewModel.Length"] = "29.5", ["ViewModel.IsXinBang"] = "true"
        });

        Assert.Equal(HttpStatusCode.NoContent, response.StatusCode);
        // SingleAsync also proves that exactly one row was added.
        var component = await DbAsync(db => db.Components.SingleAsync());
        Assert.Equal(("T-0900", 29.5, true, ProductionComponentCurrentState.计划_待计划),
            (component.No, component.Length, component.IsXinBang, component.CurrentState));
        Assert.Equal(Guid.Parse(Project), component.ProjectId);
    }

    [Fact]
    public async Task Create_without_a_number_is_refused_and_stores_nothing()
    {
        // Only an empty number is posted; the page must refuse it before storing anything.
        var response = await PostModalAsync("/Production/Components/ProductionComponent/CreateModal", new() { ["ViewModel.No"] = "" });

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        // The refusal body must be JSON with an error member, not a rendered page.
        Assert.Contains("\"error\"", await response.Content.ReadAsStringAsync());
        Assert.Equal(0, await DbAsync(db => db.Components.CountAsync()));
    }

    [Fact]
    public async Task Edit_modal_updates_the_component_and_detail_shows_it()
    {
        var component = await SeedComponentAsync();
        // The edit form must come prefilled with the stored number as an input value.
        var url = $"/Production/Components/ProductionComponent/EditModal?id={component.Id}";
        Assert.Contains("value=\"T-0815\"", await GetPageAsync(url));

        // Id is posted next to the view model to name the row. ProjectId is not posted, yet the
        // detail below must still show the project, so unposted fields keep their stored values.
        var response = await PostModalAsync(url, new() { ["Id"] = component.Id.ToString(), ["ViewModel.No"] = "T-0816", ["ViewModel.Remark"] = "chipped edge" });

        Assert.Equal(HttpStatusCode.NoContent, response.StatusCode);
        var detail = await GetPageAsync($"/Production/Components/ProductionComponent/DetailModal?id={component.Id}");
        Assert.Contains("T-0816", detail);
        Assert.Contains("chipped edge", detail);
        // Only ProjectId is stored on the component, so North Viaduct must be looked up by id. The
        // readonly check shows the detail form is for display only.
        Assert.Contains("North Viaduct", detail);
        Assert.Contains("readonly", detail);
    }

    [Fact]
    public async Task Inspection_is_recorded_and_edited()
    {
        var component = await SeedComponentAsync();
        // Type 1 and State 1 are sent on create; the assertion further down reads Type 1 back as
        // Dimension.
        await PostModalAsync("/Production/Components/ProductionInspection/CreateModal", new()
        {
            ["ViewModel.Type"] = "1", ["ViewModel.ComponentId"] = component.Id.ToString(), ["ViewModel.RecordTime"] = "2026-12-01T08:30:00",
            ["ViewModel.Position"] = "web", ["ViewModel.State"] = "1"
        });
        var id = (await DbAsync(db => db.Inspections.SingleAsync())).Id;
        var url = $"/Production/Components/ProductionInspection/EditModal?id={id}";
        Assert.Contains("value=\"web\"", await GetPageAsync(url));

        // The edit repeats every field but changes Position to flange and State to 0, which must
        // read back as Ok. RecordTime must survive as the exact date and time, 2026-12-01 08:30.
        await PostModalAsync(url, new()
        {
            ["Id"] = id.ToString(), ["ViewModel.Type"] = "1", ["ViewModel.ComponentId"] = component.Id.ToString(),
            ["ViewModel.RecordTime"] = "2026-12-01T08:30:00", ["ViewModel.Position"] = "flange", ["ViewModel.State"] = "0"
        });

        var inspection = await DbAsync(db => db.Inspections.SingleAsync());
        Assert.Equal((component.Id, ProductionInspectionType.Dimension, "flange", ProductionInspectionState.Ok, new DateTime(2026, 12, 1, 8, 30, 0)),
            (inspection.ComponentId, inspection.Type, inspection.Position, inspection.State, inspection.RecordTime));
    }

    [Fact]
    public async Task QR_page_presets_the_produced_state_and_the_label_shows_the_component_and_its_code()
    {
        var component = await SeedComponentAsync();

        // Without any query string, the QR list must preselect option 7 of its state filter.
        Assert.Contains("<option selected=\"selected\" value=\"7\">", await GetPageAsync("/Production/Components/QRCode"));
        var label = await GetPageAsync($"/Production/Components/QRCode/DetailModal?id={component.Id}");
        Assert.Contains("T-0815", label);
        // The label carries its code inline as a PNG data URI, next to the component number.
        Assert.Contains("<img src=\"data:image/png;base64,iVBOR", label);
    }

    [Fact]
    public async Task Out_storage_books_the_component_out_and_the_out_list_shows_it()
    {
        var component = await SeedComponentAsync();
        // The query t=Out selects the outbound variant of the list, shown by its data-type
        // attribute.
        Assert.Contains("data-type=\"Out\"", await GetPageAsync("/Production/Components/OutStorage?t=Out"));

        // The id travels both in the query and in the form.
        var response = await PostModalAsync($"/Production/Components/OutStorage/Submit/SubmitModal?id={component.Id}",
            new() { ["Id"] = component.Id.ToString(), ["ViewModel.Time"] = "2026-12-03", ["ViewModel.Remark"] = "truck 12" });

        Assert.Equal(HttpStatusCode.NoContent, response.StatusCode);
        var stored = await DbAsync(db => db.Components.SingleAsync());
        // A time posted without a clock part is stored as midnight of that day.
        Assert.Equal((ProductionComponentCurrentState.完成_已出库, new DateTime(2026, 12, 3), "truck 12"),
            (stored.CurrentState, stored.OutStorageTime, stored.OutStorageRemark));
        // The JSON API filtered by currentState=8 must return this component alone, so the stored
        // state is the one that filter matches.
        using var list = JsonDocument.Parse(await GetPageAsync("/api/production/components?currentState=8"));
        Assert.Equal(component.Id, list.RootElement.GetProperty("items").EnumerateArray().Single().GetProperty("id").GetGuid());
    }

    [Fact]
    public async Task Unknown_component_id_is_answered_not_found()
    {
        // A raw GET through Client, so that the status code can be checked instead of a page body.
        var response = await Client.GetAsync($"/Production/Components/OutStorage/DetailModal?id={Guid.NewGuid()}");

        Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
    }
}

/*
 * Page model for the modal that creates a production component. The GET fills the dropdown sources
 * that CreateProductionComponentViewModel names in its SelectItems attributes: component types,
 * projects and two placeholder lists. The POST maps the bound view model to a create DTO, hands it
 * to the component service and answers 204 No Content.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.ProjectManagement.Projects;
using Zalvotia.Ics.PrefabricationYard.Productions;
using Zalvotia.Ics.Production.Web.Pages.Production.Components.ProductionComponent;
using Zalvotia.Ics.PrefabricationYard.Productions.Dtos;
using Zalvotia.Ics.Production.Components;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Localization;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Components.ProductionComponent;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.Production.Web.Pages.Production.Components.ProductionComponent.ViewModels;

public class CreateModalModel : ProductionPageModel
{
    private readonly IProductionComponentAppService _service;
    private readonly IProjectInfoAppService _projectInfoService;
    [BindProperty]
    public CreateProductionComponentViewModel ViewModel { get; set; }

    public List<SelectListItem> ComponentTypeList { get; set; }
    public List<SelectListItem> ProjectList { get; set; }
    public List<SelectListItem> UnitProjectList { get; set; }
    public List<SelectListItem> PartProjectList { get; set; }

    public CreateModalModel(
        IProductionComponentAppService service,
        IProjectInfoAppService projectInfoService
    )
    {
        _service = service;
        _projectInfoService = projectInfoService;
    }

    public virtual async Task OnGetAsync()
    {
        var types = await _service.GetComponentTypeListAsync();
        // Each type becomes an option whose text is its Name and whose value is its Id as a
        // string.
        ComponentTypeList = types.Select(item => new SelectListItem(item.Name, item.Id.ToString())).ToList();

        // Projects come from the project service's GetAllListAsync, called with the argument
        // "Default".
        var projectListDto = await _projectInfoService.GetAllListAsync("Default");
        ProjectList = projectListDto.Items.Select(item => new SelectListItem(item.Name, item.Id.ToString())).ToList();
        // A blank first option means no project is preselected, and an empty value binds to a null
        // ProjectId.
        ProjectList.Insert(0, new SelectListItem("", ""));

        // Unit and part project lists hold only a blank option here, so the page offers no real
        // choices in them when first rendered.
        UnitProjectList = new List<SelectListItem>{
            new SelectListItem("", "")
        };
        PartProjectList = new List<SelectListItem>{
            new SelectListItem("", "")
        };
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        // ObjectMapper needs a mapping from the view model to CreateProductionComponentDto, or
        // this call fails at run time.
        var dto = ObjectMapper.Map<CreateProductionComponentViewModel, CreateProductionComponentDto>(ViewModel);
        await _service.CreateAsync(dto);
        
        return NoContent();
    }
    
}

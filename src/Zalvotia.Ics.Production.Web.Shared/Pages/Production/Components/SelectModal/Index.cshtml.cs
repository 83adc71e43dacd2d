/*
 * Page model for the component select modal. The GET stores the requested status as an int and
 * passes the skip-id string through unchanged, both as hidden inputs. It also builds the project
 * dropdown from the "Production" project list with a blank first option. The nested filter model
 * adds a ProjectId that uses that list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.ProjectManagement.Projects;
using Zalvotia.Ics.Production.Enums;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Components.SelectModal;

public class IndexModel : ProductionPageModel
{
    private readonly IProjectInfoAppService _projectService;

    public MyFilterInputViewModel Filter { get; set; }

    [HiddenInput] public int Status { get; set; }
    [HiddenInput] public string SkipIds { get; set; }

    public List<SelectListItem> ProjectList { get; set; }

    public IndexModel(IProjectInfoAppService projectService)
    {
        _projectService = projectService;
    }

    public virtual async Task OnGetAsync(ProductionComponentRequestStatus? status, string skipIds)
    {
        // A missing status becomes 0; otherwise the enum value is stored as its integer, for
        // example a value with underlying 2 stores 2.
        Status = status.HasValue ? (int)status.Value : 0;
        SkipIds = skipIds;

        var projectListDto = await _projectService.GetAllListAsync("Production");
        ProjectList = projectListDto.Items.Select(item => new SelectListItem(item.Name, item.Id.ToString())).ToList();
        // A leading blank option means no project is preselected, and its empty value binds to a
        // null ProjectId.
        ProjectList.Insert(0, new SelectListItem("", ""));
    }

    public class MyFilterInputViewModel : BaseProductionComponentFilterInputViewModel
    {
        /// <summary>
        /// nameof resolves to "ProjectList", the property on the enclosing page model that supplies
        /// the options.
        /// </summary>
        [SelectItems(nameof(ProjectList))]
        [Display(Name = "ProductionComponentProjectId")]
        public Guid? ProjectId { get; set; }
    }
}

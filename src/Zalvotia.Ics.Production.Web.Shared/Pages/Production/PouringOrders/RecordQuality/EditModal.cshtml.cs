/*
 * Drives the quality-check modal for one pouring order record. On GET the record is fetched by Id,
 * and its quality fields are copied into a new view model, or filled with defaults when no check
 * exists yet. The linked component is then loaded into ComponentDto for display. On POST the bound
 * view model is mapped to a check input and sent to CheckAsync with the Id.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.Production.Enums;
using Zalvotia.Ics.Production.PouringOrders;
using Zalvotia.Ics.Production.PouringOrders.Dtos;
using Zalvotia.Ics.Production.Web.Pages.Production.PouringOrders.RecordQuality.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Production.Web.Pages.Production.PouringOrders.RecordQuality
{
    public class EditModalModel : ProductionPageModel
    {
        [HiddenInput]
        [BindProperty(SupportsGet = true)]
        public Guid Id { get; set; }

        [BindProperty]
        public EditPouringOrderRecordQualityViewModel ViewModel { get; set; }

        private readonly IProductionPouringOrderRecordAppService _service;
        private readonly IProductionComponentAppService _componentService;
        
        public EditModalModel(IProductionPouringOrderRecordAppService service,
            IProductionComponentAppService componentService)
        {
            _service = service;
            _componentService = componentService;
        }

        public async virtual Task OnGetAsync()
        {
            var dto = await _service.GetAsync(Id);
            {   
                ViewModel = new EditPouringOrderRecordQualityViewModel();
                
                // An unchecked record, with state None, opens with state Ok, the current local
                // time and the signed-in user's name already filled in.
                if (dto.QualityState == ProductionPouringOrderCheckState.None)
                {
                    ViewModel.QualityState = ProductionPouringOrderCheckState.Ok;
                    ViewModel.QualityTime = DateTime.Now;
                    ViewModel.QualityUserName = CurrentUser.Name;
                    ViewModel.QualityRemark = "";
                }
                else
                {
                    ViewModel.QualityState = dto.QualityState;
                    // A checked record that has no stored time shows DateTime.MinValue, which is
                    // 0001-01-01 00:00:00.
                    ViewModel.QualityTime = dto.QualityTime ?? DateTime.MinValue;
                    ViewModel.QualityUserName = dto.QualityUserName;
                    ViewModel.QualityRemark = dto.QualityRemark;
                }
                
                // ComponentDto has no BindProperty attribute, so only GET fills it. It stays null
                // while OnPostAsync runs.
                ComponentDto = await _componentService.GetAsync(dto.ComponentId);
            }
        }

        public ProductionComponentDto ComponentDto { get; set; }

        public async virtual Task<IActionResult> OnPostAsync()
        {
            var input = ObjectMapper.Map<EditPouringOrderRecordQualityViewModel, ProductionPouringOrderRecordQualityCheckInputDto>(ViewModel);
            await _service.CheckAsync(Id, input);
            
            return NoContent();
        }
    }
}

/*
 * Loads one pouring order record into an edit form and saves the posted form back through the
 * record service. On GET the Id comes from the query string, and the record fetched with it is
 * mapped into ViewModel. On POST the bound ViewModel is mapped to an update DTO and sent to
 * UpdateAsync with the same Id.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.PouringOrders;
using Zalvotia.Ics.Production.PouringOrders.Dtos;
using Zalvotia.Ics.Production.Web.Pages.Production.PouringOrders.ProductionPouringOrderRecord.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Production.Web.Pages.Production.PouringOrders.ProductionPouringOrderRecord
{
    public class EditModalModel : ProductionPageModel
    {
        /// <summary>
        /// SupportsGet lets the Id bind from the GET request, and the hidden input posts it back so
        /// OnPostAsync updates the same record.
        /// </summary>
        [HiddenInput]
        [BindProperty(SupportsGet = true)]
        public Guid Id { get; set; }

        [BindProperty]
        public EditProductionPouringOrderRecordViewModel ViewModel { get; set; }

        private readonly IProductionPouringOrderRecordAppService _service;
        
        public EditModalModel(IProductionPouringOrderRecordAppService service)
        {
            _service = service;
        }

        public async virtual Task OnGetAsync()
        {
            var dto = await _service.GetAsync(Id);
            {
                ViewModel = ObjectMapper.Map<ProductionPouringOrderRecordDto, EditProductionPouringOrderRecordViewModel>(dto);
            }
        }

        public async virtual Task<IActionResult> OnPostAsync()
        {
            var input = ObjectMapper.Map<EditProductionPouringOrderRecordViewModel, UpdateProductionPouringOrderRecordDto>(ViewModel);
            await _service.UpdateAsync(Id, input);
            
            // Returns an empty 204 response instead of a page or a redirect.
            return NoContent();
        }
    }
}

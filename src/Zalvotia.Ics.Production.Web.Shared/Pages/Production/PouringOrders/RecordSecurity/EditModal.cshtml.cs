/*
 * Backs the modal where a pouring order record's security check is entered or reviewed. OnGetAsync
 * loads the record by Id and fills the view model from it. Before any check exists, the form opens
 * prefilled as a pass. Otherwise it shows the stored results, with the inspector name taken from a
 * rotation setting. OnPostAsync sends the form to CheckAsync for the same Id.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Enums;
using Zalvotia.Ics.Production.PouringOrders;
using Zalvotia.Ics.Production.PouringOrders.Dtos;
using Zalvotia.Ics.Production.Web.Pages.Production.PouringOrders.RecordSecurity.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.Application.Services;
using Volo.Abp.Settings;

namespace Zalvotia.Ics.Production.Web.Pages.Production.PouringOrders.RecordSecurity
{
    public class EditModalModel : ProductionPageModel
    {
        /// <summary>
        /// Bound on GET as well as POST, so the modal's query string supplies it and the hidden
        /// input posts it back.
        /// </summary>
        [HiddenInput]
        [BindProperty(SupportsGet = true)]
        public Guid Id { get; set; }

        /// <summary>
        /// Bound only on POST; on GET it is built from the record in OnGetAsync.
        /// </summary>
        [BindProperty]
        public EditPouringOrderRecordSecurityViewModel ViewModel { get; set; }

        private readonly IProductionPouringOrderRecordAppService _service;
        private readonly IProductionComponentAppService _componentService;
        /// <summary>
        /// Read for the Production.DefAutoSecurityUserName rotation of inspector names.
        /// </summary>
        private readonly ISettingProvider _settingProvider;
        
        public EditModalModel(IProductionPouringOrderRecordAppService service,
            IProductionComponentAppService componentService,
            ISettingProvider settingProvider)
        {
            _service = service;
            _componentService = componentService;
            _settingProvider = settingProvider;
        }

        public async virtual Task OnGetAsync()
        {
            var dto = await _service.GetAsync(Id);
            if (dto != null)
            {   
                ViewModel = new EditPouringOrderRecordSecurityViewModel();
                ViewModel.ComponentId = dto.ComponentId;
                ViewModel.ProjectName = dto.ProjectName;
                ViewModel.ComponentNo = dto.ComponentNo;
                ViewModel.Recipe = dto.Recipe;
                
                // None means no check has been recorded yet. The form proposes a pass at the
                // server's local time, signed by the current user, with empty onsite and slump
                // readings both marked Ok.
                if (dto.SecurityState == ProductionPouringOrderCheckState.None)
                {
                    ViewModel.SecurityState = ProductionPouringOrderCheckState.Ok;
                    ViewModel.SecurityTime = DateTime.Now;
                    ViewModel.SecurityUserName = CurrentUser.Name;
                    ViewModel.Onsite = "";
                    ViewModel.OnsiteState = ProductionInspectionState.Ok;
                    ViewModel.Slump = "";
                    ViewModel.SlumpState = ProductionInspectionState.Ok;
                    ViewModel.SecurityRemark = "";
                }
                else
                {
                    ViewModel.SecurityState = dto.SecurityState;
                    // A recorded check without a stored time shows DateTime.MinValue.
                    ViewModel.SecurityTime = dto.SecurityTime ?? DateTime.MinValue;

                    // 提取安检员
                    var autoSecurityUserName = await _settingProvider.GetOrNullAsync("Production.DefAutoSecurityUserName");
                    // The setting has the form "days|name|name…". When it is missing or empty, the
                    // current user is shown. The shown name never comes from the record itself. A
                    // first part that is not an integer makes Convert.ToInt32 throw
                    // FormatException.
                    if (!string.IsNullOrEmpty(autoSecurityUserName))
                    {
                        var settingParts = autoSecurityUserName.Split('|');
                        var dayCount = Convert.ToInt32(settingParts[0]);
                        var usernames = settingParts.Skip(1).ToArray();
                        
                        // Turns change at whole periods: with "7|A|B", days 0-6 of the year give A,
                        // days 7-13 give B. A single name always gives index 0.
                        var index = usernames.Length > 1 ? ((int)((DateTime.Today - new DateTime(DateTime.Today.Year, 1, 1)).TotalDays / dayCount) % usernames.Length) : 0;
                        // The day count restarts each 1 January. For example, 15 March of a
                        // non-leap year is day 73; with "7|A|B|C", 73 / 7 = 10.43 truncates to 10,
                        // and 10 % 3 = 1 picks B.
                        ViewModel.SecurityUserName = usernames[index];
                    }
                    else
                    {
                        ViewModel.SecurityUserName = CurrentUser.Name;
                    }
                    
                    // The stored readings and their states are shown unchanged.
                    ViewModel.Onsite = dto.Onsite;
                    ViewModel.OnsiteState = dto.OnsiteState;
                    ViewModel.Slump = dto.Slump;
                    ViewModel.SlumpState = dto.SlumpState;
                    ViewModel.SecurityRemark = dto.SecurityRemark;
                }
            }
        }
        
        /// <summary>
        /// Only the check fields are sent: state, time, recipe, both readings with their states,
        /// and the remark. ComponentId, ProjectName, ComponentNo and SecurityUserName only serve
        /// display.
        /// </summary>
        public async virtual Task<IActionResult> OnPostAsync()
        {
            await _service.CheckAsync(Id, new ProductionPouringOrderRecordSecurityCheckInputDto
            {
                State = ViewModel.SecurityState,
                Time = ViewModel.SecurityTime,
                Recipe = ViewModel.Recipe,
                Onsite = ViewModel.Onsite,
                OnsiteState = ViewModel.OnsiteState,
                Slump = ViewModel.Slump,
                SlumpState = ViewModel.SlumpState,
                Remark = ViewModel.SecurityRemark
            });
            
            // 204 with no body, since the modal needs no page back.
            return NoContent();
        }
    }
}

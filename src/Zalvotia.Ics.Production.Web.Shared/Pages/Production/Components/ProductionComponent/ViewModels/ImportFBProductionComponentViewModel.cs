/*
 * Holds a production type and an uploaded file posted from a form, with display names for their
 * labels.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Http;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Components.ProductionComponent.ViewModels;

public class ImportFBProductionComponentViewModel
{
    [Display(Name = "ProductionComponentProductionType")]
    public string? Type { get; set; }

    /// <summary>
    /// Marks the property as an upload so that editors render a file input for it.
    /// </summary>
    [DataType(DataType.Upload)]
    [Display(Name = "ProductionComponentUploadFile")]
    public IFormFile? UploadFile { get; set; }
}

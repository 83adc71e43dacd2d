// Stand-in for the ABP MVC packages: page model base, current user, settings, localization and the
// error answers, wired up by AbpAspNetCoreMvcUiThemeSharedModule.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Claims;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Localization;
using Volo.Abp.AspNetCore.Mvc.Localization;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Modularity;
using Volo.Abp.ObjectMapping;
using Volo.Abp.Settings;
using Volo.Abp.Users;
using Volo.Abp.VirtualFileSystem;

namespace Volo.Abp.Users
{
    /// <summary>
    /// Unlike ABP's ICurrentUser, this interface offers only Id and Name, with no IsAuthenticated,
    /// UserName, roles or tenant.
    /// </summary>
    public interface ICurrentUser
    {
        Guid? Id { get; }
        string Name { get; }
    }

    /// <summary>
    /// The user is read from the signed-in principal of the current request.
    /// </summary>
    public class CurrentUser : ICurrentUser, ITransientDependency
    {
        private readonly IHttpContextAccessor _httpContextAccessor;

        public CurrentUser(IHttpContextAccessor httpContextAccessor)
        {
            _httpContextAccessor = httpContextAccessor;
        }

        private ClaimsPrincipal Principal => _httpContextAccessor.HttpContext?.User;

        public Guid? Id => Guid.TryParse(Principal?.FindFirst(ClaimTypes.NameIdentifier)?.Value, out var id) ? id : null;

        public string Name => Principal?.Identity?.Name;
    }
}

namespace Volo.Abp.Settings
{
    public interface ISettingProvider
    {
        Task<string> GetOrNullAsync(string name);
    }

    /// <summary>
    /// A setting is the configuration value Settings:{name}.
    /// </summary>
    public class ConfigurationSettingProvider : ISettingProvider, ITransientDependency
    {
        private readonly IConfiguration _configuration;

        public ConfigurationSettingProvider(IConfiguration configuration)
        {
            _configuration = configuration;
        }

        /// <summary>
        /// Only configuration is read, so, unlike ABP, no default from a setting definition and no
        /// user, tenant or stored value is ever returned; a name that is not configured gives null.
        /// </summary>
        public Task<string> GetOrNullAsync(string name) => Task.FromResult(_configuration[$"Settings:{name}"]);
    }
}

namespace Volo.Abp.AspNetCore.Mvc.Localization
{
    public class AbpMvcDataAnnotationsLocalizationOptions
    {
        public Dictionary<Assembly, Type> AssemblyResources { get; } = new();

        public void AddAssemblyResource(Type resourceType, params Assembly[] assemblies)
        {
            foreach (var assembly in assemblies)
            {
                AssemblyResources[assembly] = resourceType;
            }
        }
    }

    /// <summary>
    /// Texts of a resource type come from the embedded Localization/{Name}/en.json of its assembly,
    /// where Name is the type name without "Resource"; a key with no text shows the key.
    /// </summary>
    public class JsonStringLocalizerFactory : IStringLocalizerFactory
    {
        private readonly ConcurrentDictionary<Type, JsonStringLocalizer> _localizers = new();

        public IStringLocalizer Create(Type resourceSource) => _localizers.GetOrAdd(resourceSource, Load);

        /// <summary>
        /// A base name and location always give an empty localizer in this stub, so every key shows
        /// itself.
        /// </summary>
        public IStringLocalizer Create(string baseName, string location) => new JsonStringLocalizer(new());

        private static JsonStringLocalizer Load(Type type)
        {
            // The request's culture is never looked at: every request gets the en.json texts,
            // unlike ABP, which picks the texts of the current culture.
            var suffix = $".Localization.{type.Name.Replace("Resource", "")}.en.json";
            var name = type.Assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(suffix));
            if (name == null)
            {
                return new JsonStringLocalizer(new());
            }
            using var stream = type.Assembly.GetManifestResourceStream(name);
            using var json = JsonDocument.Parse(stream);
            return new JsonStringLocalizer(json.RootElement.GetProperty("texts").EnumerateObject()
                .ToDictionary(p => p.Name, p => p.Value.GetString()));
        }
    }

    public class JsonStringLocalizer : IStringLocalizer
    {
        public Dictionary<string, string> Texts { get; }

        public JsonStringLocalizer(Dictionary<string, string> texts)
        {
            Texts = texts;
        }

        public LocalizedString this[string name] =>
            Texts.TryGetValue(name, out var text) ? new(name, text) : new(name, name, resourceNotFound: true);

        public LocalizedString this[string name, params object[] arguments] =>
            new(name, string.Format(this[name].Value, arguments));

        public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) =>
            Texts.Select(t => new LocalizedString(t.Key, t.Value));
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.RazorPages
{
    public abstract class AbpPageModel : PageModel
    {
        protected Type LocalizationResourceType { get; set; }

        protected Type ObjectMapperContext { get; set; }

        private IServiceProvider Services => HttpContext.RequestServices;

        public IStringLocalizer L => Services.GetRequiredService<IStringLocalizerFactory>().Create(LocalizationResourceType);

        protected IObjectMapper ObjectMapper =>
            (IObjectMapper)Services.GetRequiredService(typeof(IObjectMapper<>).MakeGenericType(ObjectMapperContext));

        protected ICurrentUser CurrentUser => Services.GetRequiredService<ICurrentUser>();

        /// <summary>A modal's post answers 204, on which abp.ModalManager closes it.</summary>
        protected NoContentResult NoContent() => new();
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Theme.Shared
{
    /// <summary>
    /// Answers a user-friendly error (403), a missing entity (404) and an invalid POST (400) as
    /// {"error":{"message":...}}, which abp.ajax shows to the user.
    /// </summary>
    public class AbpErrorFilter : IExceptionFilter, IPageFilter
    {
        public void OnException(ExceptionContext context)
        {
            // Only these two exception types are answered; any other exception is left unhandled
            // here, where ABP would answer it with status 500 in the same error format.
            var status = context.Exception switch
            {
                UserFriendlyException => StatusCodes.Status403Forbidden,
                EntityNotFoundException => StatusCodes.Status404NotFound,
                _ => 0
            };
            if (status != 0)
            {
                context.Result = Error(context.HttpContext, context.Exception.Message, status);
            }
        }

        public void OnPageHandlerExecuting(PageHandlerExecutingContext context)
        {
            if (HttpMethods.IsPost(context.HttpContext.Request.Method) && !context.ModelState.IsValid)
            {
                var message = string.Join(" ", context.ModelState.Values.SelectMany(v => v.Errors).Select(e => e.ErrorMessage));
                context.Result = Error(context.HttpContext, message, StatusCodes.Status400BadRequest);
            }
        }

        public void OnPageHandlerSelected(PageHandlerSelectedContext context)
        {
        }

        public void OnPageHandlerExecuted(PageHandlerExecutedContext context)
        {
        }

        private static ObjectResult Error(HttpContext httpContext, string message, int status)
        {
            // The header tells abp.ajax that the body holds the message to show.
            httpContext.Response.Headers["_AbpErrorFormat"] = "true";
            // The body carries only the message, without the code, details and validationErrors
            // that ABP's error answer can hold.
            return new(new { error = new { message } }) { StatusCode = status };
        }
    }

    public class AbpAspNetCoreMvcUiThemeSharedModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            var services = context.Services;
            var localizationOptions = services.ExecutePreConfiguredActions<AbpMvcDataAnnotationsLocalizationOptions>();
            // The layout hands the same resources' texts to abp.localization.
            services.AddSingleton(localizationOptions);
            var resources = localizationOptions.AssemblyResources;
            var mvcBuilder = services.AddMvc(options => options.Filters.Add<AbpErrorFilter>())
                .AddViewLocalization()
                .AddDataAnnotationsLocalization(options => options.DataAnnotationLocalizerProvider = (type, factory) =>
                    factory.Create(resources.GetValueOrDefault(type.Assembly, type)));
            services.ExecutePreConfiguredActions(mvcBuilder);
            services.Replace(ServiceDescriptor.Singleton<IStringLocalizerFactory, JsonStringLocalizerFactory>());
            services.AddHttpContextAccessor();
            Configure<AbpVirtualFileSystemOptions>(options => options.FileSets.AddEmbedded<AbpAspNetCoreMvcUiThemeSharedModule>());
            services.AddAuthorization();
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class AbpMvcBuilderExtensions
    {
        public static void AddApplicationPartIfNotExists(this IMvcBuilder mvcBuilder, Assembly assembly)
        {
            if (mvcBuilder.PartManager.ApplicationParts.OfType<AssemblyPart>().All(p => p.Assembly != assembly))
            {
                mvcBuilder.AddApplicationPart(assembly);
            }
        }
    }
}

// Stand-in for the theme module: the layout (Pages/Shared/_Layout.cshtml) and a sign-in stand-in that
// signs every request in as the user of configuration StandInUser (Id, Name).
using System.Security.Claims;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.Mvc.UI.Theme.Shared;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Theme.Home;

[DependsOn(typeof(AbpAspNetCoreMvcUiThemeSharedModule))]
public class ZalvotiaIcsThemeHomeModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        PreConfigure<IMvcBuilder>(mvcBuilder => mvcBuilder.AddApplicationPartIfNotExists(typeof(ZalvotiaIcsThemeHomeModule).Assembly));
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAuthentication(StandInSignInHandler.Scheme)
            .AddScheme<AuthenticationSchemeOptions, StandInSignInHandler>(StandInSignInHandler.Scheme, null);
    }
}

public class StandInSignInHandler : AuthenticationHandler<AuthenticationSchemeOptions>
{
    public const string Scheme = "StandIn";
    private readonly IConfiguration _configuration;

    public StandInSignInHandler(IOptionsMonitor<AuthenticationSchemeOptions> options, ILoggerFactory logger,
        UrlEncoder encoder, IConfiguration configuration) : base(options, logger, encoder)
    {
        _configuration = configuration;
    }

    protected override Task<AuthenticateResult> HandleAuthenticateAsync()
    {
        var identity = new ClaimsIdentity(new[]
        {
            new Claim(ClaimTypes.NameIdentifier, _configuration["StandInUser:Id"] ?? ""),
            new Claim(ClaimTypes.Name, _configuration["StandInUser:Name"] ?? "")
        }, Scheme);
        return Task.FromResult(AuthenticateResult.Success(new AuthenticationTicket(new ClaimsPrincipal(identity), Scheme)));
    }
}

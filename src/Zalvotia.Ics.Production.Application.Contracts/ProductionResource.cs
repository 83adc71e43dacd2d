namespace Zalvotia.Ics.Production.Localization;

/// <summary>
/// The texts are in the embedded Localization/Production/en.json.
/// </summary>
public class ProductionResource
{
}

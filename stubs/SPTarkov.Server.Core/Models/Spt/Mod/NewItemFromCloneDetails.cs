// Stand-in for SPT's own server library: what a mod gives to create an item from a copy of another.
using SPTarkov.Server.Core.Models.Eft.Common.Tables;

namespace SPTarkov.Server.Core.Models.Spt.Mod;

public class NewItemFromCloneDetails
{
    public string? ItemTplToClone { get; set; }

    public string? ParentId { get; set; }

    public string? NewId { get; set; }

    public double? FleaPriceRoubles { get; set; }

    public double? HandbookPriceRoubles { get; set; }

    public string? HandbookParentId { get; set; }

    public Dictionary<string, LocaleDetails>? Locales { get; set; }

    public TemplateItemProperties? OverrideProperties { get; set; }
}

public class LocaleDetails
{
    public string? Name { get; set; }

    public string? ShortName { get; set; }

    public string? Description { get; set; }
}

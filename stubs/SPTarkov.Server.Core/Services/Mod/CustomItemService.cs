// Stand-in for SPT's own server library: adds a mod's item to the database as a copy of a base item.
using SPTarkov.Server.Core.Models.Eft.Common.Tables;
using SPTarkov.Server.Core.Models.Spt.Mod;

namespace SPTarkov.Server.Core.Services.Mod;

public class CustomItemService(DatabaseService databaseService)
{
    /// <summary>
    /// Returns nothing here, and a NewId already in Items throws at Add, unlike SPT, which returns
    /// a CreateItemResult that reports such an error.
    /// </summary>
    public void CreateItemFromClone(NewItemFromCloneDetails details)
    {
        var baseItem = databaseService.Items[details.ItemTplToClone!];
        var item = baseItem with { Id = details.NewId!, Parent = details.ParentId!, Properties = baseItem.Properties with { } };
        if (details.OverrideProperties is { } overrides)
        {
            foreach (var property in typeof(TemplateItemProperties).GetProperties())
            {
                if (property.GetValue(overrides) is { } value)
                {
                    property.SetValue(item.Properties, value);
                }
            }
        }

        databaseService.Items.Add(item.Id, item);
        databaseService.Handbook.Add(new HandbookItem(item.Id, details.HandbookParentId!, details.HandbookPriceRoubles ?? 0));
        databaseService.Prices[item.Id] = details.FleaPriceRoubles ?? 0;
        foreach (var (language, locale) in details.Locales ?? [])
        {
            if (!databaseService.Locales.TryGetValue(language, out var entries))
            {
                databaseService.Locales[language] = entries = [];
            }

            entries[$"{item.Id} Name"] = locale.Name ?? "";
            entries[$"{item.Id} ShortName"] = locale.ShortName ?? "";
            entries[$"{item.Id} Description"] = locale.Description ?? "";
        }
    }
}

/*
 * Adds a new melee weapon to the server's item database at startup by cloning an existing knife
 * template and overriding its name, prices and combat stats. OnLoad builds one
 * NewItemFromCloneDetails and passes it to CustomItemService.CreateItemFromClone. That call copies
 * the source template under NewId, lays OverrideProperties over the copied properties, and
 * registers the handbook entry and English text. Nothing is stored on the instance between calls.
 */
using SPTarkov.DI.Annotations;
using SPTarkov.Server.Core.Models.Eft.Common.Tables;
using SPTarkov.Server.Core.Models.Spt.Mod;
using SPTarkov.Server.Core.Models.Utils;
using SPTarkov.Server.Core.Services.Mod;
using SPTarkov.Server.Core.DI;

namespace _ObreNex;


/// <summary>
/// Every item class in this namespace uses this same TypePriority, so nothing here orders them
/// against each other; none of them reads an item another one creates.
/// </summary>
[Injectable(InjectionType.Scoped, null, int.MaxValue, TypePriority = 400001)]
public class CustomItemServiceAriellaKnife(ISptLogger<CustomItemServiceAriellaKnife> logger, CustomItemService customItemService) : IOnLoad
{
    public Task OnLoad()
    {
        // Height 1 and Width 2 make the knife take two inventory cells. Stab values are set well
        // above slash ones, for example 1000 stab damage against 400 slash. Properties not named
        // here keep the cloned knife's values.
        NewItemFromCloneDetails newItemDetails = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.KNIFE_BARS_A2607_DAMASCUS,
            ParentId = "5447e1d04bdc2dff2f8b4567",
            NewId = "6a2ee6c1b916df1e107c954a",
            FleaPriceRoubles = 50000,
            HandbookPriceRoubles = 50000,
            HandbookParentId = "5b5f7a0886f77409407a7f96",
            Locales = new Dictionary<string, LocaleDetails>
            {
                {
                    "en", new LocaleDetails
                    {
                        Name = "Ariella's Persuasion", //Here you can write the actual name of your item.
                        ShortName = "Ariella", //Here you can write the short name of your item.
                        Description = "An elegant knife that mirrors the characteristics of the original owner. Quiet and effective. It was said should Ariella want to provide support for any one of her positions, this Bars A-2607 provided a very persuasive point."
                    }
                }
            },
            OverrideProperties = new TemplateItemProperties
            {
                Ergonomics = 86,
                SlashPenetration = 52,
                StabPenetration = 100,
                Height = 1,
                Width = 2,
                Weight = 0.29,
                KnifeHitRadius = 0.75,
                KnifeHitSlashDam = 400,
                KnifeHitStabDam = 1000
            }
        };
        customItemService.CreateItemFromClone(newItemDetails);
        // The work is synchronous, so an already completed task is returned.
        return Task.CompletedTask;
    }
}

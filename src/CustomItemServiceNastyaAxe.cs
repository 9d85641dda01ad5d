/*
 * Adds a melee weapon at startup, built as a copy of an existing tomahawk template with new stats,
 * size, prices and English text. OnLoad assembles one NewItemFromCloneDetails and calls
 * CustomItemService.CreateItemFromClone once. That call writes the copy under NewId, applies
 * OverrideProperties on top of the cloned values and files the item under HandbookParentId. Fields
 * not overridden, such as flea eligibility, stay as they were on the source item.
 */
using SPTarkov.DI.Annotations;
using SPTarkov.Server.Core.Models.Eft.Common.Tables;
using SPTarkov.Server.Core.Models.Spt.Mod;
using SPTarkov.Server.Core.Models.Utils;
using SPTarkov.Server.Core.Services.Mod;
using SPTarkov.Server.Core.DI;

namespace _ObreNex;


[Injectable(InjectionType.Scoped, null, int.MaxValue, TypePriority = 400001)]
public class CustomItemServiceNastyaAxe(ISptLogger<CustomItemServiceNastyaAxe> logger, CustomItemService customItemService) : IOnLoad
{
    public Task OnLoad()
    {
        // Width 1 and Height 3 give a tall three-cell footprint, and a Weight of 3.546 makes it
        // heavy. Slash is the stronger attack here, with 1000 slash damage against 750 stab, which
        // is the reverse of the knife item. KnifeHitRadius 1.25 is larger than the knife's 0.75.
        NewItemFromCloneDetails newItemDetails = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.KNIFE_KIBA_ARMS_TACTICAL_TOMAHAWK,
            ParentId = "5447e1d04bdc2dff2f8b4567",
            NewId = "6a2d8e7f2d88bb525fd8e3f1",
            FleaPriceRoubles = 50000,
            HandbookPriceRoubles = 50000,
            HandbookParentId = "5b5f7a0886f77409407a7f96",
            Locales = new Dictionary<string, LocaleDetails>
            {
                {
                    "en", new LocaleDetails
                    {
                        Name = "Nastya's Personal Axe", //Here you can write the actual name of your item.
                        ShortName = "Axe", //Here you can write the short name of your item.
                        Description = "Stated to be the personal axe of an infamous entity from Tarkovs Blackout days. It cannot be confirmed to be true, but whoever wields this axe swears they feel a presence demanding its return to its rightful owner. Regardless of legend, what is proven true is how effective the previous owner has modified this multitool axe to be in hand to hand combat. Should an ownership dispute occur, may these modifications grant you the best of luck as you will need it."
                    }
                }
            },
            OverrideProperties = new TemplateItemProperties
            {
                Ergonomics = 58,
                SlashPenetration = 100,
                StabPenetration = 67,
                Height = 3,
                Width = 1,
                Weight = 3.546,
                KnifeHitRadius = 1.25,
                KnifeHitSlashDam = 1000,
                KnifeHitStabDam = 750
            }
        };
        // The same 50000 rouble figure is used for both flea and handbook price.
        customItemService.CreateItemFromClone(newItemDetails);
        // The work is synchronous, so a completed task is returned.
        return Task.CompletedTask;
    }
}

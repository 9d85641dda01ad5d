/*
 * Registers a converted marksman rifle at server start by cloning an existing rifle template. It
 * swaps the clone's caliber and chamber filter for another cartridge family and overrides recoil,
 * heat, fire rate, repair cost and accuracy. OnLoad builds one NewItemFromCloneDetails and passes
 * it to the injected CustomItemService, which copies the template under NewId and applies the
 * overrides. The chamber accepts the same six ids as the magazine registered in the Vss300Mag
 * file.
 */
using SPTarkov.DI.Annotations;
using SPTarkov.Server.Core.DI;
using SPTarkov.Server.Core.Models.Spt.Mod;
using SPTarkov.Server.Core.Models.Utils;
using SPTarkov.Server.Core.Services.Mod;
using SPTarkov.Server.Core.Models.Eft.Common.Tables;

namespace _ObreNex;

/// <summary>
/// Runs after the post-database mod loader stage, so the rifle template exists when it is cloned.
/// </summary>
[Injectable(TypePriority = OnLoadOrder.PostDBModLoader + 1)]
public class CustomItemServiceVss300(
    ISptLogger<CustomItemServiceVss300> logger,
    CustomItemService customItemService) : IOnLoad
{
    public Task OnLoad()
    {
        // Flea and handbook prices are both 47500 roubles, and only the "en" locale is supplied.
        // Overridden properties replace the clone's values, and the rest are inherited from the
        // cloned rifle, including its slots.
        var newItem = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.MARKSMANRIFLE_VSS_VINTOREZ_9X39_SPECIAL_SNIPER_RIFLE,
            ParentId = "5447b6194bdc2d67278b4567", // parentId - combat weapon marksman
            NewId = "6988eb63a6cdcf1b07062938",
            FleaPriceRoubles = 47500,
            HandbookPriceRoubles = 47500,
            HandbookParentId = "5b5f791486f774093f2ed3be", // parentId - weapon VSS MARKSMAN RIFLE
            Locales = new Dictionary<string, LocaleDetails>
            {
                {
                    "en", new LocaleDetails
                    {
                        Name = "VSS Vintorez .300Blk Conversion Special Sniper Rifle",
                        ShortName = "VSS300",
                        Description = "A VSS Vintorez SSR captured by UNTAR forces and converted to fire more readily available .300Blk cartridges."
                    }
                }
            },

            // Item.Properties passthrough from Item to Clone - SEE: Items.json
            OverrideProperties = new TemplateItemProperties
            {
                Chambers =
                [
                    new Slot
                    {
                        // Replacing the Chambers list swaps which rounds can sit in the chamber.
                        // AmmoCaliber below is changed alongside it so the two stay consistent.
                        Name = "patron_in_weapon",
                        Id = "57838bcf2459774a26674906",
                        Parent = "57838ad32459774a17445cd2",
                        Properties = new SlotProperties
                        {
                            Filters =
                            [
                                new SlotFilter
                                {
                                    // The same six ids as the magazine filter in the Vss300Mag
                                    // file. DefAmmo is the last entry here and must stay in the
                                    // list.
                                    Filter =
                                    [
                                        "5fbe3ffdf8b6a877a729ea82",
                                        "5fd20ff893a8961fc660a954",
                                        "619636be6db0f2477964e710",
                                        "6196364158ef8c428c287d9f",
                                        "6196365d58ef8c428c287da1",
                                        "64b8725c4b75259c590fa899",
                                    ]
                                }
                            ]
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "55d4af244bdc2d962f8b4571",
                    },
                ],
                AmmoCaliber = "Caliber762x35",
                RepairCost = 250,
                RecoilForceBack = 300,
                RecoilForceUp = 90,
                DefAmmo = "64b8725c4b75259c590fa899",
                BFirerate = 885,
                Weight = 1.02,
                CoolFactorGun = 3,   // set to 3°C
                CoolFactorGunMods = 1.1,   // set to 1.1°C
                HeatFactorGun = 1.02,   // set to 1.02°C
                CanSellOnRagfair = true,
                HeatFactorByShot = 1.7,   // set to 1.7°C
                SingleFireRate = 500,
                CenterOfImpact = .09,
                BaseMalfunctionChance = .11
            }
        };

        // Runs synchronously, so the rifle is registered before OnLoad returns.
        customItemService.CreateItemFromClone(newItem);

        return Task.CompletedTask;
    }
}

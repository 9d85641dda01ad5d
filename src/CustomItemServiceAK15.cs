/*
 * Registers one new assault rifle at server start by cloning an existing rifle template and
 * overriding its caliber, chamber contents, recoil, heat, fire-rate and accuracy values. OnLoad
 * builds a single NewItemFromCloneDetails and passes it to the injected CustomItemService, which
 * copies the template under NewId and applies the overrides. The class keeps no state, and no
 * other class here refers to this item's NewId.
 */
using SPTarkov.DI.Annotations;
using SPTarkov.Server.Core.DI;
using SPTarkov.Server.Core.Models.Spt.Mod;
using SPTarkov.Server.Core.Models.Utils;
using SPTarkov.Server.Core.Services.Mod;
using SPTarkov.Server.Core.Models.Eft.Common.Tables;

namespace _ObreNex;

/// <summary>
/// This priority puts the loader after the post-database mod loader stage, so the template being
/// cloned is already loaded when OnLoad runs.
/// </summary>
[Injectable(TypePriority = OnLoadOrder.PostDBModLoader + 1)]
public class CustomItemServiceAK15(
    ISptLogger<CustomItemServiceAK15> logger,
    CustomItemService customItemService) : IOnLoad
{
    public Task OnLoad()
    {
        // Flea and handbook prices are both 55000 roubles, and only the "en" locale is supplied.
        // Properties set in OverrideProperties replace those on the clone, and everything left
        // unset keeps the cloned rifle's values.
        var newItem = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.ASSAULTRIFLE_KALASHNIKOV_AK12_545X39_ASSAULT_RIFLE,
            ParentId = "5447b5f14bdc2d61278b4567", // parentId - assault rifles
            NewId = "69883728d48b4b1e24a3a0de",
            FleaPriceRoubles = 55000,
            HandbookPriceRoubles = 55000,
            HandbookParentId = "5b5f78fc86f77409407a7f90", // parentId - Assault Rifles
            Locales = new Dictionary<string, LocaleDetails>
            {
                {
                    "en", new LocaleDetails
                    {
                        Name = "Kalashnikov AK-15 7.62x39mm Assault Rifle",
                        ShortName = "AK-15",
                        Description = "The Kalashnikov AK-12 7.62x39mm automatic rifle is a evolution of the AKM platform based on the AK-12, intending to provide uprated performance in the field incorporating improved technologies."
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
                        // The whole Chambers list is replaced, so this single patron_in_weapon
                        // slot alone decides which rounds the new rifle can chamber.
                        Name = "patron_in_weapon",
                        Id = "5ac66d725acfc43b321d4b62",
                        Parent = "5ac66d725acfc43b321d4b60",
                        Properties = new SlotProperties
                        {
                            Filters =
                            [
                                new SlotFilter
                                {
                                    // DefAmmo further down must stay one of these nine ids so the
                                    // default round fits the chamber. It is currently the first
                                    // entry.
                                    Filter =
                                    [
                                        "59e0d99486f7744a32234762",
                                        "59e4d3d286f774176a36250a",
                                        "5656d7c34bdc2d9d198b4587",
                                        "59e4cf5286f7741778269d8a",
                                        "59e4d24686f7741776641ac7",
                                        "601aa3d2b2bcb34913271e6d",
                                        "64b7af5a8532cf95ee0a0dbd",
                                        "64b7af434b75259c590fa893",
                                        "64b7af734b75259c590fa895",
                                    ]
                                }
                            ]
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "55d4af244bdc2d962f8b4571",
                    },
                ],
                AmmoCaliber = "Caliber762x39",
                RecoilForceBack = 325,
                RecoilForceUp = 115,
                DefAmmo = "59e0d99486f7744a32234762",  // set to PS gs
                BFirerate = 700,
                Weight = 2.67,   // set to 2.67 kg
                CoolFactorGun = 3.2,   // set to 3.2
                CoolFactorGunMods = 1.001,   // set to 1.001
                HeatFactorGun = 0.96,   // set to 0.96
                HeatFactorByShot = 1.32,   // set to 1.32
                SingleFireRate = 500,
                CenterOfImpact = 0.048,
                BaseMalfunctionChance = .105
            }
        };

        // Runs synchronously inside OnLoad, so the new item exists in the database before the
        // completed task is returned.
        customItemService.CreateItemFromClone(newItem);

        // No asynchronous work is done, so an already-completed task meets the IOnLoad contract.
        return Task.CompletedTask;
    }
}

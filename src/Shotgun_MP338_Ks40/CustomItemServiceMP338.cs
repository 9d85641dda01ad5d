/*
 * Adds a pump-action rifle template by cloning the stock MP-133 12-gauge shotgun. It overrides the
 * chamber, caliber, recoil, weight, accuracy, heat, velocity and audible distance. Its chamber
 * accepts four cartridge ids, the same four that CustomItemServiceMP338Mag allows in the tube
 * magazine. OnLoad builds the details, calls CreateItemFromClone once and returns a completed
 * task.
 */
using SPTarkov.DI.Annotations;
using SPTarkov.Server.Core.DI;
using SPTarkov.Server.Core.Models.Common;
using SPTarkov.Server.Core.Models.Eft.Common;
using SPTarkov.Server.Core.Models.Eft.Common.Tables;
using SPTarkov.Server.Core.Models.Spt.Mod;
using SPTarkov.Server.Core.Models.Utils;
using SPTarkov.Server.Core.Services.Mod;

namespace _ObreNex;
[Injectable(TypePriority = 400001)]
public class CustomItemServiceMP338(ISptLogger<CustomItemServiceMP338> logger, CustomItemService customItemService) : IOnLoad
{
    public Task OnLoad()
    {
        // Flea and handbook prices are both 30000 roubles. NewId must be unique among all
        // templates, including the other templates registered in this set.
        var newItemDetails = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.SHOTGUN_MP133_12GA_PUMPACTION,
            ParentId = "5447b6254bdc2dc3278b4568",
            FleaPriceRoubles = 30000,
            HandbookPriceRoubles = 30000,
            HandbookParentId = "5b5f798886f77447ed5636b5",
            NewId = "6990a217bc87b5009f1b5277",
            Locales = new Dictionary<string, LocaleDetails>
            {
                {
                    "en", new LocaleDetails
                    {
                        Name = "MP-338 Pump Action Rifle",
                        ShortName = "MP338",
                        Description = "A Pump Action Rifle based on the MP 12 gauge platform, utilizing a reinforced receiver with improved machining to handle the .338 Lapua Magnum Cartridge.",
                    }
                }
            },
            OverrideProperties = new TemplateItemProperties
            {
                Chambers = [
                    new Slot
                    {
                        // Id and Parent are given literally here and differ from the KS-40
                        // chamber's values, while Prototype is the same id in both weapons.
                        Name = "patron_in_weapon",
                        Id = "56eaa97bd2720bf2698b4574",
                        Parent = "54491c4f4bdc2db1078b4568",
                        
                        Properties = new SlotProperties
                        {
                            Filters = [
                                new SlotFilter
                                {
                                    // DefAmmo below, 5fc275cf85fd526b824a571a, is the second
                                    // entry, so the default round fits this chamber. The
                                    // magazine's filter repeats these four ids.
                                    Filter = [
                                        "5fc382a9d724d907e2077dab",
                                        "5fc275cf85fd526b824a571a",
			                            "5fc382c1016cce60e8341b20",
			                            "5fc382b6d6fa9c00c571bbc3"
                                    ]
                                }
                            ]
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "55d4af244bdc2d962f8b4571"
                        
                    }
                ],
                
                AmmoCaliber = "Caliber86x70",
                RepairCost = 250,
                RecoilForceBack = 1320,
                RecoilForceUp = 665,
                DefAmmo = "5fc275cf85fd526b824a571a",
                Ergonomics = 17,
                Weight = 2,
                CanSellOnRagfair = true,
                BaseMalfunctionChance = 0.09,
                CenterOfImpact = 0.025,
                HeatFactorByShot = 6.1,
                Velocity = 1.75,
                BHearDist = 175
            },
        };
        // Values set in OverrideProperties, such as Velocity 1.75, Weight 2 and CenterOfImpact
        // 0.025, overwrite the cloned MP-133 values. Everything not set stays as it was in the
        // clone.
        customItemService.CreateItemFromClone(newItemDetails);
        return Task.CompletedTask;
    }
}

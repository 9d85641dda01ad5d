/*
 * Registers a new weapon template at server load by cloning the stock KS-23M pump-action and
 * overriding its chamber, caliber, recoil, ergonomics, repair cost and malfunction chance. OnLoad
 * builds one NewItemFromCloneDetails, hands it to CustomItemService.CreateItemFromClone and
 * returns an already completed task, so all of the work happens synchronously inside the load
 * hook. The chamber filter matches the cartridge filter in CustomItemServiceKs40Mag, so the weapon
 * and its magazine cap accept the same cartridge ids.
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
/// <summary>
/// Every loader class in this set carries the same TypePriority value, so this attribute alone does
/// not order them relative to each other.
/// </summary>
[Injectable(TypePriority = 400001)]
public class CustomItemServiceKs40(ISptLogger<CustomItemServiceKs40> logger, CustomItemService customItemService) : IOnLoad
{
    public Task OnLoad()
    {
        // Flea and handbook prices are both 75000 roubles, and only an "en" locale is supplied.
        // NewId becomes the new template's id, so it must not collide with any existing template
        // id.
        var newItemDetails = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.SHOTGUN_TOZ_KS23M_23X75MM_PUMPACTION,
            ParentId = "5447bedf4bdc2d87278b4568",
            FleaPriceRoubles = 75000,
            HandbookPriceRoubles = 75000,
            HandbookParentId = "5b5f79d186f774093f2ed3c2",
            NewId = "69920ef71fed54ed6b90f4e3",
            Locales = new Dictionary<string, LocaleDetails>
            {
                {
                    "en", new LocaleDetails
                    {
                        Name = "TOZ KS-40 Pump Action Grenade Launcher",
                        ShortName = "KS-40",
                        Description = "A KS Pump Action Platform capable of firing both UNTAR 40mm Grenades and BEAR 40mm VOG grenades. Total Capacity of 1 + 1.",
                    }
                }
            },
            OverrideProperties = new TemplateItemProperties
            {
                Chambers = [
                    new Slot
                    {
                        // This is the only chamber slot. Because Required is false the weapon can
                        // exist with an empty chamber. The filter below is the full set of
                        // template ids the slot accepts.
                        Name = "patron_in_weapon",
                        Id = "5e848cc2988a8701445df1ef",
                        Parent = "5e848cc2988a8701445df1e8",
                        
                        Properties = new SlotProperties
                        {
                            Filters = [
                                new SlotFilter
                                {
                                    // DefAmmo further down, 5ede47405b097655935d7d16, is the fifth
                                    // entry here. Keeping the default round inside this list means
                                    // the weapon's default ammunition also fits its own chamber.
                                    Filter = [
                                        "5ede474b0c226a66f5402622",
			                            "5ede475b549eed7c6d5c18fb",
			                            "5ede4739e0350d05467f73e8",
			                            "5f0c892565703e5c461894e9",
			                            "5ede47405b097655935d7d16",
			                            "5ede475339ee016e8c534742",
			                            "5ede47641cf3836a88318df1",
			                            "5656eb674bdc2d35148b457c"
                                    ]
                                }
                            ]
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "55d4af244bdc2d962f8b4571"
                        
                    }
                ],
                
                AmmoCaliber = "Caliber40x46",
                RepairCost = 250,
                RecoilForceBack = 431,
                RecoilForceUp = 200,
                DefAmmo = "5ede47405b097655935d7d16",
                Ergonomics = 20,
                CanSellOnRagfair = true,
                BaseMalfunctionChance = 0.105
                
            },
        };
        // Properties not set in OverrideProperties keep the values of the cloned template, so any
        // stat not listed above comes from the source weapon.
        customItemService.CreateItemFromClone(newItemDetails);
        return Task.CompletedTask;
    }
}

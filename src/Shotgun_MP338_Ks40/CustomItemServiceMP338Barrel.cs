/*
 * Adds a 750 mm barrel template, cloned from the stock MP-133 ribbed 750 mm barrel, with two
 * attachment slots and its own handling modifiers. The muzzle slot accepts nine template ids and
 * the mount slot accepts two. CustomItemServiceMP338BarrelNoRib defines the same muzzle slot, with
 * the same Id, Parent and filter, but has no mount slot and carries smaller penalties. OnLoad
 * assembles the details, passes them to CreateItemFromClone and returns a completed task.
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
public class CustomItemServiceMP338Barrel(ISptLogger<CustomItemServiceMP338Barrel> logger, CustomItemService customItemService) : IOnLoad
{
    public Task OnLoad()
    {
        // ParentId and HandbookParentId are shared with the no-rib barrel, so both barrels sit
        // under the same parent and handbook entry. Prices are 10000 roubles in each place.
        var newItemDetails = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.BARREL_MP133_12GA_750MM_BARREL_WITH_RIB,
            ParentId = "555ef6e44bdc2de9068b457e",
            FleaPriceRoubles= 10000,
            HandbookPriceRoubles = 10000,
            HandbookParentId = "5b5f75c686f774094242f19f",
            NewId = "6990e147bc87b5009f1b5279",
            Locales = new Dictionary<string, LocaleDetails>
            {
                {
                    "en", new LocaleDetails
                    {
                        Name = "MP-338 750mm Barrel with Rib Reinforcement",
                        ShortName = "750mmRib",
                        Description = "A 750mm .338 caliber rifle barrel reinforced with a rib for use in the MP-338.",
                    }
                }
            },
            OverrideProperties = new TemplateItemProperties
            {
                Slots = [
                    new Slot
                    {
                        // Both slots name the same Parent and Prototype ids. Neither slot is
                        // required, so the barrel is valid with nothing attached.
                        Name = "mod_muzzle",
                        Id = "56e315d5d2720b5d058b456a",
                        Parent = "5608379a4bdc2d26448b4569",
                        
                        Properties = new SlotProperties
                        {
                            Filters = [
                                new SlotFilter
                                {
                                    // These are the same nine ids, in the same order, as in the
                                    // no-rib barrel's muzzle slot. Editing one list without the
                                    // other makes the two barrels accept different muzzle devices.
                                    Filter = [
                                        "62812081d23f207deb0ab216",
                                        "612e0d81290d254f5e6b291a",
                                        "5fc23636016cce60e8341b05",
                                        "673f3ef1259f5945d70e43a8",
                                        "673f0b36536d64240f01acd6",
                                        "5caf17c9ae92150b30006be1",
                                        "5caf187cae92157c28402e43",
                                        "5b363dea5acfc4771e1c5e7e",
			                            "5c0111ab0db834001966914d"
                                    ]
                                }
                            ]
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "55d30c4c4bdc2db4468b457e"
                        
                        
                    },
                    new Slot
                    {
                        Name = "mod_mount",
                        Id = "5dfe40b6fca8e055d15b75ad",
                        Parent = "5608379a4bdc2d26448b4569",
                        
                        Properties = new SlotProperties
                        {
                            Filters = [
                                new SlotFilter
                                {
                                    // The mount slot takes these two ids. This slot is the one the
                                    // no-rib barrel lacks.
                                    Filter = [
                                        "609b9e31506cf869cf3eaf41",
                                        "5dfe14f30b92095fd441edaf"
                                    ]
                                }
                            ]
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "55d30c4c4bdc2db4468b457e"
                    },
                ],
                Ergonomics = -12,
                Recoil = -8,
                Velocity = 5.2,
                Weight = 2,
                CenterOfImpact = 0.02
                
            },
        };
        // Compared with the no-rib barrel, Ergonomics is -12 instead of -8, Recoil -8 instead of
        // -4, Weight 2 instead of 1.5 and CenterOfImpact 0.02 instead of 0.025. Velocity is 5.2 in
        // both.
        customItemService.CreateItemFromClone(newItemDetails);
        return Task.CompletedTask;
    }
}

/*
 * Registers a five-round revolver cylinder at server start by cloning an existing cylinder
 * magazine template. The clone's slot, cartridge, ergonomics, recoil, weight and flea-sale
 * properties are overridden. OnLoad builds one NewItemFromCloneDetails and passes it to the
 * injected CustomItemService, which copies the template under NewId and applies the overrides. The
 * five camora slots and the cartridges slot all accept the same eleven template ids, and the
 * cartridges MaxCount matches the number of camora slots. A change to the accepted rounds
 * therefore has to be made in all six filter lists.
 */
using SPTarkov.DI.Annotations;
using SPTarkov.Server.Core.DI;
using SPTarkov.Server.Core.Models.Spt.Mod;
using SPTarkov.Server.Core.Models.Utils;
using SPTarkov.Server.Core.Services.Mod;
using SPTarkov.Server.Core.Models.Eft.Common.Tables;

namespace _ObreNex;

/// <summary>
/// Runs after the post-database mod loader stage, so the cylinder template being cloned is already
/// loaded when OnLoad runs.
/// </summary>
[Injectable(TypePriority = OnLoadOrder.PostDBModLoader + 1)]
public class CustomItemServiceRsh20Cylinder(
    ISptLogger<CustomItemServiceRsh20Cylinder> logger,
    CustomItemService customItemService) : IOnLoad
{
    /// <summary>
    /// Does all its work synchronously. Nothing needs to run before it except the database load
    /// implied by the priority.
    /// </summary>
    public Task OnLoad()
    {
        // Flea and handbook prices are both 3000 roubles, and only the "en" locale is given.
        // Properties set under OverrideProperties replace those on the cloned cylinder, and
        // anything unset keeps the template's value. Slots and Cartridges are assigned as whole
        // lists, so every slot the cylinder should have must be listed here. CanSellOnRagfair is
        // set explicitly, so the item can be listed on the flea market whatever the template says.
        var newItem = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.MAGAZINE_127X55_RSH12_CYL_5RND,
            ParentId = "610720f290b75a49ff2e5e25", // parentId - Mods
            NewId = "69881c70d48b4b1e24a3a0dd",
            FleaPriceRoubles = 3000,
            HandbookPriceRoubles = 3000,
            HandbookParentId = "5b5f754a86f774094242f19b", // parentId - Mods
            Locales = new Dictionary<string, LocaleDetails>
            {
                {
                    "en", new LocaleDetails
                    {
                        Name = "RSh-20 20 Gauge 5-Round Cylinder",
                        ShortName = "RSh 20g Cyl",
                        Description = "A RSh-Frame revolver cylinder that is chambered for 20/70 Gauge shotshells. 5-Shell capacity."
                    }
                }
            },

            // Item.Properties passthrough from Item to Clone - SEE: Items.json
            OverrideProperties = new TemplateItemProperties
            {
                Slots =
                    [
                        new Slot()
                        {
                        // First of five camora slots, one per round the cylinder holds. All five
                        // share the same Parent and the same Prototype, and each has its own Id. A
                        // new camora needs a fresh Id and the same filter as the others.
                        Name = "camora_000",
                        Id = "633ec6ee025b096d320a3b16",
                        Parent = "633ec6ee025b096d320a3b15",
                        Properties = new SlotProperties()
                        {
                            Filters = [
                                new SlotFilter()
                                {
                                    // Eleven accepted template ids. The same list appears, in the
                                    // same order, in every camora slot and in the cartridges slot
                                    // below, so all six copies have to be edited together.
                                    Filter =
                                        [
                                            "5a38ebd9c4a282000d722a5b",
                                            "5d6e695fa4b936359b35d852",
                                            "5d6e69b9a4b9361bc8618958",
                                            "5d6e69c7a4b9360b6c0d54e4",
                                            "5d6e6a5fa4b93614ec501745",
                                            "5d6e6a53a4b9361bd473feec",
                                            "5d6e6a42a4b9364f07165f52",
                                            "5d6e6a05a4b93618084f58d0",
                                            "6601380580e77cfd080e3418",
                                            "660137d8481cc6907a0c5cda",
                                            "660137ef76c1b56143052be8"
                                        ]
                                }
                            ]
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "55d4af244bdc2d962f8b4571",

                        },
                        new Slot()
                        {
                        Name = "camora_001",
                        Id = "633ec6ee025b096d320a3b17",
                        Parent = "633ec6ee025b096d320a3b15",
                        Properties = new SlotProperties()
                        {
                            Filters = [
                                new SlotFilter()
                                {
                                    // Second camora slot. It matches camora_000 except for its
                                    // Name and Id, including the full eleven-id filter.
                                    Filter =
                                        [
                                            "5a38ebd9c4a282000d722a5b",
                                            "5d6e695fa4b936359b35d852",
                                            "5d6e69b9a4b9361bc8618958",
                                            "5d6e69c7a4b9360b6c0d54e4",
                                            "5d6e6a5fa4b93614ec501745",
                                            "5d6e6a53a4b9361bd473feec",
                                            "5d6e6a42a4b9364f07165f52",
                                            "5d6e6a05a4b93618084f58d0",
                                            "6601380580e77cfd080e3418",
                                            "660137d8481cc6907a0c5cda",
                                            "660137ef76c1b56143052be8"
                                        ]
                                }
                            ]
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "55d4af244bdc2d962f8b4571",

                        },
                        new Slot()
                        {
                        Name = "camora_002",
                        Id = "633ec6ee025b096d320a3b18",
                        Parent = "633ec6ee025b096d320a3b15",
                        Properties = new SlotProperties()
                        {
                            Filters = [
                                new SlotFilter()
                                {
                                    // Third camora slot, with the same eleven ids as the other
                                    // camoras. Only its Name and Id differ.
                                    Filter =
                                        [
                                            "5a38ebd9c4a282000d722a5b",
                                            "5d6e695fa4b936359b35d852",
                                            "5d6e69b9a4b9361bc8618958",
                                            "5d6e69c7a4b9360b6c0d54e4",
                                            "5d6e6a5fa4b93614ec501745",
                                            "5d6e6a53a4b9361bd473feec",
                                            "5d6e6a42a4b9364f07165f52",
                                            "5d6e6a05a4b93618084f58d0",
                                            "6601380580e77cfd080e3418",
                                            "660137d8481cc6907a0c5cda",
                                            "660137ef76c1b56143052be8"
                                        ]
                                }
                            ]
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "55d4af244bdc2d962f8b4571",

                        },
                        new Slot()
                        {
                        Name = "camora_003",
                        Id = "633ec6ee025b096d320a3b19",
                        Parent = "633ec6ee025b096d320a3b15",
                        Properties = new SlotProperties()
                        {
                            Filters = [
                                new SlotFilter()
                                {
                                    // Fourth camora slot, with the same eleven ids as the other
                                    // camoras. Only its Name and Id differ.
                                    Filter =
                                        [
                                            "5a38ebd9c4a282000d722a5b",
                                            "5d6e695fa4b936359b35d852",
                                            "5d6e69b9a4b9361bc8618958",
                                            "5d6e69c7a4b9360b6c0d54e4",
                                            "5d6e6a5fa4b93614ec501745",
                                            "5d6e6a53a4b9361bd473feec",
                                            "5d6e6a42a4b9364f07165f52",
                                            "5d6e6a05a4b93618084f58d0",
                                            "6601380580e77cfd080e3418",
                                            "660137d8481cc6907a0c5cda",
                                            "660137ef76c1b56143052be8"
                                        ]
                                }
                            ]
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "55d4af244bdc2d962f8b4571",

                        },
                        new Slot()
                        {
                        Name = "camora_004",
                        Id = "633ec6ee025b096d320a3b1a",
                        Parent = "633ec6ee025b096d320a3b15",
                        Properties = new SlotProperties()
                        {
                            Filters = [
                                new SlotFilter()
                                {
                                    // Fifth and last camora slot. Keeping the number of camoras
                                    // equal to MaxCount in the cartridges slot means five rounds
                                    // in the cylinder pair with five chambers.
                                    Filter =
                                        [
                                            "5a38ebd9c4a282000d722a5b",
                                            "5d6e695fa4b936359b35d852",
                                            "5d6e69b9a4b9361bc8618958",
                                            "5d6e69c7a4b9360b6c0d54e4",
                                            "5d6e6a5fa4b93614ec501745",
                                            "5d6e6a53a4b9361bd473feec",
                                            "5d6e6a42a4b9364f07165f52",
                                            "5d6e6a05a4b93618084f58d0",
                                            "6601380580e77cfd080e3418",
                                            "660137d8481cc6907a0c5cda",
                                            "660137ef76c1b56143052be8"
                                        ]
                                }
                            ]
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "55d4af244bdc2d962f8b4571",

                        },
                    ],
                Ergonomics = 0, 
                Recoil = 0,
                Cartridges =
                    [
                        new Slot()
                        {
                        // The cartridges slot holds up to 5 rounds, the same count as the five
                        // camora slots above. It uses a different Prototype from the camoras but
                        // shares their Parent. Raising MaxCount without adding matching camora_00N
                        // slots would let the cylinder hold more rounds than it has chambers.
                        Name = "cartridges",
                        Id = "633ec6ee025b096d320a3b1c",
                        Parent = "633ec6ee025b096d320a3b15",
                        MaxCount = 5,
                        Properties = new SlotProperties()
                        {
                            Filters = [
                                new SlotFilter()
                                {
                                    // Same eleven ids as each camora filter. A round accepted here
                                    // but missing from a camora list could be loaded but not
                                    // placed in that chamber.
                                    Filter =
                                        [
                                            "5a38ebd9c4a282000d722a5b",
                                            "5d6e695fa4b936359b35d852",
                                            "5d6e69b9a4b9361bc8618958",
                                            "5d6e69c7a4b9360b6c0d54e4",
                                            "5d6e6a5fa4b93614ec501745",
                                            "5d6e6a53a4b9361bd473feec",
                                            "5d6e6a42a4b9364f07165f52",
                                            "5d6e6a05a4b93618084f58d0",
                                            "6601380580e77cfd080e3418",
                                            "660137d8481cc6907a0c5cda",
                                            "660137ef76c1b56143052be8"
                                        ]
                                }
                            ]
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "5748538b2459770af276a261",
                        }
                    ],
                Weight = 0.6,
                CanSellOnRagfair = true
            }
        };
        // Runs synchronously, so the cylinder is registered before OnLoad returns.
        customItemService.CreateItemFromClone(newItem);

        // No asynchronous work is done, so an already-completed task satisfies IOnLoad.
        return Task.CompletedTask;
    }
}

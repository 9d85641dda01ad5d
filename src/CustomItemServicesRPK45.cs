/*
 * Adds an RPK-45 family of items when the server loads: a light machine gun cloned from the
 * RPK-16, two 50-round box magazines, a 150-round drum and a 22-inch barrel, each cloned from an
 * existing 5.45x39 template. Every class follows the same path: the loader injects
 * CustomItemService and calls OnLoad, and OnLoad builds one NewItemFromCloneDetails and passes it
 * to CreateItemFromClone. The classes share no state. They are linked only by the template ids
 * they repeat: the same five cartridge ids appear in the rifle chamber and in all three magazine
 * cartridge slots, so those lists must be edited together.
 */
using SPTarkov.DI.Annotations;
using SPTarkov.Server.Core.DI;
using SPTarkov.Server.Core.Models.Utils;
using SPTarkov.Server.Core.Services.Mod;
using SPTarkov.Server.Core.Models.Eft.Common.Tables;
using SPTarkov.Server.Core.Models.Common;
using SPTarkov.Server.Core.Models.Spt.Mod;
using System.Collections.Generic;
using System.Threading.Tasks;
using SPTarkov.Server.Core.Models.Enums;

namespace _ObreNex;

/// <summary>
/// The class uses the same scoped lifetime and TypePriority 400001 as the other item classes.
/// Nothing here makes the rifle load before its magazines or barrel.
/// </summary>
[Injectable(InjectionType.Scoped, null, int.MaxValue, TypePriority = 400001)]
public class CustomItemServiceRPK45(
    ISptLogger<CustomItemServiceRPK45> logger,
    CustomItemService customItemService) : IOnLoad
{
    public Task OnLoad()
    {
        // The gun is cloned from the RPK-16 template and moved to .45 ACP. The caliber string, the
        // chamber filter and DefAmmo change together, with a firerate of 750 and a weight of 0.95.
        // Unlike the CFB357 definition, it sets no WeapFireType.
        var rpk45 = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.MACHINEGUN_RPK16_545X39_LIGHT_MACHINE_GUN,
            ParentId = "5447bed64bdc2d97278b4568",
            NewId = "698bca730ada973cf48327a4",
            FleaPriceRoubles = 30000,
            HandbookPriceRoubles = 30000,
            HandbookParentId = "5b5f79a486f77409407a7f94",
            Locales = new Dictionary<string, LocaleDetails> {
                { "en", new LocaleDetails {
                    Name = "RPK-45 .45ACP Light Machine Gun",
                    ShortName = "RPK45",
                    Description = "A RPK-16 LMG converted to fire .45 ACP leading to a lighter, easier to handle platform and higher fire rate."
                } }
            },
            OverrideProperties = new TemplateItemProperties
            {
                // the weapon chambering should be right
                Chambers = [
                    new Slot {
                        // The chamber filter below holds five ids. Only the second one is
                        // labelled, and it is the id DefAmmo points to, so the default round stays
                        // inside the accepted set.
                        Name = "patron_in_weapon",
                        Id = "5beed0f50db834001c062b14",
                        Parent = "5beed0f50db834001c062b12",
                        Properties = new SlotProperties {
                            Filters = [
                                new SlotFilter {
                                    // This same five-id list is repeated in both 50-round
                                    // magazines and in the drum. A cartridge added here but not
                                    // there would pass the chamber filter but not those magazine
                                    // slots.
                                    Filter = [
                                        "5e81f423763d9f754677bf2e",
                                    "5efb0cabfb3e451d70735af5", // .45 ACP
                                    "5efb0fc6aeb21837e749c801",
                                    "5efb0d4f4bc50b58e81710f3",
                                    "5ea2a8e200685063ec28c05a",
                                    ]
                                }
                            ]
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "55d4af244bdc2d962f8b4571",
                    }
                ],
                AmmoCaliber = "Caliber1143x23ACP",
                RepairCost = 250,
                RecoilForceBack = 275,
                RecoilForceUp = 85,
                DefAmmo = "5efb0cabfb3e451d70735af5", // .45 ACP
                BFirerate = 750,
                Ergonomics = 65,
                Weight = 0.95,
                Width = 1,
                CenterOfImpact = 0.045,
                CanSellOnRagfair = true,
                BaseMalfunctionChance = 0.075,  // a reasonably high malfunction rate due to the magazine

            },
        };

        // The registration result is unused. Nothing is awaited, so the task is already complete
        // when returned.
        customItemService.CreateItemFromClone(rpk45);
        return Task.CompletedTask;
    }
}

/// <summary>
/// Defines the 50-round box magazine cloned from the 6L26 template. It differs from the Classic
/// class only in the source template, NewId and display text. All prices, slot data and handling
/// values are identical.
/// </summary>
[Injectable(InjectionType.Scoped, null, int.MaxValue, TypePriority = 400001)]
public class CustomItemServiceRPK45SmallMag(
    ISptLogger<CustomItemServiceRPK45SmallMag> logger,
    CustomItemService customItemService) : IOnLoad
{
    public Task OnLoad()
    {
        // Both prices are 5500 roubles. CheckTimeModifier and LoadUnloadModifier are each -10
        // here, while the drum uses 0 and +10.
        var rpk45SmallMag = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.MAGAZINE_545X39_6L26_45RND,
            ParentId = "5448bc234bdc2d3c308b4569",
            NewId = "698bce9a0ada973cf48327a6",
            FleaPriceRoubles = 5500,
            HandbookPriceRoubles = 5500,
            HandbookParentId = "5b5f754a86f774094242f19b",
            Locales = new Dictionary<string, LocaleDetails> {
                { "en", new LocaleDetails {
                    Name = "RPK-45 50 Round Magazine",
                    ShortName = "RPK45SM",
                    Description = "A 6L26 Magazine modified to feed 50 .45 ACP cartridges reliably. Lighter, smaller, and easier to handle than the base version."
                } }
            },
            OverrideProperties = new TemplateItemProperties
            {
                Cartridges = [
                    new Slot {
                        // MaxCount 50 sets the capacity. The slot Id and Parent strings are the
                        // same in the Classic magazine, so both box magazines carry identical
                        // cartridge slot data.
                        Name = "cartridges",
                        Id = "57487c0a2459771f6d7b4341",
                        Parent = "55d481904bdc2d8c2f8b456a",
                        MaxCount = 50,
                        Properties = new SlotProperties {
                            Filters = [
                                new SlotFilter {
                                    // These are the same five cartridge ids as the RPK-45 chamber
                                    // filter. Keep the lists aligned.
                                    Filter = [
                                        "5e81f423763d9f754677bf2e",
                                    "5efb0cabfb3e451d70735af5", // .45 ACP
                                    "5efb0fc6aeb21837e749c801",
                                    "5efb0d4f4bc50b58e81710f3",
                                    "5ea2a8e200685063ec28c05a",
                                    ]
                                }
                            ]
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "5748538b2459770af276a261",
                    }
                ],
                CheckTimeModifier = -10,
                Ergonomics = 0,
                ExtraSizeDown = 0,
                Height = 2,
                LoadUnloadModifier = -10,
                Weight = 0.2,
                DurabilityBurnModificator = 0.8
            },
        };

        // The registration result is discarded, and OnLoad returns an already completed task.
        customItemService.CreateItemFromClone(rpk45SmallMag);
        return Task.CompletedTask;
    }
}

/// <summary>
/// Defines the Classic 50-round magazine, cloned from the 6L18 template instead of 6L26. Everything
/// else copies CustomItemServiceRPK45SmallMag, so an edit to one leaves the two out of step unless
/// it is repeated in the other.
/// </summary>
[Injectable(InjectionType.Scoped, null, int.MaxValue, TypePriority = 400001)]
public class CustomItemServiceRPK45SmallMagClassic(
    ISptLogger<CustomItemServiceRPK45SmallMagClassic> logger,
    CustomItemService customItemService) : IOnLoad
{
    public Task OnLoad()
    {
        // Only ItemTplToClone, NewId and the locale text set this definition apart from the 6L26
        // variant. The handbook parent and both 5500-rouble prices match.
        var rpk45SmallMagClassic = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.MAGAZINE_545X39_6L18_45RND,
            ParentId = "5448bc234bdc2d3c308b4569",
            NewId = "698d36901405162f7a0faef9",
            FleaPriceRoubles = 5500,
            HandbookPriceRoubles = 5500,
            HandbookParentId = "5b5f754a86f774094242f19b",
            Locales = new Dictionary<string, LocaleDetails> {
                { "en", new LocaleDetails {
                    Name = "RPK-45 50 Round Magazine (Classic)",
                    ShortName = "RPK45SMC",
                    Description = "A 6L18 Magazine modified to feed 50 .45 ACP cartridges reliably. Lighter, smaller, and easier to handle than the base version."
                } }
            },
            OverrideProperties = new TemplateItemProperties
            {
                Cartridges = [
                    new Slot {
                        // The capacity, slot Id, Parent and Prototype are copied verbatim from the
                        // 6L26 variant.
                        Name = "cartridges",
                        Id = "57487c0a2459771f6d7b4341",
                        Parent = "55d481904bdc2d8c2f8b456a",
                        MaxCount = 50,
                        Properties = new SlotProperties {
                            Filters = [
                                new SlotFilter {
                                    // This is again the shared five-id cartridge list, so it must
                                    // change whenever the chamber filter does.
                                    Filter = [
                                        "5e81f423763d9f754677bf2e",
                                    "5efb0cabfb3e451d70735af5", // .45 ACP
                                    "5efb0fc6aeb21837e749c801",
                                    "5efb0d4f4bc50b58e81710f3",
                                    "5ea2a8e200685063ec28c05a",
                                    ]
                                }
                            ]
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "5748538b2459770af276a261",
                    }
                ],
                CheckTimeModifier = -10,
                Ergonomics = 0,
                ExtraSizeDown = 0,
                Height = 2,
                LoadUnloadModifier = -10,
                Weight = 0.2,
                DurabilityBurnModificator = 0.8
            },
        };

        // The result is unused, as in the other item classes.
        customItemService.CreateItemFromClone(rpk45SmallMagClassic);
        return Task.CompletedTask;
    }
}

/// <summary>
/// Defines the drum magazine, cloned from the RPK-16 95-round drum and raised to 150 rounds.
/// </summary>
[Injectable(InjectionType.Scoped, null, int.MaxValue, TypePriority = 400001)]
public class CustomItemServiceRPK45LargeMag(
    ISptLogger<CustomItemServiceRPK45LargeMag> logger,
    CustomItemService customItemService) : IOnLoad
{
    public Task OnLoad()
    {
        // It is priced at 9500 roubles, above the box magazines' 5500. Ergonomics is -8 against
        // their 0, LoadUnloadModifier is +10 against -10, and weight is 0.5 against 0.2. It also
        // sets a MalfunctionChance of 0.09, which neither box magazine sets.
        var rpk45LargeMag = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.MAGAZINE_545X39_RPK16_DRUM_95RND,
            ParentId = "5448bc234bdc2d3c308b4569",
            NewId = "698bcf6b0ada973cf48327a7",
            FleaPriceRoubles = 9500,
            HandbookPriceRoubles = 9500,
            HandbookParentId = "5b5f754a86f774094242f19b",
            Locales = new Dictionary<string, LocaleDetails> {
                { "en", new LocaleDetails {
                    Name = "RPK-45 150 Round Drum",
                    ShortName = "RPK45LD",
                    Description = "A Izhmash Magazine modified to feed 150 .45 ACP cartridges reliably. Lighter and easier to handle than the base version."
                } }
            },
            OverrideProperties = new TemplateItemProperties
            {
                Cartridges = [
                    new Slot {
                        // MaxCount 150 is three times the box magazines' 50. This slot uses its
                        // own Id and Parent values rather than the pair the two box magazines
                        // share.
                        Name = "cartridges",
                        Id = "5bed625c0db834001c062948",
                        Parent = "5bed625c0db834001c062946",
                        MaxCount = 150,
                        Properties = new SlotProperties {
                            Filters = [
                                new SlotFilter {
                                    // The same five cartridge ids appear here as in the chamber
                                    // and the box magazines.
                                    Filter = [
                                        "5e81f423763d9f754677bf2e",
                                    "5efb0cabfb3e451d70735af5", // .45 ACP
                                    "5efb0fc6aeb21837e749c801",
                                    "5efb0d4f4bc50b58e81710f3",
                                    "5ea2a8e200685063ec28c05a",
                                    ]
                                }
                            ]
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "5748538b2459770af276a261",
                    }
                ],
                CheckTimeModifier = 0,
                Ergonomics = -8,
                LoadUnloadModifier = 10,
                Weight = 0.5,
                ExtraSizeDown = 0,
                DurabilityBurnModificator = 0.8,
                MalfunctionChance = 0.09
            },
        };

        // The returned value is ignored, and no work is awaited before the completed task is
        // returned.
        customItemService.CreateItemFromClone(rpk45LargeMag);
        return Task.CompletedTask;
    }
}

/// <summary>
/// Defines the barrel, cloned from the RPK-16 22-inch barrel. Only its muzzle slot is redefined.
/// </summary>
[Injectable(InjectionType.Scoped, null, int.MaxValue, TypePriority = 400001)]
public class CustomItemServiceRPK45Barrel(
    ISptLogger<CustomItemServiceRPK45Barrel> logger,
    CustomItemService customItemService) : IOnLoad
{
    public Task OnLoad()
    {
        // The barrel's handling values are ergonomics -5, recoil -6, velocity -1, weight 0.5 and
        // ExtraSizeLeft 3. Both prices are 2500 roubles.
        var rpk45Barrel = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.BARREL_RPK16_545X39_22_INCH,
            ParentId = "555ef6e44bdc2de9068b457e",
            NewId = "698bd0fd0ada973cf48327a8",
            FleaPriceRoubles = 2500,
            HandbookPriceRoubles = 2500,
            HandbookParentId = "5b5f75c686f774094242f19f",
            Locales = new Dictionary<string, LocaleDetails> {
                { "en", new LocaleDetails {
                    Name = "RPK-45 22 Inch Barrel",
                    ShortName = "RPK45LD",
                    Description = "A RPK-16 22 Inch Barrel bored out and re-rifled for .45 Caliber Projectiles."
                } }
            },
            OverrideProperties = new TemplateItemProperties
            {
                Slots = [
                    new Slot {
                        // Slots supplies the muzzle slot definition. Only the five muzzle devices
                        // in the filter below are listed for it.
                        Name = "mod_muzzle",
                        Id = "5beec2820db834001b095428",
                        Parent = "5beec2820db834001b095426",
                        Properties = new SlotProperties {
                            Filters = [
                                new SlotFilter {
                                    Filter = [
                                        "5fb65424956329274326f316", // RPK-16 Spetsnaz Silencer
                                    "5fc4b992187fea44d52edaa9", // RPK-16 GV-3 Flash Suppressor
                                    "5fb6548dd1409e5ca04b54f9", // RPK-16 Second Squad MX2A Muzzle Brake
                                    "5fc4b97bab884124df0cd5e3", // RPK-16 GL 4 Flash Suppressor
                                    "6130c4d51cb55961fa0fd49f", // RPK-16 OKO-1-42D Muzzle Brake
                                    ]
                                }
                            ]
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "55d30c4c4bdc2db4468b457e",
                    }
                ],
                ExtraSizeLeft = 3,
                Ergonomics = -5,
                Recoil = -6,
                Velocity = -1,
                Weight = 0.5,
                DurabilityBurnModificator = 0.95

            },
        };

        // The result is discarded here as well, and OnLoad completes synchronously like the other
        // OnLoad methods.
        customItemService.CreateItemFromClone(rpk45Barrel);
        return Task.CompletedTask;
    }
}

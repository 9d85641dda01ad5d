/*
 * Registers three new items when the server loads, each cloned from an existing template: a 9x39mm
 * rifle based on the AKMSN, a 30-round magazine and a 75-round magazine built from 366TKM
 * magazines. Each class is its own IOnLoad service. It fills one NewItemFromCloneDetails and hands
 * it to CustomItemService.CreateItemFromClone, and the classes share no state and read nothing
 * from each other. All three use the same six 9x39mm ammo ids, once in the rifle chamber and once
 * in each magazine's cartridge slot. A round added to one list but not the others ends up
 * chamberable but not loadable, or the reverse.
 */
using SPTarkov.Server.Core.DI;
using SPTarkov.Server.Core.Models.Common;
using SPTarkov.Server.Core.Models.Eft.Common.Tables;
using SPTarkov.Server.Core.Models.Enums;
using SPTarkov.Server.Core.Models.Spt.Mod;
using SPTarkov.Server.Core.Models.Utils;
using SPTarkov.Server.Core.Services.Mod;
using SPTarkov.DI.Annotations;
namespace _ObreNex;

/// <summary>
/// All item classes here carry the same TypePriority, so that value places them among the server's
/// other IOnLoad services but does not order them against each other.
/// </summary>
[Injectable(TypePriority = 400001)]
public class CustomItemServiceAKMNS939(
    ISptLogger<CustomItemServiceAKMNS939> logger,
    CustomItemService customItemService) : IOnLoad
{
    /// <summary>
    /// Called once by the server during its load phase; all work happens synchronously, so the
    /// method returns an already completed task instead of awaiting anything.
    /// </summary>
    public Task OnLoad()
    {
        // The new item starts as a full copy of the AKMSN template, and only the properties set in
        // OverrideProperties differ, so slots, size and folding stock behaviour left out here are
        // inherited. The price is the same 27500 for both flea and handbook. NewId is a fixed
        // literal so the item keeps the same id on every load.
        var newItem = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.ASSAULTRIFLE_KALASHNIKOV_AKMSN_762X39_ASSAULT_RIFLE,
            FleaPriceRoubles = 27500,
            HandbookPriceRoubles = 27500,
            ParentId = "5447b5f14bdc2d61278b4567", // Assault Rifle ID 5447b5f14bdc2d61278b4567
            HandbookParentId = "5b5f78fc86f77409407a7f90",
            NewId = "698bc1d10ada973cf48327a3",
            OverrideProperties = new TemplateItemProperties
            {
                Chambers = new[]
                {
                    new Slot
                    {
                        // Assigning Chambers replaces the cloned chamber array as a whole, so this
                        // single Slot alone decides what the rifle can chamber. Name, Id, Parent
                        // and Prototype are spelled out because a new Slot object carries none of
                        // the copied values.
                        Name = "patron_in_weapon",
                        Id = "5abcbc27d8ce8700182eceed",
                        Parent = "5abcbc27d8ce8700182eceeb",
                        Properties = new SlotProperties
                        {
                            Filters = new[]
                            {
                                new SlotFilter
                                {
                                    // The ids listed here are the only rounds the chamber accepts.
                                    // The strings convert to MongoId, and because this is a
                                    // HashSet any repeated id counts once. DefAmmo below is
                                    // 61962d879bb3d20b0946d385, the PAB-9 entry of this set, and
                                    // AmmoCaliber names the same 9x39 caliber.
                                    Filter = new HashSet<MongoId>
                                    {
                                            "5c0d688c86f77413ae3407b2", // Ammo 9x39mm BP
                                            "61962d879bb3d20b0946d385", // Ammo 9x39mm PAB-9
                                            // other acceptable 9x39mm ammunition from 9x39mm As Val
                                            "57a0dfb82459774d3078b56c", // Ammo 9x39mm SP-6
                                            "57a0e5022459774d1673f889", // Ammo 9x39mm BP
                                            "5c0d668f86f7747ccb7f13b2", // Ammo 9x39mm SP-5
                                            "6576f96220d53a5b8f3e395e"  // Ammo 9x39mm SP-5g
                                    }
                                }
                            },
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "55d4af244bdc2d962f8b4571"
                    }
                },
                AmmoCaliber = "Caliber9x39",
                RepairCost = 250,
                RecoilForceBack = 361,
                RecoilForceUp = 155,
                DefAmmo = "61962d879bb3d20b0946d385",
                BFirerate = 550,
                Weight = 2.152,
                HeatFactorByShot = 1,
                CoolFactorGun = 3.4,
                Ergonomics = 20,
                CenterOfImpact = 0.078,
                CanSellOnRagfair = true, // Allow flea market sales

                BaseMalfunctionChance = 0.075
            },
            Locales = new Dictionary<string, LocaleDetails>
            {
                {
                    "en", new LocaleDetails
                    {
                        Name = "Molot AKMSN 9x39mm Assault Rifle",
                        ShortName = "AKMNS939",
                        Description = "A Molot AKMSN modified to provide a more affordable full size 9x39mm Caliber platform to military units whilst retaining the traditional manual of arms that typical soldiers would be familiar with albeit with a slower rate of fire and less ergonomics than other 9x39mm platforms. Equipped with a folding stock to be more easily stored."
                    }
                },
            }
        };

        // CreateItemFromClone copies the base template, applies the overrides and registers the
        // new id with its handbook entry, prices and en locale text. It must run before anything
        // looks the new id up.
        customItemService.CreateItemFromClone(newItem);

        // There is no asynchronous work to wait for, so the finished task ends the hook.
        return Task.CompletedTask;
    }
}

/// <summary>
/// Same clone-and-register pattern as the rifle class, here producing the 30-round 9x39mm magazine.
/// </summary>
[Injectable(TypePriority = 400001)]
public class CustomItemServiceAKMNS939SmallMag(
    ISptLogger<CustomItemServiceAKMNS939SmallMag> logger,
    CustomItemService customItemService) : IOnLoad
{
    /// <summary>
    /// Runs once during server load, like the other OnLoad hooks in this file.
    /// </summary>
    public Task OnLoad()
    {
        // Cloned from a 30-round 366TKM AKMS magazine, so size, grid and feed behaviour come from
        // that template. Only the cartridge slot and DurabilityBurnModificator (0.8) are
        // overridden. ParentId places the item under the assault-rifle magazine parent given in
        // its comment.
        var newItem = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.MAGAZINE_366TKM_AKMS_AL_30RND,
            FleaPriceRoubles = 3000,
            HandbookPriceRoubles = 3000,
            ParentId = "5448bc234bdc2d3c308b4569", // AssaultRifle magazines ID 5448bc234bdc2d3c308b4569
            HandbookParentId = "5b5f754a86f774094242f19b", // Special assault rifles magazines 5b5f754a86f774094242f19b
            NewId = "698bdd940ada973cf48327a9",
            OverrideProperties = new TemplateItemProperties
            {
                Cartridges = new[]
                {
                    new Slot
                    {
                        // Replacing Cartridges swaps out the whole ammo slot. MaxCount 30 sets the
                        // capacity, which matches the 30 rounds stated in the locale name and
                        // description.
                        Name = "cartridges",
                        Id = "5a12db2986f7745d0e0cf654",
                        Parent = "5a0060fc86f7745793204432",
                        MaxCount = 30,
                        Properties = new SlotProperties
                        {
                            Filters = new[]
                            {
                                new SlotFilter
                                {
                                    // This is the same six-id set as the rifle chamber, so every
                                    // round this magazine takes can also be chambered.
                                    Filter = new HashSet<MongoId>
                                    {
                                            "5c0d688c86f77413ae3407b2", // Ammo 9x39mm BP
                                            "61962d879bb3d20b0946d385", // Ammo 9x39mm PAB-9
                                            // other acceptable 9x39mm ammunition from 9x39mm As Val
                                            "57a0dfb82459774d3078b56c", // Ammo 9x39mm SP-6
                                            "57a0e5022459774d1673f889", // Ammo 9x39mm BP
                                            "5c0d668f86f7747ccb7f13b2", // Ammo 9x39mm SP-5
                                            "6576f96220d53a5b8f3e395e"  // Ammo 9x39mm SP-5g
                                    }
                                }
                            },
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "5748538b2459770af276a261"
                    }
                },
                DurabilityBurnModificator = 0.8
            },
            Locales = new Dictionary<string, LocaleDetails>
            {
                {
                    "en", new LocaleDetails
                    {
                        Name = "AKMNS 9x39mm 30 Round Magazine",
                        ShortName = "AKMNS939",
                        Description = "A 30 Round Magazine designed to reliably feed 9x39mm cartridges into AKM platform 9x39mm firearms."
                    }
                },
            }
        };

        // Registers the magazine under NewId 698bdd940ada973cf48327a9, separate from the rifle's
        // id.
        customItemService.CreateItemFromClone(newItem);

        // Returns a completed task because no awaited work is done.
        return Task.CompletedTask;
    }
}

/// <summary>
/// Third service in this file: the 75-round drum, built the same way.
/// </summary>
[Injectable(TypePriority = 400001)]
public class CustomItemServiceAKMNS939LargeMag(
    ISptLogger<CustomItemServiceAKMNS939LargeMag> logger,
    CustomItemService customItemService) : IOnLoad
{
    /// <summary>
    /// Runs once during server load.
    /// </summary>
    public Task OnLoad()
    {
        // Starts from a 75-round 366TKM Molot drum. Besides the cartridge slot it overrides
        // LoadUnloadModifier to 70, MalfunctionChance to 0.1 and DurabilityBurnModificator to 0.7,
        // replacing the drum's own values. The price is 6000 for both flea and handbook, double
        // the 30-round magazine's 3000.
        var newItem = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.MAGAZINE_366TKM_MOLOT_75RND,
            FleaPriceRoubles = 6000,
            HandbookPriceRoubles = 6000,
            ParentId = "5448bc234bdc2d3c308b4569", // AssaultRifle magazines ID 5448bc234bdc2d3c308b4569
            HandbookParentId = "5b5f754a86f774094242f19b", // Special assault rifles magazines 5b5f754a86f774094242f19b
            NewId = "698e6b8be5b41e09df651228",
            OverrideProperties = new TemplateItemProperties
            {
                Cartridges = new[]
                {
                    new Slot
                    {
                        // MaxCount 75 sets the capacity stated in the locale. As with the smaller
                        // magazine, this Slot fully replaces the cloned cartridge slot.
                        Name = "cartridges",
                        Id = "5cbdc23eae9215001136a409",
                        Parent = "5cbdc23eae9215001136a407",
                        MaxCount = 75,
                        Properties = new SlotProperties
                        {
                            Filters = new[]
                            {
                                new SlotFilter
                                {
                                    // The same six ids as the chamber and the 30-round magazine,
                                    // so a change to the accepted ammo has to be made in all three
                                    // places.
                                    Filter = new HashSet<MongoId>
                                    {
                                            "5c0d688c86f77413ae3407b2", // Ammo 9x39mm BP
                                            "61962d879bb3d20b0946d385", // Ammo 9x39mm PAB-9
                                            // other acceptable 9x39mm ammunition from 9x39mm As Val
                                            "57a0dfb82459774d3078b56c", // Ammo 9x39mm SP-6
                                            "57a0e5022459774d1673f889", // Ammo 9x39mm BP
                                            "5c0d668f86f7747ccb7f13b2", // Ammo 9x39mm SP-5
                                            "6576f96220d53a5b8f3e395e" // Ammo 9x39mm SP-5g
                                    }
                                }
                            },
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "5748538b2459770af276a261"
                    }
                },
                LoadUnloadModifier = 70,
                MalfunctionChance = 0.1,
                DurabilityBurnModificator = 0.7
            },
            Locales = new Dictionary<string, LocaleDetails>
            {
                {
                    "en", new LocaleDetails
                    {
                        Name = "AKMNS 9x39mm 75 Round Magazine",
                        ShortName = "939Drum",
                        Description = "A 75 Round Magazine designed to reliably feed 9x39mm cartridges into AKM platform 9x39mm firearms. Burdensome but works."
                    }
                },
            }
        };

        // Registers the drum under its own fixed NewId.
        customItemService.CreateItemFromClone(newItem);

        // Nothing to await, so a completed task is returned.
        return Task.CompletedTask;
    }
}

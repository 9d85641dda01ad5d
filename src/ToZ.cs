/*
 * Adds a 5.45x39mm bolt-action rifle and its 3-round magazine when the server loads, both cloned
 * from TOZ-106 templates. Each is a separate IOnLoad service that builds one
 * NewItemFromCloneDetails and passes it to CustomItemService.CreateItemFromClone, and the two
 * share no state. The rifle's chamber filter and the magazine's cartridge filter list the same
 * thirteen 5.45x39mm ids, and the rifle's DefAmmo is one of them. Keeping these lists identical is
 * what lets every round the magazine takes also be chambered.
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

// TOZ ------------------------------------------------------------------------------------------------------------------------------------------
[Injectable(TypePriority = 400001)]
public class CustomItemServiceToz545(
    ISptLogger<CustomItemServiceToz545> logger,
    CustomItemService customItemService) : IOnLoad
{
    /// <summary>
    /// Runs once during server load and finishes synchronously.
    /// </summary>
    public Task OnLoad()
    {
        // Cloned from the TOZ-106 20ga bolt-action shotgun, but filed under ParentId
        // 5447b6254bdc2dc3278b4568 and the bolt-action rifle handbook category. Only Chambers and
        // the stats listed are overridden, so the magazine slot and all other slots are inherited
        // from the shotgun. Weight is written as 0.35 + 0.06 + 0.07 + 0.28, which evaluates to
        // 0.76.
        var newItem = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.SHOTGUN_TOZ106_20GA_BOLTACTION,
            FleaPriceRoubles = 6000,
            HandbookPriceRoubles = 6000,
            ParentId = "5447b6254bdc2dc3278b4568",
            HandbookParentId = "5b5f798886f77447ed5636b5", // Bolt Action Rifles 5b5f798886f77447ed5636b5
            NewId = "698a707869d65f535346e7a7",
  OverrideProperties = new TemplateItemProperties
            {
                Chambers = new[]
                {
                    new Slot
                    {
                        // Assigning Chambers replaces the shotgun's chamber array entirely. This
                        // one Slot, with its explicit Name, Id, Parent and Prototype, now sets
                        // what can be chambered, and AmmoCaliber below is set to Caliber545x39 to
                        // match.
                        Name = "patron_in_weapon",
                        Id = "5a38e6bac4a2826c6e06d7a2",
                        Parent = "5a38e6bac4a2826c6e06d79b",
                        Properties = new SlotProperties
                        {
                            Filters = new[]
                            {
                                new SlotFilter
                                {
                                    // Thirteen 5.45x39mm ids, converted to MongoId. As a HashSet
                                    // it keeps a single copy of any repeated id. DefAmmo below,
                                    // 56dff026d2720bb8668b4567, is one of these entries.
                                    Filter = new HashSet<MongoId>
                                    {
                                    // link: https://db.sp-tarkov.com/search?term=545x39&category=EFT
                                    "5c0d5e4486f77478390952fe", // Ammo 545x39mm PS
                                    "61962b617c6c7b169525f168", // Ammo 5.45x39mm BP
                                    "56dfef82d2720bbd668b4567", // Ammo 5.45x39mm FMJ
                                    "56dff026d2720bb8668b4567", // Ammo 5.45x39mm BT
                                    "56dff061d2720bb5668b4567", // Ammo 5.45x39mm BS
                                    "56dff0bed2720bb0668b4567", // Ammo 5.45x39mm LPS
                                    "56dff216d2720bbd668b4568", // Ammo 5.45x39mm 7N10
                                    "56dff2ced2720bb4668b4567", // Ammo 5.45x39mm FMJ
                                    "56dff338d2720bbd668b4569", // Ammo 5.45x39mm 57-N-231
                                    "56dff3afd2720bba668b4567", // Ammo 5.45x39mm BT
                                    "56dff421d2720b5f5a8b4567", // Ammo 5.45x39mm BP
                                    "56dff4a2d2720bbd668b456a", // Ammo 5.45x39mm 7N24
                                    "56dff4ecd2720b5f5a8b4568", // Ammo 5.45x39mm 7N1
                                    }
                                }
                            },
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "55d4af244bdc2d962f8b4571"
                    }
                },
                AmmoCaliber = "Caliber545x39", // link: https://db.sp-tarkov.com/search?term=545x39&category=EFT
                RepairCost = 79,
                RecoilForceBack = 479,
                RecoilForceUp = 513,
                DefAmmo = "56dff026d2720bb8668b4567", // 5.45x39mm BT default ammo
                BFirerate = 40,
                Weight = 0.35 + 0.06 + 0.07 + 0.28,
                Ergonomics = 88,
                CoolFactorGun = 3.5, // static value
                CoolFactorGunMods = 1.1, // static value
                HeatFactorGun = 1, // static value
                CanSellOnRagfair = true, // Allow flea market sales

                HeatFactorByShot = 2,
                SingleFireRate = 450,
                CenterOfImpact = 0.035,
                BaseMalfunctionChance = 0.01
            },
            Locales = new Dictionary<string, LocaleDetails>
            {
                {
                    "en", new LocaleDetails
                    {
                        Name = "TOZ-545 545x39mm Survival Rifle",
                        ShortName = "TOZ545",
                        Description = "A light weight and handy bolt action rifle based on the TOZ-106 designed to provide a hunting rifle capable of being stowed in the smallest compartments yet able to down small to medium sized game at moderate ranges. Chambered in 5.45x39mm, A reliable back up rifle. Emphasizes proper shot placement for best results."
                    }
                },
            }
        };

        // Registers the rifle template, its prices of 6000 each and its en locale under NewId
        // 698a707869d65f535346e7a7.
        customItemService.CreateItemFromClone(newItem);

        // Nothing is awaited, so the completed task closes the hook.
        return Task.CompletedTask;
    }
}

/// <summary>
/// Second service in this file: the rifle's magazine, built with the same clone-and-register steps.
/// </summary>
[Injectable(TypePriority = 400001)]
public class CustomItemServiceToz545Mag(
    ISptLogger<CustomItemServiceToz545Mag> logger,
    CustomItemService customItemService) : IOnLoad
{
    /// <summary>
    /// Called once during server load.
    /// </summary>
    public Task OnLoad()
    {
        // Cloned from a 20ga TOZ-106 magazine and overridden to Height 1 with ExtraSizeDown 0,
        // weight 0.075, Ergonomics 3, LoadUnloadModifier -40 and CheckTimeModifier -60.
        // MalfunctionChance and BaseMalfunctionChance are both set to 0.01. ParentId and
        // HandbookParentId place it with the assault-rifle magazines, and it costs 1000 on both
        // the flea and handbook sides.
        var newItem = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.MAGAZINE_20G_2001_SB3X2_2RND,
            FleaPriceRoubles = 1000,
            HandbookPriceRoubles = 1000,
            ParentId = "5448bc234bdc2d3c308b4569", // AssaultRifle magazines ID 5448bc234bdc2d3c308b4569
            HandbookParentId = "5b5f754a86f774094242f19b", // Special assault rifles magazines 5b5f754a86f774094242f19b
            NewId = "698a748269d65f535346e7a8",
            OverrideProperties = new TemplateItemProperties
            {
                ExtraSizeDown = 0,
                Height = 1,
                Ergonomics = 3,
                Weight = 0.075, //based off latching, spring, housing, label and magazine hull that a rifle magazine would constitute.
                LoadUnloadModifier = -40,
                CheckTimeModifier = -60,
                MalfunctionChance = 0.01,
                DurabilityBurnModificator = 1,
                BaseMalfunctionChance = 0.01,
                Cartridges = new[]
                {
                    new Slot
                    {
                        // Replacing Cartridges swaps out the cloned ammo slot. MaxCount 3 gives
                        // the three-round capacity named in the locale, whatever the source
                        // magazine held.
                        Name = "cartridges",
                        Id = "5a38ee51c4a282000c5a955d",
                        Parent = "5a38ee51c4a282000c5a955c",
                        MaxCount = 3,
                        Properties = new SlotProperties
                        {
                            Filters = new[]
                            {
                                new SlotFilter
                                {
                                    // The same thirteen ids as the rifle chamber, so any round
                                    // loaded here can be chambered; an edit to one list needs the
                                    // same edit to the other.
                                    Filter = new HashSet<MongoId>
                                    {
                                    // link: https://db.sp-tarkov.com/search?term=545x39&category=EFT
                                    "5c0d5e4486f77478390952fe", // Ammo 545x39mm PS
                                    "61962b617c6c7b169525f168", // Ammo 5.45x39mm BP
                                    "56dfef82d2720bbd668b4567", // Ammo 5.45x39mm FMJ
                                    "56dff026d2720bb8668b4567", // Ammo 5.45x39mm BT
                                    "56dff061d2720bb5668b4567", // Ammo 5.45x39mm BS
                                    "56dff0bed2720bb0668b4567", // Ammo 5.45x39mm LPS
                                    "56dff216d2720bbd668b4568", // Ammo 5.45x39mm 7N10
                                    "56dff2ced2720bb4668b4567", // Ammo 5.45x39mm FMJ
                                    "56dff338d2720bbd668b4569", // Ammo 5.45x39mm 57-N-231
                                    "56dff3afd2720bba668b4567", // Ammo 5.45x39mm BT
                                    "56dff421d2720b5f5a8b4567", // Ammo 5.45x39mm BP
                                    "56dff4a2d2720bbd668b456a", // Ammo 5.45x39mm 7N24
                                    "56dff4ecd2720b5f5a8b4568", // Ammo 5.45x39mm 7N1
                                    }
                                }
                            },
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "5748538b2459770af276a261"
                    }
                }
            },
            Locales = new Dictionary<string, LocaleDetails>
            {
                {
                    "en", new LocaleDetails
                    {
                        Name = "TOZ-545 5.45x39mm 3-Round Magazine",
                        ShortName = "3R545",
                        Description = "A 3-round magazine for the TOZ-545 Survival Rifle, for 5.45x39mm Cartridges."
                    }
                },
            }
        };

        // Registers the magazine under its own NewId, separate from the rifle's.
        customItemService.CreateItemFromClone(newItem);

        // Returns a completed task because the hook does no asynchronous work.
        return Task.CompletedTask;
    }
}

/*
 * Adds a bolt-action rifle at startup by cloning an existing bolt-action template. It rechambers
 * the copy for 7.62x39 and adjusts recoil, ergonomics and flea eligibility. OnLoad builds one
 * NewItemFromCloneDetails with a replacement chamber slot and passes it to
 * CustomItemService.CreateItemFromClone, which registers the rifle under NewId. The chamber filter
 * uses the same nine IDs as the VPO-217 magazine's cartridge filter, and DefAmmo is one of them.
 * Editing the accepted rounds therefore means editing both classes.
 */
using SPTarkov.DI.Annotations;
using SPTarkov.Server.Core.Models.Eft.Common;
using SPTarkov.Server.Core.Models.Eft.Common.Tables;
using SPTarkov.Server.Core.Models.Spt.Mod;
using SPTarkov.Server.Core.Models.Common;
using SPTarkov.Server.Core.Models.Utils;
using SPTarkov.Server.Core.Services.Mod;
using SPTarkov.Server.Core.DI;

namespace _ObreNex;


/// <summary>
/// The priority is shared with the other item classes. The rifle reads nothing those classes
/// create, so their order does not matter here.
/// </summary>
[Injectable(InjectionType.Scoped, null, int.MaxValue, TypePriority = 400001)]
public class CustomItemServiceVPO217(ISptLogger<CustomItemServiceVPO217> logger, CustomItemService customItemService) : IOnLoad
{
    public Task OnLoad()
    {
        // Unlike the VPO-102, no fire modes, fire rate or heat values are overridden, so the rifle
        // keeps the cloned bolt-action behaviour and changes only caliber, recoil and the listed
        // fields.
        NewItemFromCloneDetails newItemDetails = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.SNIPERRIFLE_MOLOT_ARMS_VPO215_GORNOSTAY_366_TKM_BOLTACTION_RIFLE,
            ParentId = "5447b6254bdc2dc3278b4568",
            NewId = "6a2d71432d88bb525fd8e3ed",
            FleaPriceRoubles = 10000,
            HandbookPriceRoubles = 10000,
            HandbookParentId = "5b5f798886f77447ed5636b5",
            Locales = new Dictionary<string, LocaleDetails>
            {
                {
                    "en", new LocaleDetails
                    {
                        Name = "Molot Arms VPO-217 Gornostay 7.62x39mm bolt-action rifle", //Here you can write the actual name of your item.
                        ShortName = "VPO-217", //Here you can write the short name of your item.
                        Description = "VPO-217 \"Gornostay\" (\"Ermine\") is a Russian-made bolt-action rifle designed for hunting and sport shooting, manufactured by Molot Arms. Chambered in 7.62x39mm ammo."
                    }
                }
            },
            OverrideProperties = new TemplateItemProperties
            {
                Chambers = new[]
                {
                    new Slot()
                    {
                        // The patron_in_weapon slot replaces the cloned rifle's chamber. As a
                        // result, the old caliber's rounds are no longer accepted, and only the
                        // IDs below can be chambered.
                        Name = "patron_in_weapon",
                        Id = "5de652c31b7e3716273428c4",
                        Parent = "5de652c31b7e3716273428be",
                        Properties = new SlotProperties
                        {
                            Filters = new[]
                            {
                                new SlotFilter
                                {
                                    // DefAmmo further down, 5656d7c34bdc2d9d198b4587, is the third
                                    // entry here. It must stay in this set. The same nine IDs
                                    // appear in the magazine's filter.
                                    Filter = new HashSet<MongoId>
                                    {
                                        "59e0d99486f7744a32234762",
                                        "59e4d3d286f774176a36250a",
                                        "5656d7c34bdc2d9d198b4587",
                                        "59e4cf5286f7741778269d8a",
                                        "59e4d24686f7741776641ac7",
                                        "601aa3d2b2bcb34913271e6d",
                                        "64b7af5a8532cf95ee0a0dbd",
                                        "64b7af434b75259c590fa893",
                                        "64b7af734b75259c590fa895"
                                    }
                                }
                            }
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "55d4af244bdc2d962f8b4571"
                    }
                },
                AmmoCaliber = "Caliber762x39",
                RepairCost = 39,
                RecoilForceBack = 493,
                RecoilForceUp = 203,
                DefAmmo = "5656d7c34bdc2d9d198b4587",
                Ergonomics = 39,
                CanSellOnRagfair = true,
                BaseMalfunctionChance = 0.005
            }
        };
        // Only this rifle is created, and the returned result is not read.
        customItemService.CreateItemFromClone(newItemDetails);
        // The work is synchronous, so a completed task is returned.
        return Task.CompletedTask;
    }
}

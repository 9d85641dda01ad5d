/*
 * Adds a select-fire carbine at startup by cloning an existing carbine template and changing its
 * caliber, chamber, recoil, heat and fire settings. OnLoad builds the clone details, including a
 * replacement chamber slot whose filter lists the rounds the chamber accepts. It then passes them
 * to CustomItemService.CreateItemFromClone, which registers the item under NewId. The chamber
 * filter is kept identical to the one in the matching magazine class, and DefAmmo is drawn from
 * it. Any change to the accepted rounds must be made in both places.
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
/// This uses the same scoped registration and priority as the other item classes. The carbine does
/// not look up the magazine item, so their creation order does not matter.
/// </summary>
[Injectable(InjectionType.Scoped, null, int.MaxValue, TypePriority = 400001)]
public class CustomItemServiceVPO102(ISptLogger<CustomItemServiceVPO102> logger, CustomItemService customItemService) : IOnLoad
{
    public Task OnLoad()
    {
        // AmmoCaliber moves the clone to 7.62x25 TT. BFirerate 655 gives about 60 / 655 ≈ 0.092 s
        // between full-auto shots. WeapFireType offers single and full-auto modes. Width 3 is
        // overridden but Height stays as cloned.
        NewItemFromCloneDetails newItemDetails = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.ASSAULTCARBINE_MOLOT_ARMS_VPO101_VEPRHUNTER_762X51_CARBINE,
            ParentId = "5447b5fc4bdc2d87278b4567",
            NewId = "6a2d82da2d88bb525fd8e3ef",
            FleaPriceRoubles = 5500,
            HandbookPriceRoubles = 5500,
            HandbookParentId = "5b5f78e986f77447ed5636b1",
            Locales = new Dictionary<string, LocaleDetails>
            {
                {
                    "en", new LocaleDetails
                    {
                        Name = "Molot Arms VPO-102 Vepr-Hunter 7.62x25 carbine", //Here you can write the actual name of your item.
                        ShortName = "VPO-102", //Here you can write the short name of your item.
                        Description = "A select-fire 7.62x25mm caliber assault carbine. It was created on the platform of Kalashnikov machine gun (RPK) and converted to 7.62x25mm TT to improve weight, ergonomics, and fire rate. Designed as a handy carbine for support role military personnel to improve their combat efficiency."
                    }
                }
            },
            OverrideProperties = new TemplateItemProperties
            {
                Chambers = new[]
                {
                    new Slot()
                    {
                        // patron_in_weapon is the chamber slot name. Supplying Chambers replaces
                        // the cloned carbine's chamber list, so this one slot alone decides which
                        // rounds can be chambered.
                        Name = "patron_in_weapon",
                        Id = "5c501a4d2e221602b412b542",
                        Parent = "5c501a4d2e221602b412b540",
                        Properties = new SlotProperties
                        {
                            Filters = new[]
                            {
                                new SlotFilter
                                {
                                    // DefAmmo below must be one of these seven IDs. The VPO-102
                                    // magazine lists the same seven in its cartridge filter.
                                    // Adding an ID here without adding it there would let a round
                                    // be chambered by hand but not fed from the magazine.
                                    Filter = new HashSet<MongoId>
                                    {
                                        "5735ff5c245977640e39ba7e",
                                        "573601b42459776410737435",
                                        "573602322459776445391df1",
                                        "5736026a245977644601dc61",
                                        "573603562459776430731618",
                                        "573603c924597764442bd9cb",
                                        "5735fdcd2459776445391d61"
                                    }
                                }
                            }
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "55d4af244bdc2d962f8b4571"
                    }
                },
                AmmoCaliber = "Caliber762x25TT",
                RepairCost = 39,
                RecoilForceBack = 375,
                RecoilForceUp = 124,
                DefAmmo = "573603562459776430731618",
                Ergonomics = 46,
                BFirerate = 655,
                Width = 3,
                Weight = 1.046,
                HeatFactorByShot = 0.97,
                HeatFactorGun = 0.76,
                CoolFactorGun = 3.8,
                CanSellOnRagfair = true,
                BaseMalfunctionChance = 0.005,
                WeapFireType = ["single", "fullauto"]
            }
        };
        // The returned result is not read, and only the single item defined above is created.
        customItemService.CreateItemFromClone(newItemDetails);
        // The work is synchronous, so a completed task is returned.
        return Task.CompletedTask;
    }
}

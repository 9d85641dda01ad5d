/*
 * Adds a magazine for the 7.62x25 carbine at startup by cloning an existing magazine template. It
 * replaces the cartridge slot with one that holds 35 rounds from a fixed set of IDs. OnLoad builds
 * the details and calls CustomItemService.CreateItemFromClone, which stores the result under NewId
 * with its handbook entry and English text. The cartridge filter mirrors the carbine's chamber
 * filter, so the magazine feeds exactly the rounds that can also be chambered.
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
/// This uses the same priority as the carbine class. Neither references the other's NewId, so load
/// order between them carries no dependency.
/// </summary>
[Injectable(InjectionType.Scoped, null, int.MaxValue, TypePriority = 400001)]
public class CustomItemServiceVPO102Mag(ISptLogger<CustomItemServiceVPO102Mag> logger, CustomItemService customItemService) : IOnLoad
{
    public Task OnLoad()
    {
        // ParentId and HandbookParentId are shared with the other magazine class, so both end up
        // under the same item and handbook categories.
        NewItemFromCloneDetails newItemDetails = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.MAGAZINE_762X51_VPO101_5RND,
            ParentId = "5448bc234bdc2d3c308b4569",
            NewId = "6a2d88e32d88bb525fd8e3f0",
            FleaPriceRoubles = 1500,
            HandbookPriceRoubles = 1500,
            HandbookParentId = "5b5f754a86f774094242f19b",
            Locales = new Dictionary<string, LocaleDetails>
            {
                {
                    "en", new LocaleDetails
                    {
                        Name = "VPO-102 7.62x25mm TT 35-round magazine", //Here you can write the actual name of your item.
                        ShortName = "VPO-102 Mag", //Here you can write the short name of your item.
                        Description = "A VPO-102 magazine designed to reliably feed 35 7.62x25mm TT Cartridges into the VPO-102 Military Carbine."
                    }
                }
            },
            OverrideProperties = new TemplateItemProperties
            {
                Cartridges = new[]
                {
                    new Slot
                    {
                        // cartridges is the magazine's round slot. MaxCount 35 sets capacity,
                        // which matches the 35 in the description text, so change both together.
                        // Supplying Cartridges replaces the cloned slot list rather than adding to
                        // it.
                        Name = "cartridges",
                        Id = "5c503ac82e221602b21d6e9c",
                        Parent = "5c503ac82e221602b21d6e9a",
                        MaxCount = 35,
                        Properties = new SlotProperties
                        {
                            Filters = new[]
                            {
                                new SlotFilter
                                {
                                    // These are the same seven IDs as the carbine's chamber
                                    // filter. Keep the two sets equal when editing either one.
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
                        Prototype = "5748538b2459770af276a261"
                    }
                },
                CheckTimeModifier = -5,
                Ergonomics = 1,
                Height = 2,
                LoadUnloadModifier = 0,
                Weight = 0.1,
                DurabilityBurnModificator = 0.95
            }
        };
        // Height 2 with the cloned width gives the longer magazine its footprint.
        // CheckTimeModifier -5 and DurabilityBurnModificator 0.95 apply on top of the cloned
        // values before this call registers the item.
        customItemService.CreateItemFromClone(newItemDetails);
        // No asynchronous work happens, so a completed task is returned.
        return Task.CompletedTask;
    }
}

/*
 * Adds a 4-round magazine for the 7.62x39 bolt-action rifle at startup by cloning an existing
 * magazine template. The cartridge slot is swapped for one that accepts a fixed list of rounds.
 * OnLoad fills the clone details and calls CustomItemService.CreateItemFromClone, which registers
 * the magazine under NewId with its prices, handbook placement and English text. The cartridge
 * filter is the same nine-ID set used by the rifle's chamber, so feeding and chambering accept the
 * same rounds.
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
/// This class shares its priority with the rifle class. Neither one reads the other's item, so no
/// load order between them is required.
/// </summary>
[Injectable(InjectionType.Scoped, null, int.MaxValue, TypePriority = 400001)]
public class CustomItemServiceVPO217Mag(ISptLogger<CustomItemServiceVPO217Mag> logger, CustomItemService customItemService) : IOnLoad
{
    public Task OnLoad()
    {
        // Flea and handbook prices are both 1800. ParentId and HandbookParentId match the VPO-102
        // magazine's, which places both magazines in the same categories.
        NewItemFromCloneDetails newItemDetails = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.MAGAZINE_366TKM_VPO215_4RND,
            ParentId = "5448bc234bdc2d3c308b4569",
            NewId = "6a2d73162d88bb525fd8e3ee",
            FleaPriceRoubles = 1800,
            HandbookPriceRoubles = 1800,
            HandbookParentId = "5b5f754a86f774094242f19b",
            Locales = new Dictionary<string, LocaleDetails>
            {
                {
                    "en", new LocaleDetails
                    {
                        Name = "VPO-217 7.62x39mm TKM 4-round magazine", //Here you can write the actual name of your item.
                        ShortName = "VPO-217 Mag", //Here you can write the short name of your item.
                        Description = "A modified VPO-215 Magazine designed to hold and feed 4 cartridges of 7.62x39mm into the VPO-217 Gornostay rifle."
                    }
                }
            },
            OverrideProperties = new TemplateItemProperties
            {
                Cartridges = new[]
                {
                    new Slot
                    {
                        // MaxCount 4 sets capacity and agrees with the description and name text.
                        // Supplying Cartridges replaces the cloned slot list entirely.
                        Name = "cartridges",
                        Id = "5de653abf76fdc1ce94a5a2c",
                        Parent = "5de653abf76fdc1ce94a5a2a",
                        MaxCount = 4, Properties = new SlotProperties
                        {
                            Filters = new[]
                            {
                                new SlotFilter
                                {
                                    // Keep this set identical to the VPO-217 chamber filter. A
                                    // round listed in only one of the two could be loaded but not
                                    // fired, or chambered but not fed.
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
                        Prototype = "5748538b2459770af276a261"
                    }
                },
                CheckTimeModifier = -15,
                Ergonomics = 1,
                Height = 1,
                LoadUnloadModifier = 0,
                Weight = 0.2,
                DurabilityBurnModificator = 0.95
            }
        };
        // CheckTimeModifier -15 and Height 1 take effect here as overrides of the cloned
        // magazine's values.
        customItemService.CreateItemFromClone(newItemDetails);
        // Nothing is awaited, so a completed task is returned.
        return Task.CompletedTask;
    }
}

/*
 * Adds a four-round tube magazine template by cloning the stock MP-153 five-round 12-gauge
 * magazine and replacing its cartridge slot. The slot's filter repeats the four ids that the
 * MP-338 chamber in CustomItemServiceMP338 accepts, so the same rounds fit both the tube and the
 * chamber. OnLoad builds the details, calls CreateItemFromClone and returns a completed task.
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
public class CustomItemServiceMP338Mag(ISptLogger<CustomItemServiceMP338Mag> logger, CustomItemService customItemService) : IOnLoad
{
    public Task OnLoad()
    {
        // Prices are 4000 roubles on both the flea market and in the handbook. ParentId and
        // HandbookParentId are the same as the KS-40 magazine cap's.
        var newItemDetails = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.MAGAZINE_12G_MP153X5_5RND,
            ParentId = "5448bc234bdc2d3c308b4569",
            FleaPriceRoubles= 4000,
            HandbookPriceRoubles = 4000,
            HandbookParentId = "5b5f754a86f774094242f19b",
            NewId = "6990e562bc87b5009f1b527c",
            Locales = new Dictionary<string, LocaleDetails>
            {
                {
                    "en", new LocaleDetails
                    {
                        Name = "MP-338 4-Round Tube Mag",
                        ShortName = "MP338Mag",
                        Description = "A Tube Mag cap for the MP-338 allowing for 4 .338 LM cartridges to be held in the tube magazine. Cartridge separators allow spacing to prevent bullet tips from striking primers of other rounds whilst in the tube.",
                    }
                }
            },
            OverrideProperties = new TemplateItemProperties
            {
                Cartridges = [
                    new Slot
                    {
                        // MaxCount 4 is what limits the tube to the four rounds the description
                        // names. Prototype is the same id the KS-40 magazine cap's slot uses.
                        Name = "cartridges",
                        Id = "574880be2459771f624a51e3",
                        Parent = "56deee15d2720bee328b4567",
                        MaxCount = 4,
                        
                        Properties = new SlotProperties
                        {
                            Filters = [
                                new SlotFilter
                                {
                                    // Keep this list equal to the MP-338 chamber filter. A round
                                    // listed in only one of them would load into the chamber but
                                    // not the tube, or the reverse.
                                    Filter = [
                                        "5fc382a9d724d907e2077dab",
                                        "5fc275cf85fd526b824a571a",
			                            "5fc382c1016cce60e8341b20",
			                            "5fc382b6d6fa9c00c571bbc3"
                                    ]
                                }
                            ]
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "5748538b2459770af276a261"
                        
                    }
                ],
                
            },
        };
        // Any property not set in OverrideProperties keeps the cloned magazine's value.
        customItemService.CreateItemFromClone(newItemDetails);
        return Task.CompletedTask;
    }
}

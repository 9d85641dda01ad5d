/*
 * Creates a one-round magazine template by cloning the stock KS-23M three-round tube magazine and
 * replacing its cartridge slot. The new slot holds at most one round and accepts the same eight
 * cartridge ids as the chamber defined in CustomItemServiceKs40. Together with that chamber, this
 * gives the "1 + 1" total the locale text describes: one round in the tube and one in the chamber.
 * OnLoad does all of this synchronously and returns a completed task.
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
public class CustomItemServiceKs40Mag(ISptLogger<CustomItemServiceKs40Mag> logger, CustomItemService customItemService) : IOnLoad
{
    public Task OnLoad()
    {
        // Prices are 5000 roubles on both the flea market and in the handbook. ParentId and
        // HandbookParentId match those of the MP-338 tube magazine.
        var newItemDetails = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.MAGAZINE_23X75_KS23MX3_3RND,
            ParentId = "5448bc234bdc2d3c308b4569",
            FleaPriceRoubles= 5000,
            HandbookPriceRoubles = 5000,
            HandbookParentId = "5b5f754a86f774094242f19b",
            NewId = "699212351fed54ed6b90f4e4",
            Locales = new Dictionary<string, LocaleDetails>
            {
                {
                    "en", new LocaleDetails
                    {
                        Name = "KS-40 1 Round Magazine Tube Cap",
                        ShortName = "KS40Cap",
                        Description = "A Tube Mag cap for the KS-40 Grenade Launcher. Constraints limit capacity to 1 in tube + 1 in chamber with this Cap.",
                    }
                }
            },
            OverrideProperties = new TemplateItemProperties
            {
                Cartridges = [
                    new Slot
                    {
                        // MaxCount 1 is what caps the tube. Raising it changes capacity without
                        // touching the chamber, and the description text would then no longer
                        // match.
                        Name = "cartridges",
                        Id = "5f647d9f8499b57dc40ddb95",
                        Parent = "5f647d9f8499b57dc40ddb93",
                        MaxCount = 1,
                        
                        Properties = new SlotProperties
                        {
                            Filters = [
                                new SlotFilter
                                {
                                    // This is the same eight ids, in the same order, as the KS-40
                                    // chamber filter. If the two lists differ, a round could fit
                                    // one but not the other. The trailing comma after the last id
                                    // is allowed in a C# collection expression.
                                    Filter = [
                                        "5ede474b0c226a66f5402622",
                                        "5ede475b549eed7c6d5c18fb",
                                        "5ede4739e0350d05467f73e8",
                                        "5f0c892565703e5c461894e9",
                                        "5ede47405b097655935d7d16",
                                        "5ede475339ee016e8c534742",
                                        "5ede47641cf3836a88318df1",
                                        "5656eb674bdc2d35148b457c",
                                    ]
                                }
                            ]
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "5748538b2459770af276a261"
                        
                        
                    },
                ],
                CanSellOnRagfair = true,
            },
        };
        customItemService.CreateItemFromClone(newItemDetails);
        return Task.CompletedTask;
    }
}

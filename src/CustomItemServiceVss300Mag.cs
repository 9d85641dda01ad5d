/*
 * Registers a 30-round magazine at server start by cloning an existing ten-round magazine
 * template. It overrides the magazine's size, ergonomics, weight, reliability values and cartridge
 * slot. OnLoad builds one NewItemFromCloneDetails and passes it to the injected CustomItemService,
 * which copies the template under NewId and applies the overrides. Its cartridge filter matches
 * the chamber filter of the rifle in the Vss300 file, so both accept the same rounds.
 */
using SPTarkov.DI.Annotations;
using SPTarkov.Server.Core.DI;
using SPTarkov.Server.Core.Models.Spt.Mod;
using SPTarkov.Server.Core.Models.Utils;
using SPTarkov.Server.Core.Services.Mod;
using SPTarkov.Server.Core.Models.Eft.Common.Tables;

namespace _ObreNex;

/// <summary>
/// Runs after the post-database mod loader stage, so the magazine template exists when it is
/// cloned.
/// </summary>
[Injectable(TypePriority = OnLoadOrder.PostDBModLoader + 1)]
public class CustomItemServiceVss300Mag(
    ISptLogger<CustomItemServiceVss300Mag> logger,
    CustomItemService customItemService) : IOnLoad
{
    public Task OnLoad()
    {
        // Flea and handbook prices are both 5000 roubles, and only the "en" locale is given.
        // Height and ExtraSizeDown are both overridden, so the larger capacity also takes up more
        // room than the cloned magazine.
        var newItem = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.MAGAZINE_9X39_6L24_10RND,
            ParentId = "5448bc234bdc2d3c308b4569", // parentId - magazines
            NewId = "6988f0fea6cdcf1b07062939",
            FleaPriceRoubles = 5000,
            HandbookPriceRoubles = 5000,
            HandbookParentId = "5b5f754a86f774094242f19b", // parentId - mods
            Locales = new Dictionary<string, LocaleDetails>
            {
                {
                    "en", new LocaleDetails
                    {
                        Name = "Modified 6L24 30 Round Magazine",
                        ShortName = "Mod 6L24",
                        Description = "A 6L24 Magazine modified to hold and feed 30 .300Blk cartridges. For UNTAR Requisitioned 9x39 weaponry."
                    }
                }
            },

            // Item.Properties passthrough from Item to Clone - SEE: Items.json
            OverrideProperties = new TemplateItemProperties
            {   
                ExtraSizeDown = 1,
                Height = 2,
                Ergonomics = -2,
                Weight = 0.2,
                LoadUnloadModifier = -5,
                MalfunctionChance = .05, // no factory value, set to be a little more reliable than four row 9x39
                DurabilityBurnModificator = 1,   // no factory info, should be greater than 9x39 4-Row mags due to being a new platform
                BaseMalfunctionChance = .1,
                Cartridges =
                [
                    new Slot
                    {
                        // The single cartridges slot replaces the template's slot. Raising
                        // MaxCount to 30 is what gives the magazine its capacity.
                        Name = "cartridges",
                        Id = "57838f872459774a256959b3",
                        Parent = "57838f0b2459774a256959b2",
                        MaxCount = 30,
                        Properties = new SlotProperties
                        {
                            Filters =
                            [
                                new SlotFilter
                                {
                                    // Keep this list identical to the Vss300 chamber filter. A
                                    // round missing from either list could not be loaded into the
                                    // magazine or chambered in the rifle.
                                    Filter =
                                    [
                                        "5fbe3ffdf8b6a877a729ea82",
                                        "5fd20ff893a8961fc660a954",
                                        "619636be6db0f2477964e710",
                                        "6196364158ef8c428c287d9f",
                                        "6196365d58ef8c428c287da1",
                                        "64b8725c4b75259c590fa899",
                                    ]
                                }
                            ]
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "5748538b2459770af276a261",
                    }
                ],
            }
        };

        // Runs synchronously, so the magazine is registered before OnLoad returns.
        customItemService.CreateItemFromClone(newItem);

        return Task.CompletedTask;
    }
}

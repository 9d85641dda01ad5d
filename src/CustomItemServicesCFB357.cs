/*
 * Adds one new weapon item when the server loads, by cloning an existing marksman rifle template
 * and overriding its prices, display text, chamber and handling values. The loader builds the
 * class, passes the logger and CustomItemService in through the primary constructor, and calls
 * OnLoad. OnLoad fills a single NewItemFromCloneDetails and hands it to CreateItemFromClone. The
 * class keeps no state of its own beyond those constructor parameters.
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
/// The class is scoped and has TypePriority 400001. Every item class in these files uses the same
/// attribute values, so nothing shown here puts one registration before another.
/// </summary>
[Injectable(InjectionType.Scoped, null, int.MaxValue, TypePriority = 400001)]
public class CustomItemServiceCFB357(
    ISptLogger<CustomItemServiceCFB357> logger,
    CustomItemService customItemService) : IOnLoad
{
    public Task OnLoad()
    {
        // Both the flea price and the handbook price are 18000 roubles. Every value is a fixed
        // literal in this initializer, so changing the item means editing it here.
        var cfb357 = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.MARKSMANRIFLE_KELTEC_RFB_762X51_RIFLE,
            ParentId = "5447b6194bdc2d67278b4567",
            NewId = "698d25601405162f7a0faef7",
            FleaPriceRoubles = 18000,
            HandbookPriceRoubles = 18000,
            HandbookParentId = "5b5f78e986f77447ed5636b1",
            Locales = new Dictionary<string, LocaleDetails> {
                { "en", new LocaleDetails {
                    Name = "Kel-Tec CFB .357 Magnum Carbine (Modified)",
                    ShortName = "KT CFB",
                    Description = "A Kel-Tec CFB (Carbine, Forward-Ejection, Bullpup) chambered in .357 Magnum. Modified to fire in select fire, utilizing modified metric FAL magazines designed to feed .357 Magnum cartridges in a reliable manner."
                } }
            },
            OverrideProperties = new TemplateItemProperties
            {
                Chambers = [
                    new Slot {
                        // The chamber slot sets which cartridge templates the weapon accepts.
                        // DefAmmo below points at the first id in this filter, so change the two
                        // together when the ammunition changes.
                        Name = "patron_in_weapon",
                        Id = "5f2a9576926fd93523393828",
                        Parent = "5f2a9575926fd9352339381f",
                        Properties = new SlotProperties {
                            Filters = [
                                new SlotFilter {
                                    // The filter lists four cartridge ids, and each one is
                                    // labelled. Supporting another round means adding its template
                                    // id to this list.
                                    Filter = [
                                        "62330b3ed4dc74626d570b95", // .357 Magnum
                                    "62330bfadc5883093563729b", // .357 HP-20
                                    "62330c18744e5e31df12f516", // .357 Magnum Standard JHP
                                    "62330c40bdd19b369e1e53d1", // .357 Polymer Training
                                    ]
                                }
                            ]
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "55d4af244bdc2d962f8b4571",
                    }
                ],
                AmmoCaliber = "Caliber9x33R",
                RepairCost = 250,
                RecoilForceBack = 293,
                RecoilForceUp = 135,
                DefAmmo = "62330b3ed4dc74626d570b95", // .357 Magnum
                BFirerate = 600,
                Ergonomics = 68,
                Weight = 1.25,
                Width = 3,
                WeapFireType = new HashSet<string> { "single", "burst", "fullauto" },
                CanSellOnRagfair = true,
                BaseMalfunctionChance = 0.105,  // a reasonably high malfunction rate due to the pre-modern magazines and inherent design challenges from converting this 7.62x51 weapon to 9x33

            },
        };

        // The value returned by CreateItemFromClone is discarded. Nothing in OnLoad is awaited, so
        // it returns an already completed task.
        customItemService.CreateItemFromClone(cfb357);
        return Task.CompletedTask;
    }
}

/*
 * Registers a second single-shot underbarrel shotgun when the server loads, built the same way as
 * the GP-23 service. Here the clone source is the M203 launcher, and the item gets its own new id
 * and a price of 30000 roubles for both the flea and the handbook. The English text ties the item
 * to specific AR-15 barrels. The chamber, caliber, default ammo, ergonomics and dispersion
 * overrides match the GP-23 values. One call to CreateItemFromClone does all the work, and nothing
 * is stored on the instance.
 */
using SPTarkov.DI.Annotations;
using SPTarkov.Server.Core.DI;
using SPTarkov.Server.Core.Models.Common;
using SPTarkov.Server.Core.Models.Eft.Common.Tables;
using SPTarkov.Server.Core.Models.Enums;
using SPTarkov.Server.Core.Models.Spt.Mod;
using SPTarkov.Server.Core.Models.Utils;
using SPTarkov.Server.Core.Services.Mod;

namespace _ObreNex;

/// <summary>
/// Same scoped IOnLoad registration and priority as the GP-23 service; OnLoad runs once per load of
/// this scoped instance.
/// </summary>
[Injectable(InjectionType.Scoped, null, int.MaxValue, TypePriority = 400001)]
public class CustomItemServiceUBS23(
    ISptLogger<CustomItemServiceUBS23> logger,
    CustomItemService customItemService) : IOnLoad
{
    public Task OnLoad()
    {
        // Cloning the M203 keeps that launcher's other template data, while the entries below
        // replace only what they name. The handbook and parent ids are the same as in the GP-23
        // item, so both items sit under the same categories; NewId is the field that tells them
        // apart.
        var topLevelDetails = new NewItemFromCloneDetails()
        {
            ItemTplToClone = ItemTpl.LAUNCHER_M203_40MM_UNDERBARREL_GRENADE,
            ParentId = "55818b014bdc2ddc698b456b",
            NewId = "6a2ef0b9b916df1e107c954c",
            FleaPriceRoubles = 30000,
            HandbookPriceRoubles = 30000,
            HandbookParentId = "5b5f752e86f774093e6cb505",
            Locales = new Dictionary<string, LocaleDetails>
            {
                {
                    "en",
                    new LocaleDetails
                    {
                        Name = "Model 23 Underbarrel Shotgun",
                        ShortName = "UBS23",
                        Description =
                            "A single-shot 23x75mm underbarrel shotgun, designed for installation on M16 and M4 assault rifles " +
                            "as a breaching tool and final resort backup weapon. Can still accomodate 40x46mm M576 " +
                            "MP-APERS shells. (For use with AR-15 5.56x45 14.5 Inch barrels and Pro 13.7 Inch Barrels " +
                            "because OF COURSE that's where the grenade launcher mod slot are located rather than the gun itself.)"
                    }
                }
            },
            OverrideProperties = new TemplateItemProperties
            {
                Chambers =
                [
                    new Slot
                    {
                        // This chamber slot uses its own id and parent values, which differ from
                        // the GP-23 slot's, while its name, prototype and flags are the same.
                        Name = "patron_in_weapon",
                        Id = "6357c98711fb55120211f7e2",
                        Parent = "6357c98711fb55120211f7e1",
                        Properties = new SlotProperties
                        {
                            Filters =
                            [
                                new SlotFilter
                                {
                                    // The same seven accepted ammo ids as the GP-23 chamber.
                                    // DefAmmo is the first id, so editing this list without
                                    // updating DefAmmo can leave the default round unloadable. The
                                    // description's claim about 40x46mm shells holds only while a
                                    // matching id stays in this list.
                                    Filter =
                                    [
                                        "5e85aa1a988a8701445df1f5",
                                        "5e85aac65505fa48730d8af2",
                                        "5e85a9f4add9fe03027d9bf1",
                                        "5e85a9a6eacf8c039e4e2ac1",
                                        "5f647f31b6238e5dd066e196",
                                        "5f647fd3f6e4ab66c82faed6",
                                        "5ede475339ee016e8c534742"
                                    ]
                                }
                            ],
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "55d4af244bdc2d962f8b4571"
                    }
                ],
                ConflictingItems = [],
                AmmoCaliber = "Caliber23x75",
                DefAmmo = "5e85aa1a988a8701445df1f5",
                Ergonomics = -15,
                ExtraSizeDown = 0,
                ExtraSizeLeft = 0,
                ExtraSizeRight = 0,
                ExtraSizeUp = 0,
                ShotgunDispersion = 13,
                CanSellOnRagfair = true,
                BaseMalfunctionChance = 0.005,
            }
        };
        
        // Hands the finished details to the mod service, which builds the item from the M203 clone
        // plus these overrides; the task is already complete because no work is left pending.
        customItemService.CreateItemFromClone(topLevelDetails);
        return Task.CompletedTask;
    }
}

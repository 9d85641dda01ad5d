/*
 * Adds a new magazine item at server load by cloning an existing magazine template and overriding
 * its cartridge slot and handling values. OnLoad makes one CreateItemFromClone call and returns a
 * completed task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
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
/// This class uses the same priority as the rifle's registration class, so both run at the same
/// stage of server start.
/// </summary>
[Injectable(TypePriority = 400001)]
public class CustomItemServiceCFB357Mag(ISptLogger<CustomItemServiceCFB357Mag> logger, CustomItemService customItemService) : IOnLoad
{
    public Task OnLoad()
    {
        // Prices are 4000 roubles on both the flea market and the handbook. The override replaces
        // the copied magazine's Cartridges slot and sets check time, load and unload speed,
        // height, weight, ergonomics and durability burn on the copy.
        customItemService.CreateItemFromClone(
            new NewItemFromCloneDetails
            {
                ItemTplToClone = ItemTpl.MAGAZINE_762X51_SA58FAL_10RND,
                ParentId = "5448bc234bdc2d3c308b4569",
                NewId = "698d28541405162f7a0faef8",
                FleaPriceRoubles = 4000,
                HandbookPriceRoubles = 4000,
                HandbookParentId = "5b5f754a86f774094242f19b",
                Locales = new Dictionary<string, LocaleDetails>
                {
                    {
                        "en",
                        new LocaleDetails
                        {
                            Name = "CFB .357 Magnum 32 Round Magazine",
                            ShortName = "CFB30",
                            Description = "A modified SA58 Magazine designed to hold and feed 32 cartridges of .357 Magnum into the Kel-Tec CFB Carbine."
                        }
                    }
                },
                OverrideProperties = new TemplateItemProperties
                {
                    Cartridges = new[]
                    {
                        new Slot
                        {
                            // MaxCount of 32 sets how many rounds the magazine holds, and the four
                            // ids below are the only cartridges the slot accepts. Required is
                            // false, so the magazine can sit empty.
                            Name = "cartridges",
                            Id = "5b7bef1e5acfc43d82528404",
                            Parent = "5b7bef1e5acfc43d82528402",
                            MaxCount = 32,
                            Properties = new SlotProperties
                            {
                                Filters = new[]
                                {
                                    new SlotFilter
                                    {
                                        // Add ammo to allow
                                        Filter = [
                                            "62330b3ed4dc74626d570b95",
                                            "62330bfadc5883093563729b",
                                            "62330c18744e5e31df12f516",
                                            "62330c40bdd19b369e1e53d1"
                                        ]
                                    }
                                }
                            },
                            Required = false,
                            MergeSlotWithChildren = false,
                            Prototype = "5748538b2459770af276a261"
                        }
                    },
                    CheckTimeModifier = -20,
                    Ergonomics = 0,
                    Height = 2,
                    LoadUnloadModifier = -20,
                    Weight = 0.4,
                    DurabilityBurnModificator = 0.9
                }
            });


        // No asynchronous work is done, so the already completed task is returned.
        return Task.CompletedTask;
    }
}

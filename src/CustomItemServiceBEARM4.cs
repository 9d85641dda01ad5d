/*
 * Registers one new weapon template at server load by cloning an existing rifle template through
 * the injected item service and overriding part of its properties. OnLoad builds a single clone
 * description and hands it to the service in one call. That description holds the new id, prices,
 * an English locale and a property override. The override changes the caliber and default round
 * and supplies the weapon's slot and chamber lists, each of which names the new id as its parent.
 * Nothing is kept between calls, and the method finishes without awaiting anything.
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
/// The type priority places this class in the server's load order. The clone call reads the source
/// template, so this class has to run once the item data it copies from is already loaded.
/// </summary>
[Injectable(TypePriority = 400001)]
public class CustomItemServiceBEARM4(ISptLogger<CustomItemServiceBEARM4> logger, CustomItemService customItemService) : IOnLoad
{
    /// <summary>
    /// Runs as the IOnLoad hook. All the work happens inside the single CreateItemFromClone call
    /// below.
    /// </summary>
    public Task OnLoad()
    {
        // The service copies the template named by ItemTplToClone under NewId, then applies the
        // prices, handbook parent, locales and OverrideProperties to the copy. NewId is repeated
        // as the Parent of every slot and chamber below, so any change to it has to be made in all
        // of those places too, or the slots will point at an id other than this item's.
        // AmmoCaliber and DefAmmo are set together in the override, and the DefAmmo id is also the
        // first entry of the chamber filter further down. Changing one without the others can
        // leave the default round outside what the chamber accepts.
        customItemService.CreateItemFromClone(
            new NewItemFromCloneDetails
            {
                ItemTplToClone = ItemTpl.ASSAULTRIFLE_COLT_M4A1_556X45_ASSAULT_RIFLE,
                ParentId = "5447b5f14bdc2d61278b4567",
                NewId = "68ffe715f5d3ce799350d74c",
                FleaPriceRoubles = 25000,
                HandbookPriceRoubles = 25000,
                HandbookParentId = "5b5f78fc86f77409407a7f90",
                Locales = new Dictionary<string, LocaleDetails>
                {
                    {
                        "en",
                        new LocaleDetails
                        {
                            Name = "Colt M4 7.62x39mm Conversion Assault Rifle",
                            ShortName = "BEARM4",
                            Description = "A BEAR Requisitioned UNTAR M4 converted to fire 7.62x39mm cartridges. Retains most properties from the base M4."
                        }
                    }
                },
          OverrideProperties = new TemplateItemProperties
                {
                    AmmoCaliber = "Caliber762x39",
                    DefAmmo = "59e0d99486f7744a32234762",
                    Slots = new[]
                    {
                        new Slot
                        {
                            // This is the first of six entries in Slots. Slots is set as one whole
                            // array in the override rather than patched entry by entry, so the
                            // list below is the full set of attachment points this code defines
                            // for the item. This pistol grip slot is Required, as are the receiver
                            // and the first charge slot; the magazine, stock and second charge
                            // slots are not.
                            Name = "mod_pistol_grip",
                            Id = "55d354084bdc2d8c2f8b4568",
                            Parent = "68ffe715f5d3ce799350d74c",
                            Properties = new SlotProperties
                            {
                                Filters = new[]
                                {
                                    new SlotFilter
                                    {
                                        // The filter lists the 30 template ids this grip slot
                                        // accepts, so a grip not listed here cannot be fitted. The
                                        // trailing comma after the last entry is allowed in C#
                                        // collection expressions, so entries can be added or
                                        // reordered without editing their neighbours.
                                        Filter = [
                                            "5c0e2ff6d174af02a1659d4a",
                                            "5a33e75ac4a2826c6e06d759",
                                            "55d4b9964bdc2d1d4e8b456e",
                                            "571659bb2459771fb2755a12",
                                            "602e71bd53a60014f9705bfa",
                                            "6113c3586c780c1e710c90bc",
                                            "6113cc78d3a39d50044c065a",
                                            "6113cce3d92c473c770200c7",
                                            "5cc9bcaed7f00c011c04e179",
                                            "5bb20e18d4351e00320205d5",
                                            "5bb20e0ed4351e3bac1212dc",
                                            "6193dcd0f8ee7e52e4210a28",
                                            "5d025cc1d7ad1a53845279ef",
                                            "5c6d7b3d2e221600114c9b7d",
                                            "57c55efc2459772d2c6271e7",
                                            "57af48872459771f0b2ebf11",
                                            "57c55f092459772d291a8463",
                                            "57c55f112459772d28133310",
                                            "57c55f172459772d27602381",
                                            "5a339805c4a2826c6e06d73d",
                                            "55802f5d4bdc2dac148b458f",
                                            "5d15cf3bd7ad1a67e71518b2",
                                            "59db3a1d86f77429e05b4e92",
                                            "5fbcbd6c187fea44d52eda14",
                                            "59db3acc86f7742a2c4ab912",
                                            "59db3b0886f77429d72fb895",
                                            "615d8faecabb9b7ad90f4d5d",
                                            "5b07db875acfc40dc528a5f6",
                                            "63f5feead259b42f0b4d6d0f",
                                            "652911675ae2ae97b80fdf3c",
                                        ]
                                    }
                                }
                            },
                            Required = true,
                            MergeSlotWithChildren = false,
                            Prototype = "55d30c4c4bdc2db4468b457e"
                        },
                        new Slot
                        {
                            Name = "mod_magazine",
                            Id = "55d3555c4bdc2d962f8b4568",
                            Parent = "68ffe715f5d3ce799350d74c",
                            Properties = new SlotProperties
                            {
                                Filters = new[]
                                {
                                    new SlotFilter
                                    {
                                        // The magazine slot accepts only these two ids, so its
                                        // choice of magazines is limited to them even though the
                                        // slot itself is optional.
                                        Filter = [
                                            "698fce89403a9a71db04ed95",
                                            "698fd0b3403a9a71db04ed96",
                                        ]
                                    }
                                }
                            },
                            Required = false,
                            MergeSlotWithChildren = false,
                            Prototype = "55d30c394bdc2dae468b4577"
                        },
                        new Slot
                        {
                            Name = "mod_reciever",
                            Id = "55d5a2ec4bdc2d972f8b4575",
                            Parent = "68ffe715f5d3ce799350d74c",
                            Properties = new SlotProperties
                            {
                                Filters = new[]
                                {
                                    new SlotFilter
                                    {
                                        // A single id is allowed here, and because the slot is
                                        // Required, the receiver can only ever be this one part.
                                        Filter = [
                                            "68ffec40f5d3ce799350d74d",
                                        ]
                                    }
                                }
                            },
                            Required = true,
                            MergeSlotWithChildren = false,
                            Prototype = "55d30c4c4bdc2db4468b457e"
                        },
                        new Slot
                        {
                            Name = "mod_stock",
                            Id = "55d5a3074bdc2d61338b4574",
                            Parent = "68ffe715f5d3ce799350d74c",
                            Properties = new SlotProperties
                            {
                                Filters = new[]
                                {
                                    new SlotFilter
                                    {
                                        // Fifteen stock ids are accepted. The slot is optional, so
                                        // the weapon can also be used with no stock fitted.
                                        Filter = [
                                            "5a33ca0fc4a282000d72292f",
                                            "5c0faeddd174af02a962601f",
                                            "5649be884bdc2d79388b4577",
                                            "5d120a10d7ad1a4e1026ba85",
                                            "5b0800175acfc400153aebd4",
                                            "5947e98b86f774778f1448bc",
                                            "5947eab886f77475961d96c5",
                                            "602e3f1254072b51b239f713",
                                            "5c793fb92e221644f31bfb64",
                                            "5c793fc42e221600114ca25d",
                                            "591aef7986f774139d495f03",
                                            "591af10186f774139d495f0e",
                                            "627254cc9c563e6e442c398f",
                                            "638de3603a1a4031d8260b8c",
                                            "6761777a1f08ed5e8800b7ac",
                                        ]
                                    }
                                }
                            },
                            Required = false,
                            MergeSlotWithChildren = false,
                            Prototype = "55d30c4c4bdc2db4468b457e"
                        },
                        new Slot
                        {
                            Name = "mod_charge",
                            Id = "55d5a30f4bdc2d882f8b4574",
                            Parent = "68ffe715f5d3ce799350d74c",
                            Properties = new SlotProperties
                            {
                                Filters = new[]
                                {
                                    new SlotFilter
                                    {
                                        // The ten ids accepted by the primary charge slot. This
                                        // slot is Required, so one of them has to be fitted.
                                        Filter = [
                                            "5c0faf68d174af02a96260b8",
                                            "56ea7165d2720b6e518b4583",
                                            "55d44fd14bdc2d962f8b456e",
                                            "5ea16d4d5aad6446a939753d",
                                            "5bb20dbcd4351e44f824c04e",
                                            "6033749e88382f4fab3fd2c5",
                                            "5b2240bf5acfc40dc528af69",
                                            "5d44334ba4b9362b346d1948",
                                            "5f633ff5c444ce7e3c30a006",
                                            "651bf5617b3b552ef6712cb7",
                                        ]
                                    }
                                }
                            },
                            Required = true,
                            MergeSlotWithChildren = false,
                            Prototype = ""
                        },
                        new Slot
                        {
                            Name = "mod_charge_001",
                            Id = "67530a90d8f555dc210c7c36",
                            Parent = "68ffe715f5d3ce799350d74c",
                            Properties = new SlotProperties
                            {
                                Filters = new[]
                                {
                                    new SlotFilter
                                    {
                                        // The second charge slot takes only this one id. It is
                                        // optional, so the weapon works with it left empty.
                                        Filter = [
                                            "675307301f7c19a9780f2668",
                                        ]
                                    }
                                }
                            },
                            Required = false,
                            MergeSlotWithChildren = false,
                            Prototype = "55d30c4c4bdc2db4468b457e"
                        }
                    },
                    Chambers = new[]
                    {
                        new Slot
                        {
                            // Chambers is a separate array from Slots and holds the round loaded
                            // in the weapon itself. Like the slots, it names the new id as Parent.
                            Name = "patron_in_weapon",
                            Id = "56eaa85ad2720b69698b456c",
                            Parent = "68ffe715f5d3ce799350d74c",
                            Properties = new SlotProperties
                            {
                                Filters = new[]
                                {
                                    new SlotFilter
                                    {
                                        // Nine cartridge ids may sit in the chamber. The first is
                                        // the same id set as DefAmmo above, which keeps the
                                        // default round inside this list.
                                        Filter = [
                                            "59e0d99486f7744a32234762",
                                            "59e4d3d286f774176a36250a",
                                            "5656d7c34bdc2d9d198b4587",
                                            "59e4cf5286f7741778269d8a",
                                            "59e4d24686f7741776641ac7",
                                            "601aa3d2b2bcb34913271e6d",
                                            "64b7af5a8532cf95ee0a0dbd",
                                            "64b7af434b75259c590fa893",
                                            "64b7af734b75259c590fa895",
                                        ]
                                    }
                                }
                            },
                            Required = false,
                            MergeSlotWithChildren = false,
                            Prototype = "55d4af244bdc2d962f8b4571"
                        }
                    }
                }
            });


        // Everything above runs synchronously, so an already completed task is returned instead of
        // anything being awaited.
        return Task.CompletedTask;
    }
}

/*
 * Adds the 23x75mm cylinder as a separate magazine item at server load by cloning the 40x46 MSGL
 * magazine template. The override gives it six chamber slots, camora_000 to camora_005, plus a
 * cartridges slot capped at six rounds. Each of those seven slots accepts the same six 23mm ammo
 * IDs, including the converted revolver's default ammo. OnLoad builds these details once and
 * passes them to CustomItemService. Because the filter list is written out seven times, changing
 * the accepted ammo means editing every copy.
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
/// Shares its scope and the 400001 priority with the weapon class, so nothing here sets a load
/// order between the cylinder and the revolver.
/// </summary>
[Injectable(InjectionType.Scoped, TypePriority = 400001)]
public class CustomItemServiceM23Cylinder(
    ISptLogger<CustomItemServiceM23Cylinder> logger,
    CustomItemService customItemService
) : IOnLoad
{
    public Task OnLoad()
    {
        // The type parent and the handbook category are set independently: the item sits under the
        // revolver-ammo parent, while the handbook lists it under launchers. The Slots and
        // Cartridges arrays below are given in full as overrides, which is why every chamber and
        // its filter is spelled out. Ergonomics and Recoil of 0 leave the cylinder with no value
        // of its own for either.
        NewItemFromCloneDetails? newItem = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.MAGAZINE_40X46_MSGL_0RND,
            ParentId = "627a137bf21bc425b06ab944", //Revolver Ammo
            NewId = "6a2ca3e5e59f8047a621d975", //will auto generate if not set
            FleaPriceRoubles = 5000,
            HandbookPriceRoubles = 5000,
            HandbookParentId = "5b5f754a86f774094242f19b", //Launchers
            Locales = new Dictionary<string, LocaleDetails>
            {
              {
                  "en",
                  new LocaleDetails
                  {
                      Name = "M23A1 23x75mm 6-Shot Conversion Cylinder",
                      ShortName = "M23Cyl",
                      Description =
                          "A Milkor M32A1-Frame revolver cylinder that is chambered for 23x75mm shotshells via a conversion. 6-Shell capacity."
                  }
              }
            },
            OverrideProperties = new TemplateItemProperties
            {
                Slots = [
                    new Slot
                    {
                        // First chamber. All six chambers share the same Prototype. Required false
                        // lets a chamber sit empty without invalidating the item.
                        Name = "camora_000",
                        Id = new MongoId("627bce33f21bc425b06ab969"),
                        Parent = "627bce33f21bc425b06ab967",
                        Properties = new SlotProperties
                        {
                            Filters = [
                                new SlotFilter
                                {
                                    // The first ID is also the DefAmmo of the converted revolver;
                                    // removing it here would stop that weapon's default ammo from
                                    // fitting this chamber.
                                    Filter =
                [
                          "5e85aa1a988a8701445df1f5", //23mm shells
                                    "5e85aac65505fa48730d8af2", //23mm buckshot
                                    "5e85a9a6eacf8c039e4e2ac1", //23mm magnesium breach charges
                                    "5f647f31b6238e5dd066e196", //23mm birdshot
                                    "5e85a9f4add9fe03027d9bf1", //23mm beanbags
                                    "5f647fd3f6e4ab66c82faed6" //Inert 23mm shell

                  ]
                                }
                            ]
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "55d4af244bdc2d962f8b4571" //Slot ID
                    },
                     new Slot
                  {
                      Name = "camora_001",
                      Id = new MongoId("633ec6ee025b096d320a3b17"),
                      Parent = "633ec6ee025b096d320a3b15",
                      Properties = new SlotProperties
                      {
                          Filters = [
                              new SlotFilter
                              {
                                  // Second chamber. Its list must match the other chambers, or a
                                  // shell that fits one chamber would be refused by this one.
                                  Filter =
                [
                          "5e85aa1a988a8701445df1f5", //23mm shells
                                    "5e85aac65505fa48730d8af2", //23mm buckshot
                                    "5e85a9a6eacf8c039e4e2ac1", //23mm magnesium breach charges
                                    "5f647f31b6238e5dd066e196", //23mm birdshot
                                    "5e85a9f4add9fe03027d9bf1", //23mm beanbags
                                    "5f647fd3f6e4ab66c82faed6" //Inert 23mm shell

                  ]
                              }
                          ]
                      },
                      Required = false,
                      MergeSlotWithChildren = false,
                      Prototype = "55d4af244bdc2d962f8b4571" //Slot ID
                  },
                  new Slot
                  {
                      Name = "camora_002",
                      Id = new MongoId("627bce33f21bc425b06ab96a"),
                      Parent = "627bce33f21bc425b06ab967",
                      Properties = new SlotProperties
                      {
                          Filters = [
                              new SlotFilter
                              {
                                  // Adding a new 23mm ammo type means appending its ID here, in
                                  // the other five chambers and in the cartridges slot.
                                  Filter =
                [
                          "5e85aa1a988a8701445df1f5", //23mm shells
                                    "5e85aac65505fa48730d8af2", //23mm buckshot
                                    "5e85a9a6eacf8c039e4e2ac1", //23mm magnesium breach charges
                                    "5f647f31b6238e5dd066e196", //23mm birdshot
                                    "5e85a9f4add9fe03027d9bf1", //23mm beanbags
                                    "5f647fd3f6e4ab66c82faed6" //Inert 23mm shell

                  ]
                              }
                          ]
                      },
                      Required = false,
                      MergeSlotWithChildren = false,
                      Prototype = "55d4af244bdc2d962f8b4571" //Slot ID
                  },
                  new Slot
                  {
                      Name = "camora_003",
                      Id = new MongoId("627bce33f21bc425b06ab96b"),
                      Parent = "627bce33f21bc425b06ab967",
                      Properties = new SlotProperties
                      {
                          Filters = [
                              new SlotFilter
                              {
                                  Filter =
                [
                          "5e85aa1a988a8701445df1f5", //23mm shells
                                    "5e85aac65505fa48730d8af2", //23mm buckshot
                                    "5e85a9a6eacf8c039e4e2ac1", //23mm magnesium breach charges
                                    "5f647f31b6238e5dd066e196", //23mm birdshot
                                    "5e85a9f4add9fe03027d9bf1", //23mm beanbags
                                    "5f647fd3f6e4ab66c82faed6" //Inert 23mm shell

                  ]
                              }
                          ]
                      },
                      Required = false,
                      MergeSlotWithChildren = false,
                      Prototype = "55d4af244bdc2d962f8b4571" //Slot ID
                  },
                  new Slot
                  {
                      Name = "camora_004",
                      Id = new MongoId("627bce33f21bc425b06ab96c"),
                      Parent = "627bce33f21bc425b06ab967",
                      Properties = new SlotProperties
                      {
                          Filters = [
                              new SlotFilter
                              {
                                  Filter =
                [
                          "5e85aa1a988a8701445df1f5", //23mm shells
                                    "5e85aac65505fa48730d8af2", //23mm buckshot
                                    "5e85a9a6eacf8c039e4e2ac1", //23mm magnesium breach charges
                                    "5f647f31b6238e5dd066e196", //23mm birdshot
                                    "5e85a9f4add9fe03027d9bf1", //23mm beanbags
                                    "5f647fd3f6e4ab66c82faed6" //Inert 23mm shell
                  ]
                              }
                          ]
                      },
                      Required = false,
                      MergeSlotWithChildren = false,
                      Prototype = "55d4af244bdc2d962f8b4571" //Slot ID
                  },
                  new Slot
                  {
                      Name = "camora_005",
                      Id = new MongoId("627bcf229a792437bb15124b"),
                      Parent = "627bce33f21bc425b06ab967",
                      Properties = new SlotProperties
                      {
                          Filters = [
                              new SlotFilter
                              {
                                  // Last of the six chambers. Six chambers matches the MaxCount of
                                  // 6 on the cartridges slot below, so the chamber count and the
                                  // cartridge cap agree.
                                  Filter =
                [
                          "5e85aa1a988a8701445df1f5", //23mm shells
                                    "5e85aac65505fa48730d8af2", //23mm buckshot
                                    "5e85a9a6eacf8c039e4e2ac1", //23mm magnesium breach charges
                                    "5f647f31b6238e5dd066e196", //23mm birdshot
                                    "5e85a9f4add9fe03027d9bf1", //23mm beanbags
                                    "5f647fd3f6e4ab66c82faed6" //Inert 23mm shell
                  ]
                              }
                          ]
                      },
                      Required = false,
                      MergeSlotWithChildren = false,
                      Prototype = "55d4af244bdc2d962f8b4571" //Slot ID
                  }
            ],
                Ergonomics = 0,
                Recoil = 0,
                Cartridges = [
                    new Slot
                    {
                        // The cartridges slot is kept apart from the chambers. It uses its own
                        // Prototype and a MaxCount of 6, which matches the six chamber slots and
                        // the 6-shell capacity in the description.
                        Name = "cartridges",
                        Id = new MongoId("627bce33f21bc425b06ab96e"),
                        Parent = "627bce33f21bc425b06ab967",
                        MaxCount = 6,
                        Properties = new SlotProperties
                        {
                            Filters = [
                                new SlotFilter
                                {
                                    // Keep this list identical to the chamber lists, so the same
                                    // shells are accepted whichever slot they go into.
                                    Filter =
                [
                          "5e85aa1a988a8701445df1f5", //23mm shells
                                        "5e85aac65505fa48730d8af2", //23mm buckshot
                                        "5e85a9a6eacf8c039e4e2ac1", //23mm magnesium breach charges
                                        "5f647f31b6238e5dd066e196", //23mm birdshot
                                        "5e85a9f4add9fe03027d9bf1", //23mm beanbags
                                        "5f647fd3f6e4ab66c82faed6" //Inert 23mm shell
                  ]
                                }
                            ],
                        },
                        Required = false,
                        MergeSlotWithChildren = false,
                        Prototype = "5748538b2459770af276a261" //Slot ID
                    }
                ],
                Weight = 0.8,
                CanSellOnRagfair = true
            }
        };
        
        // The clone request is the only output; nothing in this class reads the created item
        // afterwards.
        customItemService.CreateItemFromClone(newItem);
        
        // OnLoad does all its work synchronously and returns an already completed task.
        return Task.CompletedTask;
    }
}

/*
 * Creates a short muzzle shroud for the automatic Mosin by cloning the AS VAL integral suppressor
 * template and turning it into a non-silencing, brake-type muzzle device. The override lowers heat
 * and wear, raises cooling, cuts loudness, and gives the copy two slots: a rear-sight slot and a
 * mount slot. The mount slot accepts the shroud extension by the fixed ID that the extension's
 * class assigns, which links the two items. OnLoad then passes the details to CustomItemService,
 * as the other item classes do.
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

[Injectable(InjectionType.Scoped, TypePriority = 400001)]
public class CustomItemServiceMosinAvtomatShroudAim(
    ISptLogger<CustomItemServiceMosinAvtomatShroudAim> logger,
    CustomItemService customItemService
) : IOnLoad
{
    public Task OnLoad()
    {
        // ConflictingItems is set to an empty list, so the copy carries none of the cloned
        // suppressor's conflicts. Against the noted default of 100, a Loudness of 2 is 2% of the
        // default. The heat, wear and cooling factors are the same as on the extension piece.
        NewItemFromCloneDetails? newItem = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.SILENCER_AS_VAL_9X39_INTEGRAL_BARRELSUPPRESSOR,
            ParentId = "550aa4cd4bdc2dd8348b456c", //mod_muzzle
            NewId = "69f7abc646aada2998e29b29", //will auto generate if not set
            FleaPriceRoubles = 3000,
            HandbookPriceRoubles = 3000,
            HandbookParentId = "5b5f731a86f774093e6cb4f9", //mounts
            Locales = new Dictionary<string, LocaleDetails>
            {
              {
                  "en",
                  new LocaleDetails
                  {
                      Name = "Mosin Avtomat 7.62x54R Machine Rifle Mini-Shroud",
                      ShortName = "MShroud",
                      Description =
                          "A custom made Mosin-Nagant Avtomat Shroud, improves cooling significantly."
                  }
              }
            },
            OverrideProperties = new TemplateItemProperties
            {
                IsSilencer = false,
                ConflictingItems = [],
                HeatFactor = 0.8,
                DurabilityBurnModificator = 0.8,
                CoolFactor = 1.25,
                MuzzleModType = "brake",
                CanSellOnRagfair = true,
                Loudness = 2, //100 default - higher is louder
                Width = 1,
                ExtraSizeLeft = 0,

                Slots = [
                    new Slot
              {
                  // Only the ten sights in this filter can attach here. The slot's Prototype is
                  // the same value used by the mount slot below.
                  Name = "mod_sight_rear",
                  Id = new MongoId("57c44e9a2459772d303d89a3"),
                  Parent = "57c44dd02459772d2e0ae249", //2. mod_muzzle
                  Properties = new SlotProperties
                  {
                      Filters = [
                          new SlotFilter
                          {
                              Filter =
                [
                      "57c44e7b2459772d28133248", //vpo-136 vulkan 1.6
                              "57838e1b2459774a256959b1", //pbs 5m1 reflex sight
                              "5649d9a14bdc2d79388b4580", //EKOS C holographic sight
                              "57ffb0062459777a045af529", //Energo-II C day optic sight
                              "5beec9450db83400970084fd", //Energo-E01 thermal optic sight
                              "5f2aa49f9b44de6b1b4e68d4", //ADG-02T holographic sight
                              "5649a2464bdc2d91118b45a8", //PGO-V2-01
                              "63c6adcfb4ba094317063742", //Rapid Assault 45 Reflex sight
                              "5aba639ed8ce8700182ece67", //PGO-V2-07 day optic sight
                              "5aba637ad8ce87001773e17f", //3PF Vudu 1-10 FFP Scope

                  ]
                          }
                      ]
                  },
                  Required = false,
                  MergeSlotWithChildren = false,
                  Prototype = "55d30c4c4bdc2db4468b457e" //Slot ID
              },
              new Slot
              {
                  Name = "mod_mount_000",
                  Id = new MongoId("58246acc24597753c0717aa2"),
                  Parent =
                      "57c44dd02459772d2e0ae249", //2. mod_muzzle
                  Properties = new SlotProperties
                  {
                      Filters = [
                          new SlotFilter
                          {
                              // The first entry is the NewId of the shroud extension item.
                              // Changing that ID in the extension's class without changing it here
                              // would stop the extension from fitting. Required false lets the
                              // shroud be used with this slot empty.
                              Filter =
                [
                                      "69f7aec746aada2998e29b2b", //Mosin Avtomat shroud extension
                                      "59eb7ebe86f7740b373438ce", //Cold Steel sound suppressor
                                      "57a3459f245977764a01f703", //Reptilicus WIBOWO 46C flame hider
                                      "5a9fc7e6a2750c0032157184", //RMS Magpul suppressor

                  ]
                          }
                      ]
                  },
                  Required = false,
                  MergeSlotWithChildren = false,
                  Prototype = "55d30c4c4bdc2db4468b457e" //Slot ID
              }
                ]
            }
        };
        
        // Runs synchronously, so the clone request has already been made by the time the completed
        // task is returned.
        customItemService.CreateItemFromClone(newItem);
        return Task.CompletedTask;
    }
}

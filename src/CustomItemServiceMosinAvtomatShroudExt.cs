/*
 * Creates the extension piece for the Mosin shroud by cloning a suppressor template and overriding
 * it into a non-silencing, brake-type muzzle part. Its fixed NewId is the value listed by the
 * mini-shroud's mount slot, so the two items connect only while these IDs match. OnLoad hands the
 * details to CustomItemService.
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
public class CustomItemServiceMosinAvtomatShroudExt(
    ISptLogger<CustomItemServiceMosinAvtomatShroudExt> logger,
    CustomItemService customItemService
) : IOnLoad
{
    public Task OnLoad()
    {
        // Unlike the mini-shroud, this sets ExtraSizeLeft to 1 instead of 0 and adds a Velocity of
        // 1.1. It sets no Slots or ConflictingItems, so those come from the cloned suppressor.
        NewItemFromCloneDetails? newItem = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.SILENCER_VPO101_ROTOR_43_762X51_SOUND_SUPPRESSOR,
            ParentId = "550aa4cd4bdc2dd8348b456c", //mod_muzzle
            NewId = "69f7aec746aada2998e29b2b", //will auto generate if not set
            FleaPriceRoubles = 3000,
            HandbookPriceRoubles = 3000,
            HandbookParentId = "5b5f731a86f774093e6cb4f9", //mounts
            Locales = new Dictionary<string, LocaleDetails>
            {
              {
                  "en",
                  new LocaleDetails
                  {
                      Name = "Mosin Avtomat 7.62x54R Machine Rifle Shroud Extension",
                      ShortName = "EShroud",
                      Description =
                          "A custom made Mosin-Nagant Avtomat Shroud piece, improves cooling significantly and provides a longer barrel length to improve durability further."
                  }
              }
            },
            OverrideProperties = new TemplateItemProperties
            {
                IsSilencer = false,
                HeatFactor = 0.8,
                DurabilityBurnModificator = 0.8,
                CoolFactor = 1.25,
                MuzzleModType = "brake",
                CanSellOnRagfair = true,
                Loudness = 2, //100 default - higher is louder
                Width = 1,
                ExtraSizeLeft = 1,
                Velocity = 1.1,
            }
        };
        
        // This is the only call, made once per OnLoad, and its result is not read.
        customItemService.CreateItemFromClone(newItem);

        return Task.CompletedTask;
    }
}

/*
 * Adds an automatic variant of the Mosin rifle at server load. OnLoad clones the bolt-action Mosin
 * template, overrides its fire modes, handling, heat and wear values, and then passes the details
 * to CustomItemService. Setting BoltAction to false together with the burst and fullauto fire
 * types is what turns the copy into a repeating weapon. The item is filed under assault rifles but
 * listed in the handbook's machine gun category.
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
public class CustomItemServiceMosinAvtomat(
    ISptLogger<CustomItemServiceMosinAvtomat> logger,
    CustomItemService customItemService
) : IOnLoad
{
    public Task OnLoad()
    {
        // Against the defaults noted beside them, wear per shot drops from 1.5 to 1, a third less,
        // and heat per shot drops from 4.8 to 4.5. Cooling rises from 3.5 to 5, about 43% faster,
        // so the copy handles sustained fire better than the clone. The fire types listed are only
        // burst and fullauto, and BurstShotsCount sets each burst to three rounds.
        NewItemFromCloneDetails? newItem = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.SNIPERRIFLE_MOSIN_762X54R_BOLTACTION_RIFLE_SNIPER,
            ParentId = "5447b6254bdc2dc3278b4568", //Assault Rifles
            NewId = "69f7a79246aada2998e29b28", //will auto generate if not set
            FleaPriceRoubles = 30000,
            HandbookPriceRoubles = 30000,
            HandbookParentId = "5b5f79a486f77409407a7f94", //Machine guns,
            Locales = new Dictionary<string, LocaleDetails>
            {
              {
                  "en",
                  new LocaleDetails
                  {
                      Name = "Mosin Avtomat 7.62x54R Machine Rifle",
                      ShortName = "Avto",
                      Description =
                          "A Mosin-Nagant M91/30 Sniper Rifle modified to fire in 3 round burst or automatic fire, less accurate than the base rifle but more durable and heat-resistant. Supposedly made from blueprints in an old journal found in a cultist hotspot."
                  }
              }
            },
            OverrideProperties = new TemplateItemProperties
            {
                 BFirerate = 450,
                 WeapFireType = ["burst", "fullauto"],
                 BurstShotsCount = 3,
                 Ergonomics = 65,
                Weight = 1.0,                                                                                                                                           
                Width = 1,
                DurabilityBurnRatio = 1, //1.5 default                                                                                                                              
                HeatFactorByShot = 4.5, //4.8 default                              
                CoolFactorGun = 5, //3.5 default                                   
                CenterOfImpact = 0.033,
                CanSellOnRagfair = true,
                BaseMalfunctionChance = .01,
                ManualBoltCatch = true,
                BoltAction = false

            }
          }; 
        
        // The copy keeps the clone's attachment slots, since no Slots override is given.
        customItemService.CreateItemFromClone(newItem);
        
        return Task.CompletedTask;
    }
}

/*
 * Registers a new weapon at server load by cloning the M32A1 grenade launcher template and
 * overriding its caliber, handling and prices so it fires 23x75mm shells. OnLoad builds one
 * NewItemFromCloneDetails and hands it to the injected CustomItemService, which does the cloning.
 * The DefAmmo ID set here is also the first entry in every filter list of the 23x75mm cylinder
 * item, so the two items must keep agreeing on that ammo.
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
/// Every item class in these files carries this same scope and 400001 priority, so the attribute
/// does not order them against one another.
/// </summary>
[Injectable(InjectionType.Scoped, TypePriority = 400001)]
public class CustomItemServiceM23Conversion(
    ISptLogger<CustomItemServiceM23Conversion> logger,
    CustomItemService customItemService
) : IOnLoad
{
    public Task OnLoad()
    {
        // A fixed NewId keeps the item's ID the same on every load, so other templates can refer
        // to it. The flea and handbook prices are equal, giving both the same 40000 rouble value.
        NewItemFromCloneDetails? newItem = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.REVOLVER_MILKOR_M32A1_MSGL_40MM_GRENADE_LAUNCHER,
            ParentId = "617f1ef5e8b54b0998387733", //Revolvers
            NewId = "6a2ca07ae59f8047a621d974", //will auto generate if not set
            FleaPriceRoubles = 40000,
            HandbookPriceRoubles = 40000,
            HandbookParentId = "5b5f794b86f77409407a7f92", //Grenade launchers
            Locales = new Dictionary<string, LocaleDetails>
            {
              {
                  "en",
                  new LocaleDetails
                  {
                      Name = "Milkor M23A1 23x75mm Conversion Revolver Shotgun",
                      ShortName = "M23A1",
                      Description =
                          "A M32A1 MSGL 40mm six-shot grenade launcher manufactured by Milkor USA converted to fire 23x75mm shell cartridges. This converted revolver shotgun uses the well-established principles of revolver mechanics to achieve a high rate of accurate fire that can be quickly unloaded upon targets."
                  }
              }
            },
            OverrideProperties = new TemplateItemProperties
            {
               AmmoCaliber = "Caliber23x75",
               RepairCost = 250,
               RecoilForceBack = 370,
               RecoilForceUp = 302,
               DefAmmo = "5e85aa1a988a8701445df1f5",
               BFirerate = 150,
               Ergonomics = 34,
               Weight = 1.73,
               CenterOfImpact = 0.2,
               Width = 3,
               ShotgunDispersion = 10,
               CanSellOnRagfair = true,
               BaseMalfunctionChance = 0.075
            }
        };
        
        // Only the values set in OverrideProperties change on the copy; everything else comes from
        // the cloned launcher template.
        customItemService.CreateItemFromClone(newItem);
        
        // All the work is done synchronously, so an already completed task is returned.
        return Task.CompletedTask;
    }
}

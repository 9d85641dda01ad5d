/*
 * Adds a modified stun grenade at startup by cloning an existing grenade template and changing its
 * fuse timing, stun reach, prices and English text. OnLoad fills one NewItemFromCloneDetails and
 * hands it to CustomItemService.CreateItemFromClone. That call creates the item under NewId,
 * applies the overrides and adds the handbook entry. The class keeps no state.
 */
using SPTarkov.DI.Annotations;
using SPTarkov.Server.Core.Models.Eft.Common.Tables;
using SPTarkov.Server.Core.Models.Spt.Mod;
using SPTarkov.Server.Core.Models.Utils;
using SPTarkov.Server.Core.Services.Mod;
using SPTarkov.Server.Core.DI;

namespace _ObreNex;


[Injectable(InjectionType.Scoped, null, int.MaxValue, TypePriority = 400001)]
public class CustomItemServiceImpactZarya(ISptLogger<CustomItemServiceImpactZarya> logger, CustomItemService customItemService) : IOnLoad
{
    public Task OnLoad()
    {
        // Only the listed properties differ from the cloned grenade. MinTimeToContactExplode of
        // 0.25 lets it detonate on contact once that much time has passed, while ExplDelay keeps a
        // 5 second timed fuse. ContusionDistance 15 sets how far the stun reaches, and
        // CanSellOnRagfair lets it be listed on the flea market.
        NewItemFromCloneDetails newItemDetails = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.GRENADE_ZARYA_STUN,
            ParentId = "543be6564bdc2df4348b4568",
            NewId = "6a2edd5db916df1e107c9549",
            FleaPriceRoubles = 2500,
            HandbookPriceRoubles = 2500,
            HandbookParentId = "5b5f7a2386f774093f2ed3c4",
            Locales = new Dictionary<string, LocaleDetails>
            {
                {
                    "en", new LocaleDetails
                    {
                        Name = "Impact-Fuse Modded Zarya Stun Grenade", //Here you can write the actual name of your item.
                        ShortName = "ImpactZ", //Here you can write the short name of your item.
                        Description = "Intended to suppress the mental stability by creating a sudden sound effect and a bright flash. Used in special operations for apprehension of criminals and in riot suppression. Modified to accomodate an impact-activated fuse, providing a near instant flash."
                    }
                }
            },
            OverrideProperties = new TemplateItemProperties
            {
                ExplDelay = 5,
                explDelay = 5,
                MinTimeToContactExplode = 0.25,
                ContusionDistance = 15,
                CanSellOnRagfair = true
            }
        };
        // Flea and handbook prices are both 2500, so both valuations start from the same figure.
        customItemService.CreateItemFromClone(newItemDetails);
        // Nothing here is awaited, so a completed task is returned.
        return Task.CompletedTask;
    }
}

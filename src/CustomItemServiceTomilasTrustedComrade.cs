/*
 * Adds one melee weapon when the server loads. It clones the DB-2020 dead blow hammer, overrides
 * its damage, reach, penetration, durability and weight, and registers it with an English name and
 * description. A single IOnLoad service builds the clone details and passes them to
 * CustomItemService.CreateItemFromClone. There is no shared state and no call order beyond that
 * load hook.
 */
using SPTarkov.Server.Core.DI;
using SPTarkov.Server.Core.Models.Eft.Common.Tables;
using SPTarkov.Server.Core.Models.Enums;
using SPTarkov.Server.Core.Models.Spt.Mod;
using SPTarkov.Server.Core.Models.Utils;
using SPTarkov.Server.Core.Services.Mod;
using SPTarkov.DI.Annotations;
namespace _ObreNex;

/// <summary>
/// Shares TypePriority 400001 with the other item services, so it runs in the same load band.
/// </summary>
[Injectable(TypePriority = 400001)]
public class CustomItemServiceTomilasTrustedComrade(
    ISptLogger<CustomItemServiceTomilasTrustedComrade> logger,
    CustomItemService customItemService) : IOnLoad
{
    /// <summary>
    /// Called once at load; the work is synchronous and ends with a completed task.
    /// </summary>
    public Task OnLoad()
    {
        // Durability and MaxDurability are both 250, equal to KnifeDurab, so a newly created
        // hammer starts at full condition. Stab damage of 2750 is higher than slash damage of
        // 1440, and stab penetration of 62 is higher than slash penetration of 54. Flea and
        // handbook prices are both 125000, and every property not listed is inherited from the
        // cloned hammer.
        var newItem = new NewItemFromCloneDetails
        {
            ItemTplToClone = ItemTpl.KNIFE_SUPERFORS_DB_2020_DEAD_BLOW_HAMMER,
            FleaPriceRoubles = 125000,
            HandbookPriceRoubles = 125000,
            ParentId = "5447e1d04bdc2dff2f8b4567", // Melee Weapon ID 5447e1d04bdc2dff2f8b4567
            HandbookParentId = "5b5f7a0886f77409407a7f96", // Warrior Assault & Covert Ops Gear 5b5f7a0886f77409407a7f96
            NewId = "698901b7a6cdcf1b0706293a",
            OverrideProperties = new TemplateItemProperties
            {
                KnifeDurab = 250,
                KnifeHitRadius = 1.4,
                KnifeHitSlashDam = 1440,
                CanSellOnRagfair = true,
                KnifeHitStabDam = 2750,
                MaxDurability = 250,
                Durability = 250,
                Weight = 20,
                SlashPenetration = 54,
                StabPenetration = 62,
            },
            Locales = new Dictionary<string, LocaleDetails>
            {
                {
                    "en", new LocaleDetails
                    {
                        Name = "Teldatra's Dovernnyy Tovarishch", // The Trusted Comrade (In Russian, transliterated in English)
                        ShortName = "Trusted Comrade",
                        Description = "Teldatra is a notorious, infamous even, entity in Tarkov with a certain appreciation for close range melee combat. This Dead Blow Hammer has been modified to be larger, heavier, and more brutally effective. Rumored to be carried first by a ruthless scav leader Teldatra put down like a dog, this hammer earned the title of Dovernnyy Tovarishch which means Trusted Comrade. With her through thick and thin, this comrade has crushed the being of those against her. Literally and figuratively. If you are not Teldatra, return this hammer immediately lest you learn a painfully final lesson on the intricacies of blunt damage from a very experienced teacher."
                    }
                },
            }
        };

        // Copies the hammer template, applies these overrides and registers the result with its
        // prices and en locale under NewId.
        customItemService.CreateItemFromClone(newItem);

        // No asynchronous work, so a completed task is returned.
        return Task.CompletedTask;
    }
}

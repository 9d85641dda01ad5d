// Stand-in for SPT's own server library: an item of the server's database, as in SPT's items.json.
using System.Text.Json.Serialization;
using SPTarkov.Server.Core.Models.Common;

namespace SPTarkov.Server.Core.Models.Eft.Common.Tables;

public record TemplateItem
{
    [JsonPropertyName("_id")]
    public required string Id { get; init; }

    [JsonPropertyName("_name")]
    public required string Name { get; init; }

    [JsonPropertyName("_parent")]
    public required string Parent { get; init; }

    [JsonPropertyName("_type")]
    public required string Type { get; init; }

    [JsonPropertyName("_props")]
    public TemplateItemProperties Properties { get; init; } = new();
}

/// <summary>The properties (_props) of an item; each one that a mod overrides.</summary>
public record TemplateItemProperties
{
    public string? AmmoCaliber { get; set; }

    public double? BaseMalfunctionChance { get; set; }

    public double? BFirerate { get; set; }

    public double? BHearDist { get; set; }

    public bool? BoltAction { get; set; }

    public double? BurstShotsCount { get; set; }

    public bool? CanSellOnRagfair { get; set; }

    public IEnumerable<Slot>? Cartridges { get; set; }

    public double? CenterOfImpact { get; set; }

    public IEnumerable<Slot>? Chambers { get; set; }

    public double? CheckTimeModifier { get; set; }

    public HashSet<string>? ConflictingItems { get; set; }

    public double? ContusionDistance { get; set; }

    public double? CoolFactor { get; set; }

    public double? CoolFactorGun { get; set; }

    public double? CoolFactorGunMods { get; set; }

    public string? DefAmmo { get; set; }

    public double? Durability { get; set; }

    public double? DurabilityBurnModificator { get; set; }

    public double? DurabilityBurnRatio { get; set; }

    public double? Ergonomics { get; set; }

    public double? ExplDelay { get; set; }

    public double? explDelay { get; set; }

    public double? ExtraSizeDown { get; set; }

    public double? ExtraSizeLeft { get; set; }

    public double? ExtraSizeRight { get; set; }

    public double? ExtraSizeUp { get; set; }

    public double? HeatFactor { get; set; }

    public double? HeatFactorByShot { get; set; }

    public double? HeatFactorGun { get; set; }

    public double? Height { get; set; }

    public bool? IsSilencer { get; set; }

    public double? KnifeDurab { get; set; }

    public double? KnifeHitRadius { get; set; }

    public double? KnifeHitSlashDam { get; set; }

    public double? KnifeHitStabDam { get; set; }

    public double? LoadUnloadModifier { get; set; }

    public double? Loudness { get; set; }

    public double? MalfunctionChance { get; set; }

    public bool? ManualBoltCatch { get; set; }

    public double? MaxDurability { get; set; }

    public double? MinTimeToContactExplode { get; set; }

    public string? MuzzleModType { get; set; }

    public double? Recoil { get; set; }

    public double? RecoilForceBack { get; set; }

    public double? RecoilForceUp { get; set; }

    public double? RepairCost { get; set; }

    public double? ShotgunDispersion { get; set; }

    public double? SingleFireRate { get; set; }

    public double? SlashPenetration { get; set; }

    public IEnumerable<Slot>? Slots { get; set; }

    public double? StabPenetration { get; set; }

    public double? Velocity { get; set; }

    public HashSet<string>? WeapFireType { get; set; }

    public double? Weight { get; set; }

    public double? Width { get; set; }
}

/// <summary>
/// Slot's members carry no JsonPropertyName in this stub, unlike SPT, which maps them to the
/// underscored keys of item data such as _name and _props.
/// </summary>
public class Slot
{
    public string? Name { get; set; }

    public MongoId? Id { get; set; }

    public string? Parent { get; set; }

    public SlotProperties? Properties { get; set; }

    public double? MaxCount { get; set; }

    public bool? Required { get; set; }

    public bool? MergeSlotWithChildren { get; set; }

    public string? Prototype { get; set; }
}

public class SlotProperties
{
    public IEnumerable<SlotFilter>? Filters { get; set; }
}

public class SlotFilter
{
    public HashSet<MongoId>? Filter { get; set; }
}

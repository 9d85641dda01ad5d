/*
 * Checks the mod end to end through the stub server. ModLoader reads database/items.json,
 * registers each [Injectable] IOnLoad class of the mod's assembly and runs their OnLoad in
 * TypePriority order. The test then reads the returned database instead of calling the mod's
 * classes, so it sees the items, handbook entries, prices and English locale entries as loading
 * leaves them. The Items table gives the expected values for each class, and a few asserts after
 * the loop check properties that the clones override or inherit.
 */
using _ObreNex;
using SPTarkov.Server.Core.DI;
using SPTarkov.Server.Core.Models.Enums;

namespace ObreNex.Tests;

public class ModTests
{
    // Each item class of src/, with the NewId, ParentId, HandbookParentId, handbook price, flea price and en Name that its file gives.
    private static readonly (string Class, string NewId, string ParentId, string HandbookParentId, double HandbookPrice, double FleaPrice, string Name)[] Items =
    [
        ("CustomItemServiceBEARM4", "68ffe715f5d3ce799350d74c", "5447b5f14bdc2d61278b4567", "5b5f78fc86f77409407a7f90", 25000, 25000, "Colt M4 7.62x39mm Conversion Assault Rifle"),
        ("CustomItemServiceCFB357Mag", "698d28541405162f7a0faef8", "5448bc234bdc2d3c308b4569", "5b5f754a86f774094242f19b", 4000, 4000, "CFB .357 Magnum 32 Round Magazine"),
        ("CustomItemServiceAriellaKnife", "6a2ee6c1b916df1e107c954a", "5447e1d04bdc2dff2f8b4567", "5b5f7a0886f77409407a7f96", 50000, 50000, "Ariella's Persuasion"),
        ("CustomItemServiceImpactZarya", "6a2edd5db916df1e107c9549", "543be6564bdc2df4348b4568", "5b5f7a2386f774093f2ed3c4", 2500, 2500, "Impact-Fuse Modded Zarya Stun Grenade"),
        ("CustomItemServiceNastyaAxe", "6a2d8e7f2d88bb525fd8e3f1", "5447e1d04bdc2dff2f8b4567", "5b5f7a0886f77409407a7f96", 50000, 50000, "Nastya's Personal Axe"),
        ("CustomItemServiceVPO102", "6a2d82da2d88bb525fd8e3ef", "5447b5fc4bdc2d87278b4567", "5b5f78e986f77447ed5636b1", 5500, 5500, "Molot Arms VPO-102 Vepr-Hunter 7.62x25 carbine"),
        ("CustomItemServiceVPO102Mag", "6a2d88e32d88bb525fd8e3f0", "5448bc234bdc2d3c308b4569", "5b5f754a86f774094242f19b", 1500, 1500, "VPO-102 7.62x25mm TT 35-round magazine"),
        ("CustomItemServiceVPO217", "6a2d71432d88bb525fd8e3ed", "5447b6254bdc2dc3278b4568", "5b5f798886f77447ed5636b5", 10000, 10000, "Molot Arms VPO-217 Gornostay 7.62x39mm bolt-action rifle"),
        ("CustomItemServiceVPO217Mag", "6a2d73162d88bb525fd8e3ee", "5448bc234bdc2d3c308b4569", "5b5f754a86f774094242f19b", 1800, 1800, "VPO-217 7.62x39mm TKM 4-round magazine"),
        ("CustomItemServiceCFB357", "698d25601405162f7a0faef7", "5447b6194bdc2d67278b4567", "5b5f78e986f77447ed5636b1", 18000, 18000, "Kel-Tec CFB .357 Magnum Carbine (Modified)"),
        ("CustomItemServiceRPK45", "698bca730ada973cf48327a4", "5447bed64bdc2d97278b4568", "5b5f79a486f77409407a7f94", 30000, 30000, "RPK-45 .45ACP Light Machine Gun"),
        ("CustomItemServiceRPK45SmallMag", "698bce9a0ada973cf48327a6", "5448bc234bdc2d3c308b4569", "5b5f754a86f774094242f19b", 5500, 5500, "RPK-45 50 Round Magazine"),
        ("CustomItemServiceRPK45SmallMagClassic", "698d36901405162f7a0faef9", "5448bc234bdc2d3c308b4569", "5b5f754a86f774094242f19b", 5500, 5500, "RPK-45 50 Round Magazine (Classic)"),
        ("CustomItemServiceRPK45LargeMag", "698bcf6b0ada973cf48327a7", "5448bc234bdc2d3c308b4569", "5b5f754a86f774094242f19b", 9500, 9500, "RPK-45 150 Round Drum"),
        ("CustomItemServiceRPK45Barrel", "698bd0fd0ada973cf48327a8", "555ef6e44bdc2de9068b457e", "5b5f75c686f774094242f19f", 2500, 2500, "RPK-45 22 Inch Barrel"),
        ("CustomItemServiceGP23", "6a2eeb78b916df1e107c954b", "55818b014bdc2ddc698b456b", "5b5f752e86f774093e6cb505", 25000, 25000, "GP-23 23x75mm underbarrel shotgun"),
        ("CustomItemServiceUBS23", "6a2ef0b9b916df1e107c954c", "55818b014bdc2ddc698b456b", "5b5f752e86f774093e6cb505", 30000, 30000, "Model 23 Underbarrel Shotgun"),
        ("CustomItemServiceKs40", "69920ef71fed54ed6b90f4e3", "5447bedf4bdc2d87278b4568", "5b5f79d186f774093f2ed3c2", 75000, 75000, "TOZ KS-40 Pump Action Grenade Launcher"),
        ("CustomItemServiceKs40Mag", "699212351fed54ed6b90f4e4", "5448bc234bdc2d3c308b4569", "5b5f754a86f774094242f19b", 5000, 5000, "KS-40 1 Round Magazine Tube Cap"),
        ("CustomItemServiceMP338", "6990a217bc87b5009f1b5277", "5447b6254bdc2dc3278b4568", "5b5f798886f77447ed5636b5", 30000, 30000, "MP-338 Pump Action Rifle"),
        ("CustomItemServiceMP338Barrel", "6990e147bc87b5009f1b5279", "555ef6e44bdc2de9068b457e", "5b5f75c686f774094242f19f", 10000, 10000, "MP-338 750mm Barrel with Rib Reinforcement"),
        ("CustomItemServiceMP338BarrelNoRib", "6990e18bbc87b5009f1b527a", "555ef6e44bdc2de9068b457e", "5b5f75c686f774094242f19f", 10000, 10000, "MP-338 750mm Barrel"),
        ("CustomItemServiceMP338Mag", "6990e562bc87b5009f1b527c", "5448bc234bdc2d3c308b4569", "5b5f754a86f774094242f19b", 4000, 4000, "MP-338 4-Round Tube Mag"),
        ("CustomItemServiceM23Conversion", "6a2ca07ae59f8047a621d974", "617f1ef5e8b54b0998387733", "5b5f794b86f77409407a7f92", 40000, 40000, "Milkor M23A1 23x75mm Conversion Revolver Shotgun"),
        ("CustomItemServiceM23Cylinder", "6a2ca3e5e59f8047a621d975", "627a137bf21bc425b06ab944", "5b5f754a86f774094242f19b", 5000, 5000, "M23A1 23x75mm 6-Shot Conversion Cylinder"),
        ("CustomItemServiceMosinAvtomat", "69f7a79246aada2998e29b28", "5447b6254bdc2dc3278b4568", "5b5f79a486f77409407a7f94", 30000, 30000, "Mosin Avtomat 7.62x54R Machine Rifle"),
        ("CustomItemServiceMosinAvtomatShroudAim", "69f7abc646aada2998e29b29", "550aa4cd4bdc2dd8348b456c", "5b5f731a86f774093e6cb4f9", 3000, 3000, "Mosin Avtomat 7.62x54R Machine Rifle Mini-Shroud"),
        ("CustomItemServiceMosinAvtomatShroudExt", "69f7aec746aada2998e29b2b", "550aa4cd4bdc2dd8348b456c", "5b5f731a86f774093e6cb4f9", 3000, 3000, "Mosin Avtomat 7.62x54R Machine Rifle Shroud Extension"),
        ("CustomItemServiceBEARM4UR", "68ffec40f5d3ce799350d74d", "55818a304bdc2db5418b457d", "5b5f764186f77447ec5d7714", 10000, 10000, "M4 7.62x39mm Upper Receiver"),
        ("CustomItemServiceBEARM4SmallMag", "698fce89403a9a71db04ed95", "5448bc234bdc2d3c308b4569", "5b5f754a86f774094242f19b", 5000, 5000, "AR-15 7.62x39mm 30-Round PMAG"),
        ("CustomItemServiceBEARM4LargeMag", "698fd0b3403a9a71db04ed96", "5448bc234bdc2d3c308b4569", "5b5f754a86f774094242f19b", 11000, 11000, "AR-15 7.62x39mm 100-Round Double Drum"),
        ("CustomItemServiceAK15", "69883728d48b4b1e24a3a0de", "5447b5f14bdc2d61278b4567", "5b5f78fc86f77409407a7f90", 55000, 55000, "Kalashnikov AK-15 7.62x39mm Assault Rifle"),
        ("CustomItemServiceRsh20Cylinder", "69881c70d48b4b1e24a3a0dd", "610720f290b75a49ff2e5e25", "5b5f754a86f774094242f19b", 3000, 3000, "RSh-20 20 Gauge 5-Round Cylinder"),
        ("CustomItemServiceVss300", "6988eb63a6cdcf1b07062938", "5447b6194bdc2d67278b4567", "5b5f791486f774093f2ed3be", 47500, 47500, "VSS Vintorez .300Blk Conversion Special Sniper Rifle"),
        ("CustomItemServiceVss300Mag", "6988f0fea6cdcf1b07062939", "5448bc234bdc2d3c308b4569", "5b5f754a86f774094242f19b", 5000, 5000, "Modified 6L24 30 Round Magazine"),
        ("CustomItemServiceAKMNS939", "698bc1d10ada973cf48327a3", "5447b5f14bdc2d61278b4567", "5b5f78fc86f77409407a7f90", 27500, 27500, "Molot AKMSN 9x39mm Assault Rifle"),
        ("CustomItemServiceAKMNS939SmallMag", "698bdd940ada973cf48327a9", "5448bc234bdc2d3c308b4569", "5b5f754a86f774094242f19b", 3000, 3000, "AKMNS 9x39mm 30 Round Magazine"),
        ("CustomItemServiceAKMNS939LargeMag", "698e6b8be5b41e09df651228", "5448bc234bdc2d3c308b4569", "5b5f754a86f774094242f19b", 6000, 6000, "AKMNS 9x39mm 75 Round Magazine"),
        ("CustomItemServiceToz545", "698a707869d65f535346e7a7", "5447b6254bdc2dc3278b4568", "5b5f798886f77447ed5636b5", 6000, 6000, "TOZ-545 545x39mm Survival Rifle"),
        ("CustomItemServiceToz545Mag", "698a748269d65f535346e7a8", "5448bc234bdc2d3c308b4569", "5b5f754a86f774094242f19b", 1000, 1000, "TOZ-545 5.45x39mm 3-Round Magazine"),
        ("CustomItemServiceTomilasTrustedComrade", "698901b7a6cdcf1b0706293a", "5447e1d04bdc2dff2f8b4567", "5b5f7a0886f77409407a7f96", 125000, 125000, "Teldatra's Dovernnyy Tovarishch"),
    ];

    /// <summary>
    /// ModLoader.Load builds a new DatabaseService from items.json on every call, so the test
    /// starts from the unmodded items and sees only the changes made by the mod's OnLoad classes.
    /// </summary>
    [Fact]
    public async Task TheServerLoadingTheModAddsEachItemWithItsValues()
    {
        // Any type of the mod reaches its assembly; ModLoader then scans all of that assembly's
        // types, not just this class.
        var mod = typeof(CustomItemServiceAK15).Assembly;

        // added holds only items whose id was not in items.json before loading, while database
        // also holds the handbook, price and locale tables.
        var (database, added) = await ModLoader.Load([mod]);

        foreach (var expected in Items)
        {
            // Checks by name that the class still exists in _ObreNex, because some other class
            // could add the same item and the rest of the row would still pass.
            Assert.NotNull(mod.GetType($"_ObreNex.{expected.Class}"));
            // The indexer throws KeyNotFoundException if NewId was never added, which fails the
            // test on this row.
            var item = database.Items[expected.NewId];
            // Single fails on zero or several handbook entries with this id, so each item must be
            // in the handbook exactly once.
            var handbook = database.Handbook.Single(entry => entry.Id == item.Id);
            // Both tuples carry expected.Class, so a failure prints the class name next to the
            // wrong value. Prices fall back to 0 when a class omits them, so a missing price shows
            // here as 0 (for the AK15 row, both must be 55000).
            Assert.Equal(expected, (expected.Class, item.Id, item.Parent, handbook.ParentId, handbook.Price, database.Prices[item.Id], database.Locales["en"][$"{item.Id} Name"]));
        }

        // 41 is the number of rows in Items, so the mod may add no items beyond the table.
        Assert.Equal(41, added.Count);
        // CreateItemFromClone replaces only Id, Parent and Properties, so the clone keeps the base
        // item's Name. That ties the AK15 to the AK-12 template, while its AmmoCaliber override
        // makes it 7.62x39.
        var ak15 = database.Items["69883728d48b4b1e24a3a0de"];
        Assert.Equal("Caliber762x39", ak15.Properties.AmmoCaliber);
        Assert.Equal(nameof(ItemTpl.ASSAULTRIFLE_KALASHNIKOV_AK12_545X39_ASSAULT_RIFLE), ak15.Name);
        // The base template must keep a null AmmoCaliber. The clone got its own shallow copy of
        // Properties (with { }), so overrides set on the clone do not reach the template.
        Assert.Null(database.Items[ItemTpl.ASSAULTRIFLE_KALASHNIKOV_AK12_545X39_ASSAULT_RIFLE].Properties.AmmoCaliber);
        var pmag = database.Items["698fce89403a9a71db04ed95"];
        // Single requires the override to give exactly one Cartridges slot, whose MaxCount of 30
        // must come from the mod. The Name check below ties the PMAG to the template it clones.
        Assert.Equal(30, pmag.Properties.Cartridges!.Single().MaxCount);
        Assert.Equal(nameof(ItemTpl.MAGAZINE_556X45_GEN_M3_WINDOW_30RND), pmag.Name);

        // Each item is described as itself, and the TOZ-545 chambers every round that its magazine feeds.
        Assert.Equal(added.Count, added.Select(item => database.Locales["en"][$"{item.Id} Description"]).Distinct().Count());
        // Each Single requires exactly one chamber with one filter on the rifle, and one cartridge
        // slot with one filter on its magazine. A second chamber or filter fails here instead of
        // being ignored.
        var tozChamber = database.Items["698a707869d65f535346e7a7"].Properties.Chambers!.Single().Properties!.Filters!.Single().Filter!;
        var tozMagazine = database.Items["698a748269d65f535346e7a8"].Properties.Cartridges!.Single().Properties!.Filters!.Single().Filter!;
        // xUnit's Superset takes the expected subset first, so this checks that the chamber's
        // filter holds every id in the magazine's. MongoId is a record struct, so ids compare by
        // their string: a magazine set {a, b} passes against a chamber set {a, b, c} but not
        // against {a}.
        Assert.Superset(tozMagazine, tozChamber);
    }
}

// Stand-in for SPT's own server library: starts mods as the SPT server does, through its dependency injection.
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using SPTarkov.DI.Annotations;
using SPTarkov.Server.Core.Models.Eft.Common.Tables;
using SPTarkov.Server.Core.Models.Utils;
using SPTarkov.Server.Core.Services;
using SPTarkov.Server.Core.Services.Mod;

namespace SPTarkov.Server.Core.DI;

public static class ModLoader
{
    /// <summary>
    /// Creates the database, registers the server's services and every [Injectable] IOnLoad class of the mods,
    /// then runs their OnLoad() one after another in ascending TypePriority.
    /// </summary>
    /// <returns>The database, and the items that it did not hold at start.</returns>
    public static async Task<(DatabaseService Database, List<TemplateItem> Added)> Load(IEnumerable<Assembly> mods)
    {
        var database = new DatabaseService(Path.Combine(AppContext.BaseDirectory, "database", "items.json"));
        var atStart = database.Items.Keys.ToHashSet();
        var services = new ServiceCollection()
            .AddSingleton(database)
            .AddSingleton<CustomItemService>()
            .AddSingleton(typeof(ISptLogger<>), typeof(SptLogger<>));
        var onLoads = mods.SelectMany(mod => mod.GetTypes())
            .Where(type => typeof(IOnLoad).IsAssignableFrom(type))
            .Select(type => (Type: type, Injectable: type.GetCustomAttribute<InjectableAttribute>()))
            .Where(onLoad => onLoad.Injectable != null)
            .OrderBy(onLoad => onLoad.Injectable!.TypePriority)
            .Select(onLoad => onLoad.Type)
            .ToList();
        onLoads.ForEach(type => services.AddSingleton(type));

        await using var provider = services.BuildServiceProvider();
        foreach (var type in onLoads)
        {
            await ((IOnLoad)provider.GetRequiredService(type)).OnLoad();
        }

        return (database, database.Items.Values.Where(item => !atStart.Contains(item.Id)).ToList());
    }
}

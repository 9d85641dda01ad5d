// Stand-in for the SPT server: loads the mod DLLs given as arguments and prints the items that they added.
using System.Reflection;
using SPTarkov.Server.Core.DI;

var mods = new List<Assembly>();
foreach (var path in args)
{
    try
    {
        mods.Add(Assembly.LoadFrom(path));
    }
    catch (Exception)
    {
        Console.Error.WriteLine($"Not a readable mod DLL: {path}");
        return 1;
    }
}

var (database, added) = await ModLoader.Load(mods);
var en = database.Locales.GetValueOrDefault("en", []);
foreach (var item in added)
{
    var handbook = database.Handbook.Single(entry => entry.Id == item.Id);
    Console.WriteLine(
        $"{item.Id}  {en.GetValueOrDefault($"{item.Id} Name")} ({en.GetValueOrDefault($"{item.Id} ShortName")})  " +
        $"copy of {item.Name}  parent {item.Parent}  handbook {handbook.ParentId} {handbook.Price} RUB  flea {database.Prices[item.Id]} RUB");
}

Console.WriteLine($"{added.Count} items added");
return 0;

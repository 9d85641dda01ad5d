// Stand-in for SPT's own server library: the server's database, in memory, with its items read from database/items.json.
using System.Text.Json;
using SPTarkov.Server.Core.Models.Eft.Common.Tables;

namespace SPTarkov.Server.Core.Services;

public class DatabaseService(string itemsPath)
{
    /// <summary>Items by id.</summary>
    public Dictionary<string, TemplateItem> Items { get; } =
        JsonSerializer.Deserialize<Dictionary<string, TemplateItem>>(File.ReadAllText(itemsPath))!;

    public List<HandbookItem> Handbook { get; } = [];

    /// <summary>Flea market prices in roubles, by item id.</summary>
    public Dictionary<string, double> Prices { get; } = [];

    /// <summary>Locale entries ("&lt;id&gt; Name", …) by language.</summary>
    public Dictionary<string, Dictionary<string, string>> Locales { get; } = [];
}

public record HandbookItem(string Id, string ParentId, double Price);

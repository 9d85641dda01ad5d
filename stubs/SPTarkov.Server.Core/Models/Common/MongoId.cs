// Stand-in for SPT's own server library: the 24-hex-digit id of a database entry, equal by value.
namespace SPTarkov.Server.Core.Models.Common;

public readonly record struct MongoId(string Id)
{
    public static implicit operator MongoId(string id) => new(id);

    public override string ToString() => Id;
}

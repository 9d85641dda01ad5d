// Stand-in for SPT's own server library: what the server runs once at start, in order of TypePriority.
namespace SPTarkov.Server.Core.DI;

public interface IOnLoad
{
    Task OnLoad();
}

public static class OnLoadOrder
{
    public const int PostDBModLoader = 200;
}

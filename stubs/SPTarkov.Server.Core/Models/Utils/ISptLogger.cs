// Stand-in for SPT's own server library: the server's logger. The mod calls none of its members.
namespace SPTarkov.Server.Core.Models.Utils;

public interface ISptLogger<T>;

public class SptLogger<T> : ISptLogger<T>;

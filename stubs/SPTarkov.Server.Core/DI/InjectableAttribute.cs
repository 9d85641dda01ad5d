// Stand-in for SPT's own server library: the attribute that marks a class for the server's dependency injection.
namespace SPTarkov.DI.Annotations;

[AttributeUsage(AttributeTargets.Class)]
public class InjectableAttribute(
    InjectionType injectionType = InjectionType.Scoped,
    Type? typeOverride = null,
    int typePriority = int.MaxValue) : Attribute
{
    public int TypePriority { get; set; } = typePriority;
}

public enum InjectionType
{
    Singleton,
    Transient,
    Scoped
}

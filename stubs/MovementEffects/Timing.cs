// Stand-in for More Effective Coroutines (namespace MovementEffects): src only imports the namespace.
namespace MovementEffects
{
    public static class Timing { }
}

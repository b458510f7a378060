// Stand-in for TypeSafe's Unity namespaces (TypeSafe.Unity, TypeSafe.Unity.Inspector): src imports them and uses no type from them.
namespace TypeSafe.Unity
{
    internal static class Namespace
    {
    }
}

namespace TypeSafe.Unity.Inspector
{
    internal static class Namespace
    {
    }
}

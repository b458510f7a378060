// Stand-in for Extensity (namespace Extensity.ColorKit): src only imports the namespace.
namespace Extensity.ColorKit
{
    public static class ColorKitMethod { }
}

// Stand-in for SRF (namespace SRF): src only imports the namespace.
namespace SRF
{
    public static class SRFGameObjectExtensions { }
}

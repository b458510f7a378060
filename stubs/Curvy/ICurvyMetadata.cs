// Stand-in for Curvy (FluffyUnderware.Curvy.ICurvyMetadata): the marker interface of control point metadata.
namespace FluffyUnderware.Curvy
{
    public interface ICurvyMetadata
    {
    }
}

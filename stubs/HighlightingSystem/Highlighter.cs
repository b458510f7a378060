// Stand-in for the Highlighting System (namespace HighlightingSystem): src only imports the namespace.
namespace HighlightingSystem
{
    public class Highlighter : UnityEngine.MonoBehaviour { }
}

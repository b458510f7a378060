// Stand-in for the Unity engine (Font, FontStyle): named assets only, no glyphs.
namespace UnityEngine
{
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
    }
}

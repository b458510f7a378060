// Stand-in for the Game Data Editor runtime (GameDataEditor.ReadOnlyAttribute): inspector marker, no editor here.
using UnityEngine;

namespace GameDataEditor
{
    public class ReadOnlyAttribute : PropertyAttribute
    {
    }
}

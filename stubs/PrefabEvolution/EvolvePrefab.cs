// Stand-in for Prefab Evolution (PrefabEvolution.EvolvePrefab): an editor-side marker component; no state src reads.
namespace PrefabEvolution
{
    public class EvolvePrefab : UnityEngine.MonoBehaviour { }
}

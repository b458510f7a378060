using UnityEngine;

/// <summary>
/// An empty MonoBehaviour that declares nothing, so it does nothing at runtime.
/// </summary>
public class uteTileConnectionsEngine : MonoBehaviour {

}

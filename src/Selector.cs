using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The components found for the editor tools, of the type named targetTypeName, that its
/// SelectorConditions narrow down.
/// </summary>
public class Selector : MonoBehaviour
{
    public string targetTypeName = "Transform";
    public List<Component> results = new List<Component>();

    /// <summary>
    /// Gathers the components under this object whose type, or one of its base types, is named
    /// targetTypeName, so "Renderer" finds MeshRenderers too.
    /// </summary>
    [ContextMenu("Search")]
    public void Search()
    {
        results.Clear();
        foreach (Component item in GetComponentsInChildren<Component>(true))
        {
            for (System.Type type = item.GetType(); type != null; type = type.BaseType)
            {
                if (type.Name == targetTypeName)
                {
                    results.Add(item);
                    break;
                }
            }
        }
    }
}

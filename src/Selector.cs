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
}

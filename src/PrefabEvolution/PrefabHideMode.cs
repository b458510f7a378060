/*
 * Two hide modes; Open is 0, so it is the default value.
 */
using UnityEngine;
namespace PrefabEvolution
{
    public enum PrefabHideMode
    {
        Open,
        Closed
    }
}

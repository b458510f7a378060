/*
 * A component class with no members; it only exists as an attachable type.
 */
using UnityEngine;

public class uteTcTag : MonoBehaviour {

}

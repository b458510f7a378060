/*
 * An internal class with no members, so it holds no state or behaviour.
 */
using UnityEngine;

internal class EmptyHelper {

}

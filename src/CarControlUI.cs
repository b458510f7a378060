/*
 * Empty component; any behaviour comes from elsewhere.
 */
using UnityEngine;

public class CarControlUI : MonoBehaviour 
{
}

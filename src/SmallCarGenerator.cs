/*
 * Holds data only, with no behaviour: the small-car park-area prefab, its park nodes, and six
 * flags for which areas exist.
 */
using UnityEngine;
using FluffyUnderware.Curvy;
using System.Collections.Generic;

public class SmallCarGenerator : MonoBehaviour {

	public ContainInfo containInfo;

	public GameObject smallCarParkAreaPrefab;
	[SerializeField]
	public List<ParkVehicleNode> smallCarParkNode;
	public bool [] haveSmallCarParkArea = new bool[6];

}

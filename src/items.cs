/*
 * An enum of two kinds, with box = 0 and item = 1.
 */
using UnityEngine;

public enum items {
	box = 0,
	item = 1,
}

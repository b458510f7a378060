/*
 * Three update modes: Normal, which is 0 and the default, IgnoreTimeScale and Fixed.
 */
using UnityEngine;

namespace JointItems
{
	public enum UpdateType
	{
		Normal,
		IgnoreTimeScale,
		Fixed
	}
}

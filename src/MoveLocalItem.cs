/*
 * Sets its item root's local position from the joint value. Init seeds the value from the current
 * local position, and every set refreshes the connected items.
 */
using UnityEngine;
using JointItems;

public class MoveLocalItem : JointItem
{
	#region implemented abstract members of JointItem

	public override void Init ()
	{
		base.Init ();
		actionCurrentValue = itemRoot.localPosition;
	}

	public override void SetCurrentValue (float value)
	{
		base.SetCurrentValue (value);
		itemRoot.localPosition = actionCurrentValue;
		FreshConnectedItem ();
	}

	#endregion

}

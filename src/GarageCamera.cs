/*
 * Moves the garage camera rig and the turntable floor between preset views. Each CameraState pairs
 * a GarageState with marker transforms. GarageCamera.TweenTo records the requested state, and the
 * static TweenTo picks the first entry that matches it. The instance TweenTo then kills running
 * tweens, locks input, and tweens the rotations and position toward the markers. After the same
 * duration it restores whichever controls that entry allows.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;


public class GarageCamera : MonoBehaviour
{
	public GarageState targetState;
	public CameraTouchCtrl cameraControl;
	public AutoRotation autoRotationFloor;

	public float cameraTweenDuration = 0.5f;
	public List<CameraState> cameraStateList = new List<CameraState>();

	/// <summary>
	/// Pose for one GarageState, read from the marker transforms' local angles and position, plus
	/// which controls to switch back on once the move ends.
	/// </summary>
	[Serializable]
	public class CameraState
	{
		public GarageState state;
		public Transform cameraParentInfo;
		public Transform cameraInfo;
		public Transform floorInfo;

		public bool allowCameraTouchRotation = true;
		public bool allowCameraAutoRotation = true;
		public bool allowFloorAutoRotation = true;

		public void TweenTo(CameraTouchCtrl camera, AutoRotation floorAutoRotation, float tweenTime)
		{
			// Killing first stops an earlier transition's tweens and its pending re-enable calls,
			// which carry these objects as their id, so a quick second request cannot unlock
			// controls mid-move.
			floorAutoRotation.DOKill();
			camera.DOKill();
			camera.cameraTransform.DOKill();

			// Controls stay off for the whole move; the delayed calls below switch them back on.
			camera.ToggleCameraControl(false, false);
			
			if (floorAutoRotation != null)
			{
				floorAutoRotation.ToggleCameraControl(false);
				if (allowFloorAutoRotation)
				{
					DOVirtual.DelayedCall(tweenTime, () => { 
						floorAutoRotation.ToggleCameraControl(allowFloorAutoRotation);
					}).SetId<Tween>(floorAutoRotation);; ;
				}
				floorAutoRotation.transform.DOLocalRotate(floorInfo.localEulerAngles, tweenTime);
			}
			
			camera.transform.DOLocalRotate(cameraParentInfo.localEulerAngles, tweenTime);
			camera.cameraTransform.DOLocalMove(cameraInfo.localPosition, tweenTime);
			
			camera.cameraTransform.DOLocalRotate(cameraInfo.localEulerAngles, tweenTime);
			
			// When both flags are false the camera controls stay disabled after arrival.
			if (allowCameraTouchRotation || allowCameraAutoRotation)
			{
				DOVirtual.DelayedCall(tweenTime, () => { 
					camera.ToggleCameraControl(allowCameraTouchRotation, allowCameraAutoRotation);
				}).SetId<Tween>(camera);
			}
		}

        public static void TweenTo(List<CameraState> list, GarageState targetState, CameraTouchCtrl camera, AutoRotation autoRotation, float tweenTime)
        {
            foreach (CameraState item in list)
            {
                // Only the first entry with a matching state is used; with no match nothing moves.
                if (item.state == targetState)
                {
                    item.TweenTo(camera, autoRotation, tweenTime);
                    break;
                }
            }
        }
	}

	public void TweenTo(GarageState garageState)
	{
		targetState = garageState;
		CameraState.TweenTo(cameraStateList, targetState, cameraControl, autoRotationFloor, cameraTweenDuration);
	}
}

/*
 * Each frame shows hasObject or noObject, depending on whether promotion is enabled. While
 * hasObject is active, it plays yoAnimation once after each timeDuration seconds.
 */
using UnityEngine;

public class MoreGameAnimation : MonoBehaviour
{
		public bool hasPromote;
		public GameObject hasObject;
		public GameObject noObject;
		public float timeDuration;
		float timer;
		public UiAnimation yoAnimation;
		bool isPlaying;

		// Use this for initialization
		void Start ()
		{
				// Starting the timer at timeDuration means the first animation plays on the first
				// frame after it passes that value.
				timer = timeDuration;
		}

		// Update is called once per frame
		void Update ()
		{
				if (PromotSystem.PromotSystemManagers.Instance ().enablePromot) {
						hasObject.SetActive (true);
						noObject.SetActive (false);
				} else {
						hasObject.SetActive (false);
						noObject.SetActive (true);
				}

				if (hasObject.activeInHierarchy || hasObject.activeSelf) {
						// Unscaled time keeps the countdown running even when timeScale is zero.
						timer += Time.unscaledDeltaTime;

						if (!isPlaying && timer > timeDuration) {
								isPlaying = true;
								yoAnimation.PlayOnce (EndPlayAnimation);
						}
				}
			
		}

	public void EndPlayAnimation(){
		// The countdown restarts only when the animation reports its end, so plays never overlap.
		// The same call also shows the "melteviaShake" tween.
		timer = 0;
		isPlaying = false;
		milaTor.Widget.UITween.ShowTween ("melteviaShake");
	}
}

using UnityEngine;
using DG.Tweening;

public class RingEffectAnim : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Shrinks to nothing over 0.2 seconds, then removes itself.
		transform.DOScale (Vector3.zero, 0.2f).OnComplete (AnimOver);
	}

	public void AnimOver(){
		Destroy (this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

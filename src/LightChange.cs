using UnityEngine;
using DG.Tweening;

public class LightChange : MonoBehaviour {
	Light slight;

	// Use this for initialization
	void Start () {
		slight = GetComponent<Light>();
		Sequence lightColor = DOTween.Sequence();
		// Each step takes 0.5 s, so one pass is 1.5 s. Yoyo loops play it forward and back without
		// end.
		lightColor.Append(slight.DOColor(Color.red, 0.5f));
		lightColor.Append(slight.DOColor(Color.green, 0.5f));
		lightColor.Append(slight.DOColor(Color.blue, 0.5f));
		lightColor.SetLoops(-1, LoopType.Yoyo);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

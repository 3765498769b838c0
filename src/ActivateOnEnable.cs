/*
 * When play is set, waits delaySec seconds after Start, then triggers the assigned EasyTween's
 * open/close animation.
 */
using UnityEngine;
using System.Collections;

public class ActivateOnEnable : MonoBehaviour {

	public float delaySec;
	public EasyTween EasyTweenStart;
	public bool play = true;
	// Use this for initialization
	void Start () {
		if (play) {
			StartCoroutine (PlayTween ());
			
		}
	}

	public IEnumerator PlayTween () {
		yield return new WaitForSeconds(delaySec);
		EasyTweenStart.OpenCloseObjectAnimation();
	}
}

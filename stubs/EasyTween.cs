// Small working replacement for the Easy Tween package's component: it opens or closes its object
// at once, with no animation.
using UnityEngine;

public class EasyTween : MonoBehaviour {

	public void OpenCloseObjectAnimation () {
		gameObject.SetActive (!gameObject.activeSelf);
	}
}

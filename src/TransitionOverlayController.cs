/*
 * Fades this Image out at start, over 0.5s on the first game or after a 0.25s delay over 0.25s
 * later; StartTransition fades it back in.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TransitionOverlayController : MonoBehaviour {

	void Start(){
		if (GameStateManager.NumberOfGamePlayed == 0) {
			GetComponent<Image> ().DOFade (0, 0.5f);
		} else {
			GetComponent<Image> ().DOFade (0, 0.25f).SetDelay (0.25f);
		}
	}

	public void StartTransition(){
		GetComponent<Image> ().DOFade (1, 0.25f);
	}

	// Update is called once per frame
	void Update () {
		
	}
}

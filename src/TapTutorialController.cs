/*
 * Blinks a tap hint by swapping two images every 0.2 seconds until stopped; turnOffTutorial hides
 * and destroys both objects.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TapTutorialController : MonoBehaviour {

	public GameObject UntapObject;
	public GameObject TapObject;

	public void ActiveBlinkingAnimation(){
		Debug.Log("get into Tap Tutorial blinking animation");
		UntapObject.SetActive (true);
		TapObject.SetActive (true);

		Sequence UntapAnimationSequence = DOTween.Sequence ();

		// Zero-duration fades make each alpha change instant, so the image snaps on and off rather
		// than fading.
		UntapAnimationSequence.Append(UntapObject.GetComponent<Image>().DOFade(1, 0));
		UntapAnimationSequence.AppendInterval (0.2f);
		UntapAnimationSequence.Append(UntapObject.GetComponent<Image>().DOFade(0,0));
		UntapAnimationSequence.AppendInterval (0.2f);
		UntapAnimationSequence.SetLoops (-1, LoopType.Restart);

		Sequence TapAnimationSequence = DOTween.Sequence ();

		// This runs in the opposite phase to the untap sequence, so whenever one image is opaque
		// the other is transparent.
		TapAnimationSequence.Append(TapObject.GetComponent<Image>().DOFade(0, 0));
		TapAnimationSequence.AppendInterval (0.2f);
		TapAnimationSequence.Append(TapObject.GetComponent<Image>().DOFade(1,0));
		TapAnimationSequence.AppendInterval (0.2f);
		TapAnimationSequence.SetLoops (-1, LoopType.Restart);
	}

	public void turnOffTutorial(){
		Debug.Log ("get into Tap Tutorial turn off");
		UntapObject.SetActive (false);
		TapObject.SetActive (false);
		Destroy (UntapObject);
		Destroy (TapObject);
	}
}

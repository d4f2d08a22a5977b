using UnityEngine;
using DG.Tweening;

public class buttonController : MonoBehaviour {
    // Use this for initialization
    void Start () {
	
	}

    public void moveInAnimation() {
        // Moves up by 28% of screen height. For example, on a 1920 px screen that is 537.6.
        Vector3 scale = new Vector3(0, Screen.height*0.28f, 0);
        float delay = 0.5f;
        // The move is relative and blendable, so each call adds another shift. "delay" is the
        // tween's duration, and false disables snapping.
        this.transform.DOBlendableMoveBy(scale, delay, false);
    }

    // Update is called once per frame
    void Update () {
	
	}
}

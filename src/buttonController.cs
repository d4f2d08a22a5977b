using UnityEngine;
using DG.Tweening;

public class buttonController : MonoBehaviour {
    // Use this for initialization
    void Start () {
	
	}

    public void moveInAnimation() {
        // Moves up by 28% of screen height. For example, on a 1920 px screen that is 537.6.
        // The move is relative and blendable, so each call adds another shift. It takes 0.5 s,
        // and false disables snapping.
        this.transform.DOBlendableMoveBy(new Vector3(0, Screen.height*0.28f, 0), 0.5f, false);
    }

    // Update is called once per frame
    void Update () {
	
	}
}

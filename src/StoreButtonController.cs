using UnityEngine;
using DG.Tweening;


public class StoreButtonController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    public void moveInAnimation()
    {
        // Relative, blendable move; width 1080 shifts 270 right, and overlapping tweens add.
        transform.DOBlendableMoveBy(new Vector3(Screen.width * 0.25f, 0f, 0f), 0.5f);
    }

    public void moveOutAnimation()
    {

        // Exactly reverses moveInAnimation's shift.
        transform.DOBlendableMoveBy(new Vector3(-Screen.width * 0.25f, 0f, 0f), 0.5f);
    }

    // Update is called once per frame
    void Update()
    {
    }
}

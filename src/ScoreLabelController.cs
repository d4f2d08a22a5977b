using UnityEngine;
using DG.Tweening;

public class ScoreLabelController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    public void MoveInAnimation()
    {
        // Absolute target; Screen.width/2 is integer division, so width 1081 gives x 540.
        transform.DOMove(new Vector3(Screen.width/2, Screen.height*0.88f, 0f), 0.5f);
    }

    // Update is called once per frame
    void Update()
    {
    }
}

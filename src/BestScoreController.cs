using UnityEngine;
using DG.Tweening;

public class BestScoreController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    public void Appear()
    {
        // Grows from its scene scale to 1 over 0.25 s, starting after a 1 s delay.
        transform.DOScale(1, 0.25f).SetDelay(1);
    }
       

    // Update is called once per frame
    void Update()
    {

    }
}

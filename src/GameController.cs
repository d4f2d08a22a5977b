using UnityEngine;
using DG.Tweening;

public class GameController : MonoBehaviour
{
    public GameObject[] Bars;

    /// <summary>
    /// Kills each bar's running tweens and slides it out to its own side: BarLeft* to the left and
    /// BarRight* to the right.
    /// </summary>
    public void stopAllBarMovement()
    {
        foreach (GameObject bar in Bars)
        {
            bar.transform.DOKill();
            float side = bar.name.StartsWith("BarLeft") ? -1 : 1;
            bar.transform.DOMove(bar.transform.position + new Vector3(side * 20, 0, 0), 0.5f);
        }
    }
}

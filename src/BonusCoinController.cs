using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BonusCoinController : MonoBehaviour
{
    /// <summary>
    /// Shows the seconds and counts them down once a second to 0, then sets
    /// GameManager.IsTimerFinished. A timer of 0 runs no countdown.
    /// </summary>
    public void SetTimerTo(int seconds)
    {
        GetComponent<Text>().text = seconds.ToString();
        if (seconds > 0)
        {
            GameManager.IsTimerFinished = false;
            StartCoroutine(CountDown(seconds));
        }
    }

    IEnumerator CountDown(int seconds)
    {
        while (seconds > 0)
        {
            yield return new WaitForSeconds(1);
            seconds--;
            GetComponent<Text>().text = seconds.ToString();
        }
        GameManager.IsTimerFinished = true;
    }
}

/*
 * FadeTransitionOut fades the overlay material to transparent black over 0.2 seconds and then
 * deactivates the overlay. RestartScene starts an async load of the Game scene, increments the
 * play counters and saves the total.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Analytics;

public class HUDController : MonoBehaviour
{
	public GameObject TransitionOverlay;

	private void FadeTransitionOut()
	{
		Color endValue = Color.black;
		endValue.a = 0;
		TransitionOverlay.GetComponent<SpriteRenderer>().material.DOColor(endValue, 0.2f).OnComplete(() => TransitionOverlay.SetActive(false));
		
	}

	public void RestartScene()
    {
        Application.LoadLevelAsync("Game");
        GameStateManager.NumberOfGamePlayed++;
        GameManager.TotalGamePlayed++;
        PlayerPrefs.SetInt("TotalGamePlayed", GameManager.TotalGamePlayed);
    }
}

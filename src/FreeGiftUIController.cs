/*
 * Shows and hides the free-gift screen. SetFreePageOn sets the GameManager flags, activates the
 * gift canvas and character camera, hides the HUD and sets the bonus page timer. setActiveOff
 * undoes each of these and then refreshes the coin label.
 */
using UnityEngine;
using Facebook.Unity;

public class FreeGiftUIController : MonoBehaviour {
    public GameObject FreeGiftCanvas;
    public BonusCoinController BonusPageController;
    public GameObject characterCamera;
    public GameObject HUDCanvas;
    public CoinHUDFreeGiftController MainCoinHUD;
    // Use this for initialization
    void Start () {
		
	}
    /// <summary>
    /// When IsFreeCharacterPage is true the bonus timer is set to 0.
    /// </summary>
    public void SetFreePageOn(bool IsFreeCharacterPage)
    {
        GameManager.IsFreeGiftScreenOn = true;
        GameManager.isCharacterPageOn = true;
        this.gameObject.SetActive(true);
        FreeGiftCanvas.SetActive(true);
        characterCamera.SetActive(true);
        HUDCanvas.SetActive(false);
        if (!IsFreeCharacterPage)
        {
            float rand = Random.Range(0.0f, 1.0f);

            // Weighted pick: rolls below 0.5 give 5, each following tenth up to 0.9 gives 6 to 9,
            // and the rest give 10. For example, rand 0.65 gives 7.
            if (rand < 0.5f)
                BonusPageController.SetTimerTo(5);
            else if (rand < 0.6f)
                BonusPageController.SetTimerTo(6);
            else if (rand < 0.7f)
                BonusPageController.SetTimerTo(7);
            else if (rand < 0.8f)
                BonusPageController.SetTimerTo(8);
            else if (rand < 0.9f)
                BonusPageController.SetTimerTo(9);
            else
                BonusPageController.SetTimerTo(10);
              
                
        }
        else
            BonusPageController.SetTimerTo(0);
    }

    public void setActiveOff()
    {
        GameManager.IsFreeGiftScreenOn = false;
        characterCamera.SetActive(false);
        this.gameObject.SetActive(false);
        FreeGiftCanvas.SetActive(false);
        GameManager.isCharacterPageOn = false;
        HUDCanvas.SetActive(true);
        GameManager.setCoinLabel();
    }
	// Update is called once per frame
	void Update () {

	}
}

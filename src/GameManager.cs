/*
 * Holds the game's session state in static fields and drives the HUD, hit effects and saved data
 * around it. Start sets Instance, raises gravity, loads the saved selection, best score, coins and
 * unlock flags through resetAll, shows the chosen character, then uses two coroutines to connect
 * game services after 1 s and to allow play after 0.5 s. Other scripts call the static methods,
 * which reach scene objects through Instance, so any such call made before Start has run would
 * find Instance null. Score, coins and best score are ObscuredInt values and are written to
 * PlayerPrefs whenever they change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;

public class GameManager : MonoBehaviour
{

    public GameObject IceHitParticleSystem;
    public GameObject FireHitParticleSystem;
    public GameObject ElectricHitParticleSystem;
    public GameObject NormalHitParticleSystem;
    public GameObject HitEffectEnhancer;
    public GameObject baseObject;


    public GameController gameController;
    // All 21 characters, inactive, in slot order.
    public GameObject[] Characters;
   


    //Game State
    public static bool GameStateStartPlay;
    public static bool GameStateGameOver;
    public static bool CharacterHitGround;
    public static bool GameStateMainMenuCompleted;

    //GameManager Values
    public static ObscuredInt score_i;
    public static ObscuredInt coin_i;
    public static ObscuredInt BestScore_i;
    public static GameManager Instance;
    public static ObscuredInt SelectedCharacter;
    public static int CharacterPageSelectedCharacter;
    public static int BackgroundTheme;
    public static int isAdsRemoved;
    public static bool IsFreeGiftScreenOn;
    /// <summary>
    /// Indexed by character slot; resetAll fills it from storage or from a 21-entry default.
    /// </summary>
    public static bool[] CharacterUnlocked;

    //Reminder
    public static int UsersWantsToBeReminded;


    //Game State
    public static bool IsNewBest;
    public static bool isCharacterPageOn;
    public static bool CanStartPlay;
    public static bool IsTimerFinished;
    public static int TotalGamePlayed;

    //Object Referencr
    public Text scoreLabel;
    public Text bestScoreLabel;
    public Text CoinLabel;
    public GameObject ShouldRemindScreen;

// Use this for initialization
void Start()
    {


        // Must come first, because resetAll and the label setters reach scene objects through
        // Instance.
        Instance = this;

        Debug.Log("got into Start ");
        SystemSetup();
        resetAll();
        // Relies on resetAll having just loaded SelectedCharacter, and the stored value must be a
        // valid index into Characters.
        Characters[SelectedCharacter].SetActive(true);
        isAdsRemoved = PlayerPrefs.GetInt("AdsRemoved");
        SetQualitySetting();

        IsFreeGiftScreenOn = false;
        // Stays false until AllowPlayAfterSetup sets it half a second later.
        CanStartPlay = false;

        IsNewBest = false;

        UsersWantsToBeReminded = PlayerPrefs.GetInt("ShouldRemind");

        StartCoroutine(GameServicesInit());
        StartCoroutine(AllowPlayAfterSetup());

        TotalGamePlayed = PlayerPrefs.GetInt("TotalGamePlayed");

    }
    IEnumerator GameServicesInit()
    {
        yield return new WaitForSeconds(1f);
        UM_GameServiceManager.Instance.Connect();

        
    }

    IEnumerator AllowPlayAfterSetup()
    {
        // The player drops to its play height over 0.5 s in its Start.
        yield return new WaitForSeconds(0.5f);
        CanStartPlay = true;
    }

    /// <summary>
    /// Stores the reminder choice and hides the prompt; only a value of 1 schedules the free-coins
    /// local notification.
    /// </summary>
    public void SetUserWantsToBeRemindedTo(int ShouldRemind) {
        UsersWantsToBeReminded = ShouldRemind;
        PlayerPrefs.SetInt("ShouldRemind",ShouldRemind);
        Instance.ShouldRemindScreen.SetActive(false);
        if (ShouldRemind == 1) {
            Debug.Log("get into game Manager wants to be reminded in 1 second");
            UM_NotificationController.Instance.ScheduleLocalNotification("Free Coins", "Get Your Free Coins Now", 3000);
        }

    }

    public static void ShowReminderOption() {
        Instance.ShouldRemindScreen.SetActive(true);
    }

    public static void UpdateBaseObject(Transform playerTransform) {
        // Keeps the base object 50 units below the player's height, leaving its x and z as they
        // were; a player at y 120 puts it at y 70.
        Instance.baseObject.transform.position = new Vector3(Instance.baseObject.transform.position.x, playerTransform.position.y - 50, Instance.baseObject.transform.position.z);
    }

    void SetQualitySetting() {
    }


    /// <summary>
    /// A single hit fades the overlay out over 0.5 s, while blinking first drops alpha to 0.5 and
    /// then yo-yo fades 15 times at 0.02 s each, about 0.3 s, ending transparent because the loop
    /// count is odd.
    /// </summary>
    public static void ShowHitEffectEnhancerWithColor(Color effectColor, bool blinking) {
        Instance.HitEffectEnhancer.SetActive(true);
        Instance.HitEffectEnhancer.GetComponent<Image>().color = effectColor;
        if (!blinking)
        {
            Instance.HitEffectEnhancer.GetComponent<Image>().DOFade(0, 0.5f);
        }
        else {
            effectColor.a = 0.5f;
            Instance.HitEffectEnhancer.GetComponent<Image>().color = effectColor;
            Instance.HitEffectEnhancer.GetComponent<Image>().DOFade(0, 0.02f).SetLoops(15, LoopType.Yoyo);
        }
    }

    public static void RemoveAds() {
        isAdsRemoved = 1;
        PlayerPrefs.SetInt("AdsRemoved", 1);
    }


    void SystemSetup()
    {
        // Sets world gravity to -80 on y, far above Unity's default of -9.81, for every rigidbody
        // in the scene.
        Physics.gravity = new Vector3(0, -80, 0);

    }


    /// <summary>
    /// Relies on Instance for the labels and on PlayerPrefs.GetInt returning 0 for keys never
    /// saved, so a first run starts with zero best score and coins.
    /// </summary>
    public static void resetAll()
    {
        Debug.Log("got into reset All");

        SelectedCharacter = PlayerPrefs.GetInt("SelectedCharacter");
        score_i = 0;
        Instance.setScoreLabel();

        GameStateGameOver = false;
        GameStateStartPlay = false;
        GameStateMainMenuCompleted = false;

        CharacterHitGround = false;
        BestScore_i = PlayerPrefs.GetInt("BestScore");
        coin_i = PlayerPrefs.GetInt("Coin");
        CharacterUnlocked = MyPlayerPrefs.GetBoolArray("CharacterUnlocked");

        // An empty stored array marks a first run: slots 0 and 20 start unlocked, and the default
        // is saved at once so later unlocks have an array to index.
        if (CharacterUnlocked.Length == 0)
        {
            CharacterUnlocked = new bool[] { true, false, false, false, false, false, false, false, false, false
            , false, false, false, false, false, false, false, false, false, false, true
        }



            ;
            MyPlayerPrefs.SetBoolArray("CharacterUnlocked",CharacterUnlocked);




        }

        Instance.setBestScoreLabel();
        setCoinLabel();


    }


    public static void StopAllBarMovementAndSlideOut() {
        Instance.gameController.stopAllBarMovement();
 

    }

    /// <summary>
    /// The four hit particle methods share one pattern: move the system to the player's x and y at
    /// a fixed z of -2, activate it, and restart it.
    /// </summary>
    public static void ShowNormalHitParticle(Transform playerTransform) {
        Instance.NormalHitParticleSystem.transform.position = new Vector3(playerTransform.position.x, playerTransform.position.y, -2);
        Instance.NormalHitParticleSystem.SetActive(true);
        Instance.NormalHitParticleSystem.GetComponent<ParticleSystem>().Play();
    }

    public static void ShowElectricParticle(Transform playerTransform)
    {
        Instance.ElectricHitParticleSystem.transform.position = new Vector3(playerTransform.position.x, playerTransform.position.y, -2);
        Instance.ElectricHitParticleSystem.SetActive(true);
        Instance.ElectricHitParticleSystem.GetComponent<ParticleSystem>().Play();
    }

    public static void ShowFireParticle(Transform playerTransform)
    {
        Instance.FireHitParticleSystem.transform.position = new Vector3(playerTransform.position.x, playerTransform.position.y, -2);
        Instance.FireHitParticleSystem.SetActive(true);
        Instance.FireHitParticleSystem.GetComponent<ParticleSystem>().Play();
    }

    public static void ShowIceParticle(Transform playerTransform)
    {
        Instance.IceHitParticleSystem.transform.position = new Vector3(playerTransform.position.x, playerTransform.position.y, -2);
        Instance.IceHitParticleSystem.SetActive(true);
        Instance.IceHitParticleSystem.GetComponent<ParticleSystem>().Play();
    }


    /// <summary>
    /// The index must lie within CharacterUnlocked; the whole array is saved again after each
    /// unlock.
    /// </summary>
    public static void UnlockCharacter(int CharacterNumberToUnlock) {
        CharacterUnlocked[CharacterNumberToUnlock] = true;
        MyPlayerPrefs.SetBoolArray("CharacterUnlocked", CharacterUnlocked);

    }

    public static void ShakeCamera() {
        // Shakes for 0.5 s at strength 0.5 with vibrato 10 and zero randomness, without snapping.
        Camera.main.transform.DOShakePosition(0.5f, 0.5f, 10, 0, false);
    }

    void setScoreLabel()
    {
        scoreLabel.text = score_i.ToString();
        // A score of 0, as after resetAll, only sets the text; higher scores pulse the label to
        // scale 1 and back to 0.75 over 0.4 s.
        if (score_i > 0)
        {
            Sequence ScaleUpDownSequence = DOTween.Sequence();
            ScaleUpDownSequence.Append(scoreLabel.transform.DOScale(1f, 0.2f));
            ScaleUpDownSequence.Append(scoreLabel.transform.DOScale(0.75f, 0.2f));


        }


    }
        void setBestScoreLabel()
    {
        // IsNewBest is set by CheckIfBest and cleared in Start.
        if (IsNewBest)
        {
            bestScoreLabel.text = "NEW Best: " + BestScore_i.ToString();

        }
        else {
            bestScoreLabel.text = "Best: " + BestScore_i.ToString();

        }

    }
    public static void setCoinLabel() {

        Instance.CoinLabel.text = coin_i.ToString();


    }
    public static void reduceCoinWith(int CoinToReduce)
    {
        // Unlike addCoinWith, this has no game-state check; it saves the new total and refreshes
        // the label.
        coin_i = coin_i - CoinToReduce;
        PlayerPrefs.SetInt("Coin", coin_i);
        setCoinLabel();

    }


    public static void addCoinWith(int coinToAdd)
    {
        // Coins arriving after game over are dropped unless the free gift screen is open; while
        // that screen is up the total is saved but the label is not refreshed.
        if (GameStateGameOver == true && IsFreeGiftScreenOn == false)
        {
            return;
        }

        coin_i += coinToAdd;
        PlayerPrefs.SetInt("Coin", coin_i);
        if (!IsFreeGiftScreenOn)
        {
            setCoinLabel();
        }
    }

    public static void addScore()
    {
        // Points scored after game over are ignored.
        if (GameStateGameOver)
        {
            return;
        }

        GameManager.score_i += 1;
        Instance.setScoreLabel();
    }

    public static void CheckIfBest()
    {
        if (score_i > GameManager.BestScore_i)
        {
            // A stored best of 0 means no earlier best, so the first recorded score is not flagged
            // as new: with best 0 and score 5 the label reads Best: 5, and with best 5 and score 7
            // it reads NEW Best: 7.
            if (GameManager.BestScore_i == 0)
            {
                IsNewBest = false;

            }
            else {

                IsNewBest = true;
            }
            GameManager.BestScore_i = score_i;
           
            PlayerPrefs.SetInt("BestScore",score_i);
            Instance.setBestScoreLabel();
        }

    }
    //Character Showing Logic
    public void RestoreCharacterSelectionFromGlobalValue()
    {
        // Reloads the saved choice, which setCharacterSelection can change without touching
        // SelectedCharacter.
        SelectedCharacter = PlayerPrefs.GetInt("SelectedCharacter");//reupdate value on scene change

    }

    public void SetCharacterSelectionToGlobalValue()
    {
        // Commits the character page choice to both the static field and PlayerPrefs before the
        // Game scene loads asynchronously.
        SelectedCharacter = CharacterPageSelectedCharacter;
        PlayerPrefs.SetInt("SelectedCharacter", CharacterPageSelectedCharacter);

        Application.LoadLevelAsync("Game");
        isCharacterPageOn = false;
    }

    public static void setCharacterSelection(int charValue)
    {
        PlayerPrefs.SetInt("SelectedCharacter", charValue);


    }

    public void showLeaderboard() {

        Debug.Log("show Leaderboard");
       
        UM_GameServiceManager.Instance.ShowLeaderBoardsUI();
        Debug.Log("showing Leaderboard");
    }

    // Update is called once per frame
    void Update () {
		
	}
}

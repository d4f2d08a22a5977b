/*
 * Keeps one GameStateManager alive across scene loads: Awake keeps the first instance and marks it
 * DontDestroyOnLoad, and any later copy destroys its own GameObject, while the static fields and
 * notification helper are shared through the class.
 */
using CodeStage.AntiCheat.ObscuredTypes;

using UnityEngine;
public class GameStateManager : MonoBehaviour
{
    public static GameStateManager Instance;
    public static int BannerID;

    public static int NumberOfGamePlayed;
    public static bool ShouldHideHUD;

    private void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            print("duplicate Game Manager. self destruct");
        }
        else
        {


            Instance = this;
            DontDestroyOnLoad(gameObject);

        }

    }

    public static void SetNotificationWith(int InSeconds)
    {
        UM_NotificationController.Instance.ScheduleLocalNotification("Free Coins", "Get Your Free Coins Now", InSeconds);

    }

    void Start()
    {
    }
}

// Stand-ins for the mobile-services plug-in's UM_ classes: game services, notifications, in-app
// purchases, ads, share and camera. No store, server or device is reached: each call logs and keeps
// what the host needs to see. The store answers unpaid; only a test's own call marks a product owned.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UM_GameServiceManager : SA_Singleton<UM_GameServiceManager>
{
    public bool IsConnected;
    public readonly Dictionary<string, long> BestScores = new Dictionary<string, long>();

    void Awake() { DontDestroyOnLoad(gameObject); }

    public void Connect() { IsConnected = true; Debug.Log("Game services connected"); }

    // Keeps the best score of each leaderboard.
    public void SubmitScore(string leaderboardId, long score)
    {
        long best;
        BestScores[leaderboardId] = BestScores.TryGetValue(leaderboardId, out best) ? Math.Max(best, score) : score;
        Debug.Log("Score " + score + " submitted to " + leaderboardId);
    }

    public void ShowLeaderBoardsUI()
    {
        foreach (KeyValuePair<string, long> board in BestScores) Debug.Log("Leaderboard " + board.Key + ": " + board.Value);
    }
}

public class UM_NotificationController : SA_Singleton<UM_NotificationController>
{
    public readonly List<string> Scheduled = new List<string>();

    void Awake() { DontDestroyOnLoad(gameObject); }

    public int ScheduleLocalNotification(string title, string message, int seconds)
    {
        Scheduled.Add(title + " in " + seconds + " s");
        Debug.Log("Notification \"" + title + "\" (" + message + ") in " + seconds + " s");
        return Scheduled.Count;
    }
}

public class UM_InAppPurchaseManager : SA_Singleton<UM_InAppPurchaseManager>
{
    public static event Action<UM_PurchaseResult> OnPurchaseFlowFinishedAction = delegate { };
    public static event Action<UM_BaseResult> OnPurchasesRestoreFinishedAction = delegate { };
    /// <summary>Products that a test's own call marked owned; nothing else adds to it.</summary>
    public readonly HashSet<string> Owned = new HashSet<string>();

    void Awake() { DontDestroyOnLoad(gameObject); }

    // Always unpaid: a failed result for that product.
    public void Purchase(string productId)
    {
        StartCoroutine(Answer(() => OnPurchaseFlowFinishedAction(new UM_PurchaseResult { product = new UM_InAppProduct { id = productId } })));
    }

    public void RestorePurchases() { StartCoroutine(Answer(() => OnPurchasesRestoreFinishedAction(new UM_BaseResult { IsSucceeded = true }))); }

    public bool IsProductPurchased(string productId) { return Owned.Contains(productId); }

    // The result comes on a later frame, as a store's does.
    IEnumerator Answer(Action send)
    {
        yield return null;
        send();
    }
}

public class UM_BaseResult
{
    public bool IsSucceeded;
    public bool IsFailed { get { return !IsSucceeded; } }
}

public class UM_PurchaseResult : UM_BaseResult
{
    public UM_InAppProduct product;
    public bool isSuccess { get { return IsSucceeded; } }
}

public class UM_InAppProduct
{
    public string id;
}

public static class UM_AdManager
{
    public static void DestroyBanner(int id) { Debug.Log("Banner " + id + " destroyed"); }
}

public static class UM_ShareUtility
{
    public static void TwitterShare(string status, Texture2D texture) { Debug.Log("Tweet: " + status + " with a " + texture.width + "x" + texture.height + " image"); }

    public static void ShareMedia(string caption, string message, Texture2D texture)
    {
        Debug.Log("Share: " + message + " with a " + texture.width + "x" + texture.height + " image");
    }
}

public class UM_Camera : SA_Singleton<UM_Camera>
{
    void Awake() { DontDestroyOnLoad(gameObject); }

    public void SaveScreenshotToGallery() { Debug.Log("Screenshot saved to the gallery"); }
}

/*
 * Drives the settings page's in-app purchase actions: buying ad removal and restoring past
 * purchases through the singleton UM_InAppPurchaseManager. Each public action subscribes a handler
 * to the manager's static event, starts the request and shows a small activity indicator. The
 * matching handler unsubscribes itself, applies any result and stops the indicator. A successful
 * restore checks every known product id and reapplies its effect, while a direct purchase acts
 * only on the ad removal id. setActiveOn and setActiveOff show or hide the page's own GameObject.
 */
using UnityEngine;

public class SettingPageController : MonoBehaviour
{
    public void setActiveOn()
    {
        gameObject.SetActive(true);
    }

    public void setActiveOff()
    {
        gameObject.SetActive(false);
    }


	// Use this for initialization
	void Start ()
    {
		
	}

    /// <summary>
    /// The handler is subscribed before Purchase is called, so it is already attached when the
    /// finish event is raised; the indicator keeps running until OnPurchaseFlowFinishedAction stops
    /// it.
    /// </summary>
    public void RemoveAds()
    {
        UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction += OnPurchaseFlowFinishedAction;
        SA_Singleton<UM_InAppPurchaseManager>.Instance.Purchase("Remove_Ads");
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
        Handheld.StartActivityIndicator();
    }

    /// <summary>
    /// Follows the same order as RemoveAds, but for restoring: subscribe, request, then show the
    /// indicator that OnPurchasesRestoreFinishedAction hides.
    /// </summary>
    public void RestorePurchase()
    {
        UM_InAppPurchaseManager.OnPurchasesRestoreFinishedAction += OnPurchasesRestoreFinishedAction;
        SA_Singleton<UM_InAppPurchaseManager>.Instance.RestorePurchases();
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
        Handheld.StartActivityIndicator();
    }

    void OnPurchasesRestoreFinishedAction(UM_BaseResult result)
    {
        // Unsubscribing first makes the handler one-shot, so it runs again only if RestorePurchase
        // subscribes it again.
        UM_InAppPurchaseManager.OnPurchasesRestoreFinishedAction -= OnPurchasesRestoreFinishedAction;

        if (result.IsSucceeded)
        {
            Debug.Log("Restore Product test me " + result.ToString() + " restore Success");
            RestoreAllPurchasedProducts();
        }
        else
        {
            Debug.Log("Restore Product " + result.IsFailed + " purchase Failed");
        }
        // The indicator stops on both success and failure.
        Handheld.StopActivityIndicator();
    }

    /// <summary>
    /// Queries ownership of each product id in turn and reapplies what is owned. The checks are
    /// independent, so any mix of products is restored in one pass. Each character id maps to a
    /// fixed UnlockCharacter index, from Monkey at 1 to Kitty at 19; for example, owning only
    /// Turtle and Frog calls UnlockCharacter(2) and UnlockCharacter(5).
    /// </summary>
    void RestoreAllPurchasedProducts()
    {
        if (SA_Singleton<UM_InAppPurchaseManager>.Instance.IsProductPurchased("Remove_Ads"))
        {
            // Destroying the banner takes the ad off screen right away, alongside the
            // GameManager.RemoveAds call.
            UM_AdManager.DestroyBanner(GameStateManager.BannerID);
            GameManager.RemoveAds();
            Debug.Log("Restore Product Remove Ads is Successful");
        }

        if (SA_Singleton<UM_InAppPurchaseManager>.Instance.IsProductPurchased("Monkey"))
        {
            GameManager.UnlockCharacter(1);
            Debug.Log("Restore Product Monkey is Successful");
        }

        if (SA_Singleton<UM_InAppPurchaseManager>.Instance.IsProductPurchased("Turtle"))
        {
            GameManager.UnlockCharacter(2);
            Debug.Log("Restore Product Turtle is Successful");
        }

        if (SA_Singleton<UM_InAppPurchaseManager>.Instance.IsProductPurchased("PinkBird"))
        {
            GameManager.UnlockCharacter(3);
            Debug.Log("Restore Product PinkBird is Successful");
        }

        if (SA_Singleton<UM_InAppPurchaseManager>.Instance.IsProductPurchased("Squirrel"))
        {
            GameManager.UnlockCharacter(4);
            Debug.Log("Restore Product Squirrel is Successful");
        }

        if (SA_Singleton<UM_InAppPurchaseManager>.Instance.IsProductPurchased("Frog"))
        {
            GameManager.UnlockCharacter(5);
            Debug.Log("Restore Product Frog  is Successful");
        }

        if (SA_Singleton<UM_InAppPurchaseManager>.Instance.IsProductPurchased("Bear"))
        {
            GameManager.UnlockCharacter(6);
            Debug.Log("Restore Product Bear is Successful");
        }

        if (SA_Singleton<UM_InAppPurchaseManager>.Instance.IsProductPurchased("Bee"))
        {
            GameManager.UnlockCharacter(7);
            Debug.Log("Restore Product Bee is Successful");
        }

        if (SA_Singleton<UM_InAppPurchaseManager>.Instance.IsProductPurchased("Chicken"))
        {
            GameManager.UnlockCharacter(8);
            Debug.Log("Restore Product Chicken is Successful");
        }

        if (SA_Singleton<UM_InAppPurchaseManager>.Instance.IsProductPurchased("RedBird"))
        {
            GameManager.UnlockCharacter(9);
            Debug.Log("Restore Product RedBird is Successful");
        }

        if (SA_Singleton<UM_InAppPurchaseManager>.Instance.IsProductPurchased("Rabbit"))
        {
            GameManager.UnlockCharacter(10);
            Debug.Log("Restore Product Rabbit is Successful");
        }

        if (SA_Singleton<UM_InAppPurchaseManager>.Instance.IsProductPurchased("Santa"))
        {
            GameManager.UnlockCharacter(11);
            Debug.Log("Restore Product Santa is Successful");
        }

        if (SA_Singleton<UM_InAppPurchaseManager>.Instance.IsProductPurchased("PanicBoy"))
        {
            GameManager.UnlockCharacter(12);
            Debug.Log("Restore Product PanicBoy is Successful");
        }

        if (SA_Singleton<UM_InAppPurchaseManager>.Instance.IsProductPurchased("Koala"))
        {
            GameManager.UnlockCharacter(13);
            Debug.Log("Restore Product Koala is Successful");
        }

        if (SA_Singleton<UM_InAppPurchaseManager>.Instance.IsProductPurchased("Panda"))
        {
            GameManager.UnlockCharacter(14);
            Debug.Log("Restore Product Panda is Successful");
        }

        if (SA_Singleton<UM_InAppPurchaseManager>.Instance.IsProductPurchased("Piggy"))
        {
            GameManager.UnlockCharacter(15);
            Debug.Log("Restore Product Piggy is Successful");
        }


        if (SA_Singleton<UM_InAppPurchaseManager>.Instance.IsProductPurchased("Penguin"))
        {
            GameManager.UnlockCharacter(16);
            Debug.Log("Restore Product Penguin is Successful");
        }

        if (SA_Singleton<UM_InAppPurchaseManager>.Instance.IsProductPurchased("Dog"))
        {
            GameManager.UnlockCharacter(17);
            Debug.Log("Restore Product Dog is Successful");
        }

        if (SA_Singleton<UM_InAppPurchaseManager>.Instance.IsProductPurchased("Cow"))
        {
            GameManager.UnlockCharacter(18);
            Debug.Log("Restore Product Cow is Successful");
        }

        if (SA_Singleton<UM_InAppPurchaseManager>.Instance.IsProductPurchased("Kitty"))
        {
            GameManager.UnlockCharacter(19);
            Debug.Log("Restore Product Kitty is Successful");
        }
    }

    /// <summary>
    /// Handles the end of a purchase flow started by RemoveAds. Like the restore handler, it
    /// unsubscribes itself first, so each purchase attempt gets one callback.
    /// </summary>
    void OnPurchaseFlowFinishedAction(UM_PurchaseResult result)
    {
        UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction -= OnPurchaseFlowFinishedAction;

        if (result.isSuccess)
        {
            Debug.Log("Product test me " + result.product.id + " purchase Success");

            // Only the Remove_Ads id has an effect here; a success for any other product id is
            // just logged.
            if (result.product.id == "Remove_Ads")
            {
                UM_AdManager.DestroyBanner(GameStateManager.BannerID);
                GameManager.RemoveAds();
            }
        }
        else
        {
            Debug.Log("Product " + result.product.id + " purchase Failed");
        }
        Handheld.StopActivityIndicator();
    }

    // Update is called once per frame
    void Update () {
		
	}
}

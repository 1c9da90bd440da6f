/*
 * Handles Google Play in-app billing through a single persistent instance. Awake keeps the first
 * instance across scene loads and destroys later copies; Start initializes billing with key and
 * subscribes to the billing events. Once billing is reported as supported, the products in skus
 * are queried, and both restored and new purchases grant content by writing PlayerPrefs flags.
 * skus is read by position: 0 unlocks map 2 and weapon 2, 1 unlocks weapon 2, and 2 is a
 * consumable ammo refill.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class InAppPurchase : MonoBehaviour
{
    public string key;
    public string[] skus;

    public static InAppPurchase Instance = null;

    void Awake()
    {
        // Unity's bool conversion of Instance is false once the earlier object is destroyed, so a
        // new copy then takes over.
        if (Instance) Destroy(gameObject);
        else
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;


            // Creates the no-ads flag with 0 only on first run, so later reads never overwrite a
            // stored 1.
            if (!PlayerPrefs.HasKey("no_ads"))
            {
                PlayerPrefs.SetInt("no_ads", 0);
                PlayerPrefs.Save();
            }
        }
    }

    void Start()
    {
        GoogleIAB.init(key);
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
    }

    void billingSupportedEvent()
    {
        GoogleIAB.queryInventory(skus);
    }

    /// <summary>
    /// Restores owned products on each query. The skus parameter hides the field of the same name,
    /// hence this.skus. GamePlay.Update turns the AmmoClip key into bullets and deletes it.
    /// </summary>
    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        foreach (GooglePurchase purchase in purchases)
        {
            if (purchase.productId == this.skus[0])
            {
                PlayerPrefs.SetInt("Map2Unlocked", 1);
                PlayerPrefs.SetInt("Weapon2Unlocked", 1);
                PlayerPrefs.SetInt("AmmoClip", 100);

                PlayerPrefs.Save();
            }
            else if (purchase.productId == this.skus[1])
            {
                PlayerPrefs.SetInt("Weapon2Unlocked", 1);
                PlayerPrefs.SetInt("AmmoClip", 100);
                PlayerPrefs.Save();
            }
        }
    }

    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        // Any successful purchase, including the ammo refill, turns on no-ads once and hides the
        // banner.
        if (PlayerPrefs.GetInt("no_ads") == 0)
        {
            PlayerPrefs.SetInt("no_ads", 1);
            PlayerPrefs.Save();

            SimpleGoogleAdmobScript.Instance.HideBanner();

        }

        if (purchase.productId == skus[0])
        {
            PlayerPrefs.SetInt("Map2Unlocked", 1);
            PlayerPrefs.SetInt("Weapon2Unlocked", 1);
            PlayerPrefs.SetInt("AmmoClip", 100);

            PlayerPrefs.Save();

            // Reopens the purchase panel so its coin count and unlock state reflect the new flags.
            GameObject go = TransitionManager.SetActive(GameScreen.MapPurchase);

            go.GetComponent<CoinReload>().Reload();
            go.GetComponent<MapUnlocking>().CheckUnlock();
        }
        else if (purchase.productId == skus[1])
        {
            PlayerPrefs.SetInt("Weapon2Unlocked", 1);
            PlayerPrefs.SetInt("AmmoClip", 100);

            PlayerPrefs.Save();

            GameObject go = TransitionManager.SetActive(GameScreen.WeaponPurchase);

            go.GetComponent<CoinReload>().Reload();

            go.GetComponent<WeaponUnlocking>().CheckUnlock();
        }
        else if (purchase.productId == skus[2])
        {
            // The refill sets the held gun's Clip to 100 and returns it to Idle, then reopens the
            // HUD. Consuming the product lets it be bought again, and releasing time ends the
            // pause the bullet popup started.
            GameObject.FindWithTag("Player").GetComponent<GunHanddle>().CurrentGun.Clip = 100;
            GameObject.FindWithTag("Player").GetComponent<GunHanddle>().CurrentGun.gunState = GunState.Idle;

            TransitionManager.SetActive("Canvas", null, "Canvas", null, GameScreen.Hud);

            GoogleIAB.consumeProduct(purchase.productId);

            TransitionManager.TimeRelease();
            TransitionManager.GamePlay();
        }


    }

    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        if (purchase.productId == skus[2])
        {
        }
    }

    void purchaseFailedEvent(string error, int response)
    {

    }

    /// <summary>
    /// Static wrappers let UI code buy or consume by SKU without a reference to the instance.
    /// </summary>
    public static void Purchase(string sku)
    {
        GoogleIAB.purchaseProduct(sku);
    }

    public static void Consume(string sku)
    {
        GoogleIAB.consumeProduct(sku);
    }
}

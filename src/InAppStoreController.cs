/*
 * Sells gem packs through Unity IAP and credits gems only after a server check of the receipt.
 * Init registers twelve consumables, each with an App Store and a Google Play id, and starts
 * UnityPurchasing. A coroutine gives up after about 30 seconds without success. OnInitialized
 * copies the store's localized prices into Envirement.storeItemList and refreshes the sibling
 * GemStoreController. A purchase flows BuyProductID → ProcessPurchase → Parsing → CheckReceipt →
 * ReceiptParsing, and gems are added only when the validator reply passes. Every failure path
 * hides the loading indicator and, where a GemStoreController is present, calls its ErrorClose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using Facebook.MiniJSON;


public class InAppStoreController : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Google Play ids, paired by position with productIds: productId1_and goes with productIds[0],
    /// and so on.
    /// </summary>
    public const string productId1_and = "floatyballoon_gem_20";
    public const string productId2_and = "floatyballoon_gem_45";
    public const string productId3_and = "floatyballoon_gem_94";
    public const string productId4_and = "floatyballoon_gem_196";
    public const string productId5_and = "floatyballoon_gem_410";
    public const string productId6_and = "floatyballoon_gem_850";
    public const string productId7_and = "floatyballoon_gem_640";
    public const string productId8_and = "floatyballoon_gem_1220";
    public const string productId9_and = "floatyballoon_gem_1590";
    public const string productId10_and = "floatyballoon_gem_1960";
    public const string productId11_and = "floatyballoon_gem_2330";
    public const string productId12_and = "floatyballoon_gem_3200";

    /// <summary>
    /// Static, so the initialized store is shared by every instance of this component and outlives
    /// a destroyed store popup. IsInit requires both fields to be set.
    /// </summary>
    private static IStoreController storeController;
    private static IExtensionProvider extensionProvider;

    /// <summary>
    /// Cross-platform ids, also used as the App Store ids. Order matters: index i pairs with
    /// productId(i+1)_and, with moneyList[i] in OnInitialized, and with the gem amounts switched on
    /// in CheckReceipt.
    /// </summary>
    private string[] productIds = new string[]
    {
        "FloatyBalloon_Gem_20", "FloatyBalloon_Gem_45", "FloatyBalloon_Gem_94", "FloatyBalloon_Gem_196", 
        "FloatyBalloon_Gem_410", "FloatyBalloon_Gem_850", "FloatyBalloon_Gem_640", "FloatyBalloon_Gem_1220",
        "FloatyBalloon_Gem_1590", "FloatyBalloon_Gem_1960", "FloatyBalloon_Gem_2330", "FloatyBalloon_Gem_3200"
    };

    private string store = string.Empty;
    private string transactionID = string.Empty;
    private string payload = string.Empty;
    private string signature = string.Empty;
    private string secretKey = "YOUR_SECRET_KEY";
    /// <summary>
    /// Reset to true before each purchase and set false by OnInitializeFailed. While false,
    /// ProcessPurchase returns straight away without validating.
    /// </summary>
    private bool isSuccess = true;

    private void Start()
    {
        Init();
    }

    public bool IsInit()
    {
        return storeController != null && extensionProvider != null;
    }

    public void Init()
    {
        // Already initialized from an earlier instance: the UI only needs refreshing, so nothing
        // is registered twice.
        if (IsInit())
        {
            GemStoreController gem = GetComponent<GemStoreController>();
            if (gem != null)
            {
                gem.Init();
            }
            return;
        }

        // The 30-second indicator matches InitCheck's 30 one-second polls.
        SetIndicator(true, 30f);
        var module = StandardPurchasingModule.Instance();
        var builder = ConfigurationBuilder.Instance(module, StandardPurchasingModule.Instance());
        // Each entry registers a cross-platform id mapped to the same string on the App Store and
        // to the lowercase id on Google Play.
        builder.AddProduct(productIds[0], ProductType.Consumable, new IDs
        {
            { productIds[0], AppleAppStore.Name },
            { productId1_and, GooglePlay.Name },
        });
        builder.AddProduct(productIds[1], ProductType.Consumable, new IDs
        {
            { productIds[1], AppleAppStore.Name },
            { productId2_and, GooglePlay.Name },
        });
        builder.AddProduct(productIds[2], ProductType.Consumable, new IDs
        {
            { productIds[2], AppleAppStore.Name },
            { productId3_and, GooglePlay.Name },
        });
        builder.AddProduct(productIds[3], ProductType.Consumable, new IDs
        {
            { productIds[3], AppleAppStore.Name },
            { productId4_and, GooglePlay.Name },
        });
        builder.AddProduct(productIds[4], ProductType.Consumable, new IDs
        {
            { productIds[4], AppleAppStore.Name },
            { productId5_and, GooglePlay.Name },
        });
        builder.AddProduct(productIds[5], ProductType.Consumable, new IDs
        {
            { productIds[5], AppleAppStore.Name },
            { productId6_and, GooglePlay.Name },
        });
        builder.AddProduct(productIds[6], ProductType.Consumable, new IDs
        {
            { productIds[6], AppleAppStore.Name },
            { productId7_and, GooglePlay.Name },
        });
        builder.AddProduct(productIds[7], ProductType.Consumable, new IDs
        {
            { productIds[7], AppleAppStore.Name },
            { productId8_and, GooglePlay.Name },
        });
        builder.AddProduct(productIds[8], ProductType.Consumable, new IDs
        {
            { productIds[8], AppleAppStore.Name },
            { productId9_and, GooglePlay.Name },
        });
        builder.AddProduct(productIds[9], ProductType.Consumable, new IDs
        {
            { productIds[9], AppleAppStore.Name },
            { productId10_and, GooglePlay.Name },
        });
        builder.AddProduct(productIds[10], ProductType.Consumable, new IDs
        {
            { productIds[10], AppleAppStore.Name },
            { productId11_and, GooglePlay.Name },
        });
        builder.AddProduct(productIds[11], ProductType.Consumable, new IDs
        {
            { productIds[11], AppleAppStore.Name },
            { productId12_and, GooglePlay.Name },
        });
        // Asynchronous; the outcome arrives through OnInitialized or OnInitializeFailed on this
        // object.
        UnityPurchasing.Initialize(this, builder);
        
        // Started by name, so renaming InitCheck breaks this call without a compile error.
        StartCoroutine("InitCheck");
    }

    /// <summary>
    /// Polls IsInit once a second, up to 30 times. It exits early with the indicator hidden once
    /// both static fields are set.
    /// </summary>
    private IEnumerator InitCheck() 
    {
        int count = 0;
        while (count < 30)
        {
            count++;
            yield return new WaitForSeconds(1f);
            if (IsInit())
            {
                SetIndicator(false, 5f);
                yield break;
            }
        }

        // Reached only after about 30 seconds without initialization; the gem store is then closed
        // with an error.
        SetIndicator(false, 5f);
        GemStoreController gem = GetComponent<GemStoreController>();
        if (gem != null)
        {
            gem.ErrorClose();
        }
    }

    public void BuyProductID (string productId)
    {
        try
        {
            if (IsInit())
            {
                // Looks up the product by its cross-platform id, so callers pass one of the
                // productIds strings.
                Product p = storeController.products.WithID(productId);
                if (p != null && p.availableToPurchase)
                {
                    isSuccess = true;
                    // The indicator stays as it is here; the result comes later through
                    // ProcessPurchase or OnPurchaseFailed.
                    storeController.InitiatePurchase(p);
                }
                else
                {
                    Debug.Log("IAP_BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                    SetIndicator(false, 5f);
                    GemStoreController gem = GetComponent<GemStoreController>();
                    if (gem != null)
                    {
                        gem.ErrorClose();
                    }
                }
            }
            else
            {
                Debug.Log("IAP_BuyProductID FAIL. Not initialized.");
                SetIndicator(false, 5f);
                GemStoreController gem = GetComponent<GemStoreController>();
                if (gem != null)
                {
                    gem.ErrorClose();
                }
            }
        }
        catch (Exception e)
        {
            // Any exception from the lookup or InitiatePurchase ends the same way as an
            // unavailable product.
            Debug.Log("IAP_BuyProductID : FAIL. Exception during purchase.\n" + e);
            SetIndicator(false, 5f);
            GemStoreController gem = GetComponent<GemStoreController>();
            if (gem != null)
            {
                gem.ErrorClose();
            }
        }
    }

    public void RestorePurchase()
    {
        if (!IsInit())
        {
            Debug.Log("IAP_RestorePurchases FAIL. Not initialized.");
            GemStoreController gem = GetComponent<GemStoreController>();
            if (gem != null)
            {
                gem.ErrorClose();
            }
            return;
        }

        // Restoring is only attempted on iPhone and macOS players; every other platform closes the
        // gem store with an error.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("IAP_RestorePurchases started ...");
            var apple = extensionProvider.GetExtension<IAppleExtensions>();
            // The callback only logs. Restored transactions, if any, are delivered through
            // ProcessPurchase.
            apple.RestoreTransactions((result) =>
            {
                Debug.Log("IAP_RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("IAP_RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
            GemStoreController gem = GetComponent<GemStoreController>();
            if (gem != null)
            {
                gem.ErrorClose();
            }
        }
    }

    /// <summary>
    /// Stores the controller and extensions, then turns each product's localized price string into
    /// a number.
    /// </summary>
    public void OnInitialized (IStoreController sc, IExtensionProvider ep)
    {
        Debug.Log("IAP_OnInitialized : PASS");
        storeController = sc;
        extensionProvider = ep;

        List<float> moneyList = new List<float>();
        for (int i = 0; i < productIds.Length; i++)
        {
            if (storeController.products.WithID(productIds[i]) != null)
            {
                string v = storeController.products.WithID(productIds[i]).metadata.localizedPriceString;
                char[] c = v.ToCharArray();
                string result = string.Empty;
                // Keeps only digits and dots: "$1.99" becomes "1.99" and then 1.99, while "₩1,200"
                // drops the comma and becomes "1200".
                for (int j = 0; j < c.Length; j++)
                {
                    if (c[j] >= '0' && c[j] <= '9')
                    {
                        result += c[j];

                    }
                    else if (c[j] == '.')
                    {
                        result += c[j];
                    }
                }

                // A price with no digits adds nothing, so moneyList can end up shorter than 12, or
                // missing a product that was not found.
                if (!result.Equals(string.Empty))
                {
                    moneyList.Add(System.Convert.ToSingle(result));
                }
            }
           
        }

        if (Envirement.Instance.storeItemList.Count != 0)
        {
            // Prices are written only when all 12 parsed, so a short list cannot shift prices onto
            // the wrong items. The first six packs go to items 0–5 and the last six to items
            // 63–68.
            if (moneyList.Count == 12)
            {
                Envirement.Instance.storeItemList[0].money = moneyList[0];
                Envirement.Instance.storeItemList[1].money = moneyList[1];
                Envirement.Instance.storeItemList[2].money = moneyList[2];
                Envirement.Instance.storeItemList[3].money = moneyList[3];
                Envirement.Instance.storeItemList[4].money = moneyList[4];
                Envirement.Instance.storeItemList[5].money = moneyList[5];
                Envirement.Instance.storeItemList[63].money = moneyList[6];
                Envirement.Instance.storeItemList[64].money = moneyList[7];
                Envirement.Instance.storeItemList[65].money = moneyList[8];
                Envirement.Instance.storeItemList[66].money = moneyList[9];
                Envirement.Instance.storeItemList[67].money = moneyList[10];
                Envirement.Instance.storeItemList[68].money = moneyList[11];
            }
        }


        SetIndicator(false, 5f);
        GemStoreController gem = GetComponent<GemStoreController>();
        if (gem != null)
        {
            gem.Init();
        }
    }

    public void OnInitializeFailed (InitializationFailureReason reason)
    {
        Debug.Log("IAP_OnInitializeFailed InitializationFailureReason:" + reason);
        // Blocks later ProcessPurchase calls from validating anything.
        isSuccess = false;
        SetIndicator(false, 5f);
        GemStoreController gem = GetComponent<GemStoreController>();
        if (gem != null)
        {
            gem.ErrorClose();
        }
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Returns Pending without parsing when initialization failed.
        if (!isSuccess)
        {
            return PurchaseProcessingResult.Pending;
        }
        Debug.Log("IAP_ProcessPurchase");
        // Fills the payload and signature fields that are read on the next lines.
        Parsing(args.purchasedProduct.receipt);
        Dictionary<string, string> dic;
        dic = new Dictionary<string, string>() {
            {"client_id", IGAWorksController.Instance.apikey},
            { "purchase", payload },
            { "signature", signature }
        };

        // Posts the receipt for validation, passing the cross-platform id so CheckReceipt knows
        // how many gems to grant.
        StartCoroutine(CheckReceipt(dic, "https://game-api.nanoo.so/v20160401/purchase/receipt_validator_android", args.purchasedProduct.definition.id));
        // Pending is returned here as well; gems are only granted inside CheckReceipt after the
        // server reply.
        return PurchaseProcessingResult.Pending;
    }

    public void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("IAP_OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
        // Only hides the indicator; unlike the other failure paths, the gem store is not closed.
        SetIndicator(false, 5f);
    }

    private IEnumerator CheckReceipt(Dictionary<string, string> dic, string url, string _id)
    {
        WWWForm form = new WWWForm();
        foreach (var post_arg in dic)
        {
            form.AddField(post_arg.Key, post_arg.Value);
        }
        WWW www = new WWW(url, form);
        // Suspends until the POST finishes; error is null on success.
        yield return www;

        // check for errors
        if (www.error == null)
        {
            // ReceiptParsing returns true only for a non-fail result whose timestamp is within 10
            // seconds of local time.
            if (ReceiptParsing(www.text))
            {
                // Each pack grants twice the number in its id: Gem_20 gives 40 and Gem_3200 gives
                // 6400. An id not listed grants nothing.
                switch (_id)
                {
                    case "FloatyBalloon_Gem_20":
                        GameObject.FindGameObjectWithTag("HUDController").GetComponent<GemController>().AddGem(40);
                        break;
                    case "FloatyBalloon_Gem_45":
                        GameObject.FindGameObjectWithTag("HUDController").GetComponent<GemController>().AddGem(90);
                        break;
                    case "FloatyBalloon_Gem_94":
                        GameObject.FindGameObjectWithTag("HUDController").GetComponent<GemController>().AddGem(188);
                        break;
                    case "FloatyBalloon_Gem_196":
                        GameObject.FindGameObjectWithTag("HUDController").GetComponent<GemController>().AddGem(392);
                        break;
                    case "FloatyBalloon_Gem_410":
                        GameObject.FindGameObjectWithTag("HUDController").GetComponent<GemController>().AddGem(820);
                        break;
                    case "FloatyBalloon_Gem_850":
                        GameObject.FindGameObjectWithTag("HUDController").GetComponent<GemController>().AddGem(1700);
                        break;
                    case "FloatyBalloon_Gem_640":
                        GameObject.FindGameObjectWithTag("HUDController").GetComponent<GemController>().AddGem(1280);
                        break;
                    case "FloatyBalloon_Gem_1220":
                        GameObject.FindGameObjectWithTag("HUDController").GetComponent<GemController>().AddGem(2440);
                        break;
                    case "FloatyBalloon_Gem_1590":
                         GameObject.FindGameObjectWithTag("HUDController").GetComponent<GemController>().AddGem(3180);
                        break;
                    case "FloatyBalloon_Gem_1960":
                        GameObject.FindGameObjectWithTag("HUDController").GetComponent<GemController>().AddGem(3920);
                        break;
                    case "FloatyBalloon_Gem_2330":
                        GameObject.FindGameObjectWithTag("HUDController").GetComponent<GemController>().AddGem(4660);
                        break;
                    case "FloatyBalloon_Gem_3200":
                         GameObject.FindGameObjectWithTag("HUDController").GetComponent<GemController>().AddGem(6400);
                        break;
                }

            }
            else
            {
                GemStoreController gem = GetComponent<GemStoreController>();
                if (gem != null)
                {
                    gem.ErrorClose();
                }
            }
        }
        else
        {
            Debug.Log("IAP_CheckReceipt ERROR!!!!!!!!!!!!!!!!!!!!!!!!!!!!\n" + www.error);
            GemStoreController gem = GetComponent<GemStoreController>();
            if (gem != null)
            {
                gem.ErrorClose();
            }
        }
 
        // Runs after every outcome of the request, so the indicator is always hidden once
        // validation ends.
        SetIndicator(false, 5f);

    }

    /// <summary>
    /// Forwards to whichever of WorldMenuController, MainMenuController or HUDController, tried in
    /// that order, sits on the object tagged "HUDController". If none is found it does nothing.
    /// </summary>
    private void SetIndicator(bool b, float sec = 5f)
    {
        GameObject obj = GameObject.FindGameObjectWithTag("HUDController");
        if (obj != null)
        {
            WorldMenuController w = obj.GetComponent<WorldMenuController>();
            if (w != null)
            {
                w.SetIndicator(b, sec);
            }
            else
            {
                MainMenuController m = obj.GetComponent<MainMenuController>();
                if (m != null)
                {
                    m.SetIndicator(b, sec);
                }
                else
                {
                    HUDController h = obj.GetComponent<HUDController>();
                    if (h != null)
                    {
                        h.SetIndicator(b, sec);
                    }
                }
            }
                
        }
    }

    /// <summary>
    /// The receipt is JSON with Store, TransactionID and Payload. Payload is itself a JSON string
    /// holding json and signature. A missing key makes the dictionary indexer throw
    /// KeyNotFoundException.
    /// </summary>
    private void Parsing(string text)
    {
        object dic = Json.Deserialize(text);
        Dictionary<string, object> parsing = dic as Dictionary<string, object>;
        store = parsing["Store"] as string;
        transactionID = parsing["TransactionID"] as string;
        string s1 = parsing["Payload"] as string;
        object newdic = Json.Deserialize(s1);
        Dictionary<string, object> payloadParsing = newdic as Dictionary<string, object>;
        payload = payloadParsing["json"] as string;
        signature = payloadParsing["signature"] as string;
    }

    /// <summary>
    /// A reply passes only if it carries a non-null result other than "fail" and a timestamp close
    /// to the device clock.
    /// </summary>
    private bool ReceiptParsing(string text)
    {
        object dic = Json.Deserialize(text);
        Dictionary<string, object> parsing = dic as Dictionary<string, object>;

        if (parsing["result"] != null)
        {
            string result = parsing["result"] as string;
            // Server time in seconds since the Unix epoch.
            double sourceTimeValue = System.Convert.ToDouble(parsing["timestamp"]);

            // The epoch has unspecified kind, which ToLocalTime treats as UTC, so Now minus it
            // gives local seconds since the epoch, comparable with the timestamp.
            System.DateTime date = new System.DateTime(1970, 1, 1, 0, 0, 0);
            System.DateTime dateTime = date.ToLocalTime();
            System.TimeSpan ts = System.DateTime.Now - dateTime;
            double copareDoubleTimeValue = ts.TotalSeconds;

            double checkSecond = copareDoubleTimeValue - sourceTimeValue;

            // For example, timestamp 1000 with local time 1012 gives 12 > 10 and is rejected,
            // while 1008 gives 8 and passes if the result is not "fail".
            if (result.Equals("fail") || Mathf.Abs((int)checkSecond) > 10)
            {
                return false;
            }

            return true;
        }

        // A result key that is present but null also counts as a failure.
        return false;

    }
}

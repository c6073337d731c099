// Stand-in for the mobile native plugin's billing (UM_InAppPurchaseManager, and IOSInAppPurchaseManager
// for restoring): no store, only the calls that NativeAPI makes. The store answers unpaid.
using System;
using System.Collections.Generic;

public class UM_BillingConnectionResult
{
    public bool isSuccess;
}

public class UM_InAppProduct
{
    public string id;
}

public class UM_PurchaseResult
{
    public bool isSuccess;
    public UM_InAppProduct product;
}

public class UM_InAppPurchaseManager
{
    public static Action<UM_BillingConnectionResult> OnBillingConnectFinishedAction = delegate { };
    public static Action<UM_PurchaseResult> OnPurchaseFlowFinishedAction = delegate { };

    public static UM_InAppPurchaseManager Instance { get; } = new UM_InAppPurchaseManager();

    internal readonly List<string> paidProducts = new List<string>();

    /// <summary>
    /// True once billing is connected; a test may set it back to false for a device whose billing
    /// is not up yet.
    /// </summary>
    public bool IsInited { get; set; }

    /// <summary>
    /// The store answers unpaid; only a test's own call sets it to pay.
    /// </summary>
    public bool StorePays { get; set; }

    public void Init()
    {
        IsInited = true;
        Console.WriteLine("Billing: connected");
        OnBillingConnectFinishedAction(new UM_BillingConnectionResult { isSuccess = true });
    }

    public void Purchase(string productId)
    {
        bool paid = StorePays;
        if (paid) { paidProducts.Add(productId); }
        Console.WriteLine("Billing: purchase of " + productId + (paid ? " paid" : " not paid"));
        OnPurchaseFlowFinishedAction(new UM_PurchaseResult { isSuccess = paid, product = new UM_InAppProduct { id = productId } });
    }
}

public class IOSInAppPurchaseManager
{
    public static IOSInAppPurchaseManager Instance { get; } = new IOSInAppPurchaseManager();

    /// <summary>
    /// Restores what was paid.
    /// </summary>
    public void RestorePurchases()
    {
        Console.WriteLine("Billing: " + UM_InAppPurchaseManager.Instance.paidProducts.Count + " purchases restored");
        foreach (string productId in UM_InAppPurchaseManager.Instance.paidProducts)
        {
            Console.WriteLine("  " + productId);
        }
    }
}

// Stand-in for the mobile billing plug-in's in-app purchases, a billing service that is not rebuilt.
// It answers at once. It answers unpaid: every purchase fails and nothing is owned; only a test's own
// call (through the internal members) can make it answer paid or hold a product as owned.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AndroidInAppPurchaseManager
{
    public static event Action<BillingResult> ActionBillingSetupFinished = delegate { };

    public static event Action<BillingResult> ActionRetrieveProducsFinished = delegate { };

    public static event Action<BillingResult> ActionProductPurchased = delegate { };

    public static readonly AndroidInAppPurchaseManager Client = new AndroidInAppPurchaseManager();

    public readonly AndroidInventory Inventory = new AndroidInventory();

    private readonly List<string> skus = new List<string>();

    internal bool answersPaid;

    public void AddProduct(string SKU)
    {
        skus.Add(SKU);
    }

    public void Connect()
    {
        ActionBillingSetupFinished(new BillingResult(BillingResult.OK, "Billing connected"));
    }

    /// <summary>
    /// Loads the added products into the inventory.
    /// </summary>
    public void RetrieveProducDetails()
    {
        foreach (string sku in skus)
        {
            if (!Inventory.Products.Exists(p => p.Title == sku))
            {
                Inventory.Products.Add(new GoogleProductTemplate { Title = sku });
            }
        }
        ActionRetrieveProducsFinished(new BillingResult(BillingResult.OK, "Products loaded"));
    }

    public void Purchase(string SKU)
    {
        if (!answersPaid)
        {
            ActionProductPurchased(new BillingResult(BillingResult.BILLING_UNAVAILABLE, "The store stand-in takes no payment"));
            return;
        }
        Inventory.owned.Add(SKU);
        ActionProductPurchased(new BillingResult(BillingResult.OK, "Purchased") { Purchase = new GooglePurchaseTemplate { SKU = SKU } });
    }

    /// <summary>
    /// Takes an owned product back, so that it can be bought again.
    /// </summary>
    public void Consume(string SKU)
    {
        Inventory.owned.Remove(SKU);
    }
}

public class AndroidInventory
{
    public readonly List<GoogleProductTemplate> Products = new List<GoogleProductTemplate>();

    internal readonly HashSet<string> owned = new HashSet<string>();

    public bool IsProductPurchased(string SKU) => owned.Contains(SKU);
}

public class BillingResult
{
    internal const int OK = 0;

    internal const int BILLING_UNAVAILABLE = 3;

    public readonly int Response;

    public readonly string Message;

    public GooglePurchaseTemplate Purchase;

    internal BillingResult(int response, string message)
    {
        Response = response;
        Message = message;
    }

    public bool IsSuccess => Response == OK;
}

public class GooglePurchaseTemplate
{
    public string SKU;
}

public class GoogleProductTemplate
{
    public string Title;
}

/// <summary>
/// The native dialog: the stand-in writes it to the log.
/// </summary>
public class AndroidMessage
{
    public static void Create(string title, string message)
    {
        Debug.Log(title + ": " + message);
    }
}

/*
 * Checks menu buttons and the billing flow against a blank scene from SceneTest. Page tests wire
 * seventeen inactive pages and a "Sound" object into a button with Pages, press it with Press, and
 * read the visible pages back with Shown. The billing test drives GameBillingManagerExampleMY
 * through the client's static inventory and answersPaid flag, then reads the results from
 * PlayerPrefs and the captured console log.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>
    /// Sets the public fields PanelLevels1 to PanelLevels17 and soundBman by reflection, so each
    /// field must exist and be public. Slot 0 stays null so that page numbers match the field
    /// suffixes.
    /// </summary>
    static GameObject[] Pages(MonoBehaviour button)
    {
        var pages = new GameObject[18];
        for (int i = 1; i <= 17; i++)
        {
            pages[i] = Obj("PanelLevels" + i, active: false);
            button.GetType().GetField("PanelLevels" + i).SetValue(button, pages[i]);
        }
        // The name "Sound" lets the tests find this object again with GameObject.Find.
        GameObject sound = Obj("Sound");
        sound.AddComponent<AudioSource>();
        button.GetType().GetField("soundBman").SetValue(button, sound);
        return pages;
    }

    /// <summary>
    /// Returns the numbers of the active pages in ascending order, for example {4}.
    /// </summary>
    static int[] Shown(GameObject[] pages) => Enumerable.Range(1, 17).Where(i => pages[i].activeInHierarchy).ToArray();

    [Fact]
    public void ForwardShowsTheNextPageAndHidesTheOthers()
    {
        var button = Obj("Forward").AddComponent<ButtonForwardLevels>();
        GameObject[] pages = Pages(button);
        pages[3].SetActive(true);
        // Both pages 3 and 9 are shown, so the expected {4} means the press moves on from page 3
        // and hides page 9.
        pages[9].SetActive(true);
        Press(button.gameObject);
        Assert.Equal(new[] { 4 }, Shown(pages));
        Assert.True(GameObject.Find("Sound").GetComponent<AudioSource>().isPlaying);
        // A release press with down false must leave the pages unchanged.
        Press(button.gameObject, false);
        Assert.Equal(new[] { 4 }, Shown(pages));
    }

    [Fact]
    public void BackShowsThePreviousPageAndLeavesForTheMenuFromPageOne()
    {
        var button = Obj("Back").AddComponent<ButtonBackMenu>();
        GameObject[] pages = Pages(button);
        // This container panel is hidden when Back is pressed from page one.
        button.PanelLevels = Obj("PanelLevels");
        pages[2].SetActive(true);
        Press(button.gameObject);
        Assert.Equal(new[] { 1 }, Shown(pages));
        Assert.True(GameObject.Find("Sound").GetComponent<AudioSource>().isPlaying);
        Press(button.gameObject);
        Assert.Empty(Shown(pages));
        Assert.False(button.PanelLevels.activeSelf);
        // The level change is checked only after a frame has run.
        Host.Frame();
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void FullVersionOpensTheStorePage()
    {
        var button = Obj("FullVer").AddComponent<FullVer>();
        // Even before soundBman is set, the press still opens the URL.
        Assert.Contains("Application.OpenURL: market://details?id=", Log(() => Press(button.gameObject)));
        button.soundBman = Obj("Sound");
        button.soundBman.AddComponent<AudioSource>();
        Press(button.gameObject);
        Assert.True(button.soundBman.GetComponent<AudioSource>().isPlaying);
    }

    // The billing manager keeps its state in statics, so the whole flow is one test.
    [Fact]
    public void BillingReappliesOwnedProductsAndGrantsOnlyPaidPurchases()
    {
        // Marking the product as owned before init checks that init reapplies it, which sets
        // ShowAd.
        AndroidInAppPurchaseManager.Client.Inventory.owned.Add(GameBillingManagerExampleMY.REMOVE_ADS);
        GameBillingManagerExampleMY.init();
        // Calling init twice must not duplicate the two listed products.
        GameBillingManagerExampleMY.init();
        Assert.True(GameBillingManagerExampleMY.isInited);
        Assert.Equal(new[] { "remove_ads", "unlock_cars" }, AndroidInAppPurchaseManager.Client.Inventory.Products.Select(p => p.Title));
        Assert.Equal(1, PlayerPrefs.GetInt("ShowAd"));
        Assert.False(PlayerPrefs.HasKey("CarsUnlocked"));

        string log = Log(() => GameBillingManagerExampleMY.purchase(GameBillingManagerExampleMY.UNLOCK_CARS));
        Assert.Contains("Product Purchase Failed", log);
        Assert.False(GameDataExampleMY.IsUnlockCarsPurchased);

        AndroidInAppPurchaseManager.Client.answersPaid = true;
        try
        {
            log = Log(() => GameBillingManagerExampleMY.purchase(GameBillingManagerExampleMY.UNLOCK_CARS));
        }
        finally
        {
            // The flag is static, so it is reset even if the purchase throws.
            AndroidInAppPurchaseManager.Client.answersPaid = false;
        }
        Assert.Equal(1, PlayerPrefs.GetInt("CarsUnlocked"));
        // Exactly one success response shows the paid purchase was handled once.
        Assert.Single(log.Split('\n'), line => line.StartsWith("Purchased Responce: 0"));
        GameBillingManagerExampleMY.consume(GameBillingManagerExampleMY.UNLOCK_CARS);
        Assert.False(AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(GameBillingManagerExampleMY.UNLOCK_CARS));
    }
}

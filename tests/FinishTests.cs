/*
 * Checks how a level ends. A car touching the finish trigger either completes the level, writing
 * level2 = 1 and stopping the car, or shows one hint while checkpoints, cargo or time are not
 * satisfied. Finish and Checkpoint build these scene objects, and Refusal resets the scene between
 * cases. The tug-of-war tests cover the start, which ties the two cars with a rope, and the finish
 * cube, which picks the winner by which car enters it. Timed effects are probed with Host.Advance
 * just before and just after each deadline.
 */
using EVP;
using StandIn;
using UnityEngine;
using Xunit;

public class FinishTests : SceneTest
{
    /// <summary>
    /// Adds the collider and audio source before FinishEnter, then hands it the four hint prefabs
    /// it can show.
    /// </summary>
    static FinishEnter Finish()
    {
        GameObject finish = Obj("Finish");
        finish.AddComponent<Collider>();
        finish.AddComponent<AudioSource>();
        FinishEnter f = finish.AddComponent<FinishEnter>();
        f.EndRoot = Prefab("EndRoot").transform;
        f.ComplCkeck = Prefab("ComplCkeck").transform;
        f.TimeOver = Prefab("TimeOver").transform;
        f.GruzRed = Prefab("GruzRed").transform;
        return f;
    }

    static checkCollider Checkpoint(int kolch)
    {
        // Tagged checkCheckpoint, with kolch preset so a test can give the finish any pass count
        // without driving through the checkpoint.
        GameObject check = Obj("Check", "checkCheckpoint");
        check.AddComponent<Collider>();
        checkCollider cc = check.AddComponent<checkCollider>();
        cc.kolch = kolch;
        cc.UIcheck = Prefab("UIcheck").transform;
        return cc;
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(1, 0)]
    public void FinishCompletesTheLevel(int showAdPressed, int adsShown)
    {
        PlayerPrefs.SetInt("ShowAdpressed", showAdPressed);
        GameObject car = Object.Instantiate(Car("Player"));
        Obj("Smoke", "Smoke");
        FinishEnter finish = Finish();
        Host.Frame();
        // The first touch completes the level at once and puts the car in parking. The next frame
        // shows full brake, removes the dashboard, disables the car camera and clears the main
        // camera's target.
        Host.Touch(finish.GetComponent<Collider>(), CarCollider());
        Assert.Equal(1, PlayerPrefs.GetInt("level2"));
        Assert.True(car.GetComponent<VehicleMobileInput>().parking);
        Host.Frame();
        Assert.Equal(1f, car.GetComponent<VehicleController>().brakeInput);
        Assert.Equal(0, Count("DashBoard"));
        Assert.False(GameObject.FindWithTag("CarCam").GetComponent<Camera>().enabled);
        Assert.Null(GameObject.FindWithTag("MainCamera").GetComponent<VehicleCameraController>().target);
        Host.Touch(finish.GetComponent<Collider>(), GameObject.Find("Collider").GetComponent<Collider>());
        // After the second touch, EndRoot appears between 1.46 and 1.48 s. The smoke goes between
        // 1.48 and 2.48 s, and the car is destroyed between 2.48 and 3.98 s.
        Host.Advance(1.46f);
        Assert.Equal(0, Count("EndRoot"));
        Host.Advance(0.02f);
        Assert.Equal(1, Count("EndRoot"));
        Assert.Equal(adsShown, GoogleMobileAd.interstitialShows);
        Assert.Equal(1, Count("Smoke"));
        Host.Advance(1f);
        Assert.Equal(0, Count("Smoke"));
        Assert.False(car == null);
        Host.Advance(1.5f);
        Assert.True(car == null);
    }

    static string Refusal(int checkpoints, int kolch, int lastKolch, bool canFin = true)
    {
        // Loading a level and running a frame first clears what the previous call built, as
        // LoadLevel's summary describes. The last checkpoint gets lastKolch and the others get
        // kolch. The helper asserts that the level was never completed and returns the single hint
        // shown, or "" when there is none.
        Application.LoadLevel("level1");
        Host.Frame();
        Object.Instantiate(Car("Player"));
        for (int i = 0; i < checkpoints; i++)
        {
            Checkpoint(i == checkpoints - 1 ? lastKolch : kolch);
        }
        FinishEnter finish = Finish();
        finish.canFin = canFin;
        Host.Frame();
        Host.Touch(finish.GetComponent<Collider>(), CarCollider());
        Assert.False(PlayerPrefs.HasKey("level2"));
        return Count("ComplCkeck") == 1 ? "ComplCkeck" : Count("TimeOver") == 1 ? "TimeOver" : "";
    }

    [Fact]
    public void FinishRefusesWithOneHint()
    {
        // canFin false with no checkpoints gives TimeOver. Three checkpoints, or four that were
        // never passed, give ComplCkeck. Four to eight checkpoints passed twice give no hint, and
        // one last checkpoint passed only once brings ComplCkeck back.
        Assert.Equal("TimeOver", Refusal(0, 0, 0, false));
        Assert.Equal("ComplCkeck", Refusal(3, 2, 2));
        Assert.Equal("ComplCkeck", Refusal(4, 0, 0));
        for (int n = 4; n <= 8; n++)
        {
            Assert.Equal("", Refusal(n, 2, 2));
            Assert.Equal("ComplCkeck", Refusal(n, 2, 1));
        }
    }

    [Fact]
    public void FinishWaitsForTheCargoAndTheCheckpoints()
    {
        Object.Instantiate(Car("Player"));
        GameObject trailer = Obj("Trailer", "PricTrigger");
        Collider hold = trailer.AddComponent<Collider>();
        trailer.AddComponent<pricepTrigger>();
        Collider gruz = Obj("Gruz", "Gruz").AddComponent<Collider>();
        checkCollider check = Checkpoint(0);
        FinishEnter finish = Finish();
        Host.Frame();
        // The cargo is placed, the checkpoint is passed, then the cargo is taken out. A finish
        // touch now shows GruzRed and does not complete, and once the cargo is back the next touch
        // completes the level.
        Host.Touch(hold, gruz);
        Host.Touch(check.GetComponent<Collider>(), CarCollider());
        Host.Untouch(hold, gruz);
        Host.Touch(finish.GetComponent<Collider>(), CarCollider());
        Assert.Equal(1, Count("GruzRed"));
        Assert.False(PlayerPrefs.HasKey("level2"));
        Host.Touch(hold, gruz);
        Host.Touch(finish.GetComponent<Collider>(), CarCollider());
        Assert.Equal(1, PlayerPrefs.GetInt("level2"));
    }

    [Fact]
    public void TugOfWarStartJoinsTheRopeBetweenTheCars()
    {
        Prefab("InternetChecker");
        GameObject rope = Obj("Rope", "soperCube");
        rope.AddComponent<LineRenderer>().enabled = false;
        rope.AddComponent<verevka>().enabled = false;
        GameManag gm = GameManager();
        // soperTiaga selects the tug-of-war start. The rival spawns tagged soper with both its
        // input components off, the player spawns at carPosition, and the rope is parented to the
        // player with its line and script enabled.
        gm.soperTiaga = true;
        gm.soperCar = new[] { Car("Rival").transform };
        gm.myCar = new[] { Car("Player").transform };
        gm.carPosition = new Vector3(0f, 0f, 20f);
        Host.Frame();
        GameObject rival = GameObject.FindWithTag("soper");
        Assert.Equal("Rival(Clone)", rival.name);
        Assert.False(rival.GetComponent<VehicleMobileInput>().enabled);
        Assert.False(rival.GetComponent<VehicleRandomInput>().enabled);
        Transform player = GameObject.FindWithTag("MainCar").transform;
        Assert.Equal(gm.carPosition, player.position);
        Assert.Same(player, rope.transform.parent);
        Assert.True(rope.GetComponent<verevka>().enabled && rope.GetComponent<LineRenderer>().enabled);
        Assert.Equal(1, Count("MainCamera"));
        Assert.Equal(1, Count("DashBoard"));
        // After a second frame the rope's two line points sit on the two farcop hitches. The first
        // hitch's z of 10.73 is checked to four places.
        Host.Frame();
        GameObject[] hitches = GameObject.FindGameObjectsWithTag("farcop");
        Assert.Equal(10.73f, hitches[0].transform.position.z, 4);
        Assert.Equal(hitches[0].transform.position, rope.GetComponent<LineRenderer>().GetPosition(0));
        Assert.Equal(hitches[1].transform.position, rope.GetComponent<LineRenderer>().GetPosition(1));
    }

    static FinishCubeSoper TugOfWar()
    {
        // The rival is built first and tagged soper; in the tests below CarCollider(0) stands for
        // the rival and CarCollider(1) for the player.
        Object.Instantiate(Car("Rival")).tag = "soper";
        Object.Instantiate(Car("Player"));
        GameObject finish = Obj("FinishCube");
        finish.AddComponent<Collider>();
        finish.AddComponent<AudioSource>();
        FinishCubeSoper f = finish.AddComponent<FinishCubeSoper>();
        f.EndRoot = Prefab("EndRoot").transform;
        // EndRoot is placed at (5, 1, 0) so the losing test can check that YouLoseRoot appears at
        // that spot.
        f.EndRoot.position = new Vector3(5f, 1f, 0f);
        f.YouLoseRoot = Prefab("YouLoseRoot").transform;
        Host.Frame();
        return f;
    }

    [Fact]
    public void RivalDraggedInWinsTheLevel()
    {
        FinishCubeSoper finish = TugOfWar();
        // When the rival enters, the player wins: level2 becomes 1, the rival's random input stops
        // and it brakes fully, and the player goes to parking. By 1.5 s only EndRoot is shown.
        Host.Touch(finish.GetComponent<Collider>(), CarCollider(0));
        Assert.Equal(1, PlayerPrefs.GetInt("level2"));
        GameObject rival = GameObject.FindWithTag("soper");
        Assert.False(rival.GetComponent<VehicleRandomInput>().enabled);
        Assert.Equal(1f, rival.GetComponent<VehicleController>().brakeInput);
        Assert.True(GameObject.FindWithTag("MainCar").GetComponent<VehicleMobileInput>().parking);
        Host.Advance(1.5f);
        Assert.Equal(1, Count("EndRoot"));
        Assert.Equal(0, Count("YouLoseRoot"));
    }

    [Fact]
    public void PlayerDraggedInLosesTheLevel()
    {
        FinishCubeSoper finish = TugOfWar();
        // When the player enters, the player loses: its input is disabled and both cars brake
        // fully. By 1.5 s YouLoseRoot appears at EndRoot's position, EndRoot itself does not, and
        // level2 stays unset.
        Host.Touch(finish.GetComponent<Collider>(), CarCollider(1));
        GameObject player = GameObject.FindWithTag("MainCar");
        Assert.False(player.GetComponent<VehicleMobileInput>().enabled);
        Assert.Equal(1f, player.GetComponent<VehicleController>().brakeInput);
        Assert.Equal(1f, GameObject.FindWithTag("soper").GetComponent<VehicleController>().brakeInput);
        Host.Advance(1.5f);
        Assert.False(PlayerPrefs.HasKey("level2"));
        Assert.Equal(0, Count("EndRoot"));
        Assert.Equal(new Vector3(5f, 1f, 0f), GameObject.FindWithTag("YouLoseRoot").transform.position);
    }
}

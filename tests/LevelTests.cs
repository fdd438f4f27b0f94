/*
 * Checks the level's start-up and the small scripts around it. These cover GameManag spawning the
 * car or the tutorial, the camera distance, the laps label, timed enables, the restart and
 * settings buttons, checkpoints, the start/finish swap, the bridge and the follower. Each test
 * builds only the objects one behavior needs, drives it with Host.Frame, Host.Advance, Host.Touch
 * or Press, and then reads the resulting state. Timed behaviors are probed just before and at
 * their deadline, so the tests fail if a delay changes.
 */
using EVP;
using StandIn;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void StartSpawnsThePlayerCarAndPreloadsTheAd()
    {
        Prefab("InternetChecker");
        GameObject car = Car("Player");
        Obj("TempCamera", "TempCamera");
        // The manager's fields are set after it is created and before the next Host.Frame, which
        // is where its start is observed.
        GameManag gm = GameManager();
        gm.carPrefab = car.transform;
        gm.carPosition = new Vector3(1f, 2f, 3f);
        Host.Frame();
        Transform spawned = GameObject.FindWithTag("MainCar").transform;
        Assert.Equal("Player(Clone)", spawned.name);
        Assert.Equal(gm.carPosition, spawned.position);
        // y and w both being 0.7071 (sin 45°, cos 45°) means a 90° turn about the vertical axis.
        Assert.Equal(0.7071f, spawned.rotation.y, 4);
        Assert.Equal(0.7071f, spawned.rotation.w, 4);
        // Spawning the car removes TempCamera, instantiates one InternetChecker and loads one
        // interstitial.
        Assert.Equal(0, Count("TempCamera"));
        Assert.Equal(1, Count("InternetChecker"));
        Assert.Equal(1, GoogleMobileAd.interstitialLoads);
    }

    [Fact]
    public void TutorialSpawnsNoCarAndShowsTheTutorAfterTwoSeconds()
    {
        // ShowAd 1 does not stop the interstitial from loading. The tutorial keeps TempCamera,
        // spawns no car and no InternetChecker, and shows the tutor at 2 s but not at 1.98 s.
        PlayerPrefs.SetInt("ShowAd", 1);
        Prefab("InternetChecker");
        Obj("TempCamera", "TempCamera");
        GameObject tutor = Obj("Tutor", active: false);
        GameManag gm = GameManager();
        gm.carPrefab = Car("Player").transform;
        gm.tutorial = true;
        gm.tutor = tutor;
        Host.Frame();
        Assert.Equal(0, Count("MainCar"));
        Assert.Equal(1, Count("TempCamera"));
        Assert.Equal(0, Count("InternetChecker"));
        Assert.Equal(1, GoogleMobileAd.interstitialLoads);
        Host.Advance(1.98f);
        Assert.False(tutor.activeSelf);
        Host.Advance(0.02f);
        Assert.True(tutor.activeSelf);
    }

    [Fact]
    public void WithoutACarTheStartUIIsLoadedAndRivalsAreEnabledLater()
    {
        Prefab("InternetChecker");
        Prefab("UI RootGGStart");
        GameManag gm = GameManager();
        gm.soper = new[] { Obj("Rival1", active: false), Obj("Rival2", active: false) };
        // Without a carPrefab the start loads the UI RootGGStart prefab, and a later EnableSoper
        // activates every object in the soper array.
        Host.Frame();
        Assert.Equal(1, Count("UI RootGGStart"));
        gm.EnableSoper();
        Assert.All(gm.soper, rival => Assert.True(rival.activeSelf));
    }

    [Fact]
    public void CameraViewDistanceSetsTheFarClipPlane()
    {
        // No frame runs here, so the far clip plane already reads 400 as soon as CameraDista is
        // added.
        GameManager().CameraViewDistance = 400;
        GameObject cam = Obj("Main Camera");
        cam.AddComponent<Camera>();
        cam.AddComponent<CameraDista>();
        Assert.Equal(400f, cam.GetComponent<Camera>().farClipPlane);
    }

    [Fact]
    public void LapsLabelShowsTheLapCountOrHidesOnEveryEnable()
    {
        GameManag gm = GameManager();
        gm.numberLaps = 3;
        gm.showLabelLaps = true;
        GameObject label = Obj("Laps");
        label.AddComponent<UILabel>();
        label.AddComponent<CheckLabel>();
        // The text reads "LAPS: 0/3" right after the component is added. With showLabelLaps false,
        // enabling the label again deactivates it.
        Assert.Equal("LAPS: 0/3", label.GetComponent<UILabel>().text);
        gm.showLabelLaps = false;
        label.SetActive(false);
        label.SetActive(true);
        Assert.False(label.activeSelf);
    }

    [Fact]
    public void SoundFadesInAfterOneSecond()
    {
        GameObject music = Obj("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<AudioEnable>();
        Host.Frame();
        // The volume stays 1 through 0.98 s and is 0.5 at 1.00 s.
        Host.Advance(0.98f);
        Assert.Equal(1f, music.GetComponent<AudioSource>().volume);
        Host.Advance(0.02f);
        Assert.Equal(0.5f, music.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void DashboardIsEnabledTwoSecondsAfterTheStart()
    {
        GameObject dash = Obj("DashBoard", "DashBoard");
        DashBoard db = dash.AddComponent<DashBoard>();
        db.enabled = false;
        dash.AddComponent<activateScript>().db = db;
        Host.Frame();
        // The dashboard stays disabled at 1.9 s and is enabled at 2.0 s.
        Host.Advance(1.9f);
        Assert.False(db.enabled);
        Host.Advance(0.1f);
        Assert.True(db.enabled);
    }

    [Fact]
    public void EveryFourthRestartShowsAnAdUnlessAdsAreOff()
    {
        // restar counts presses modulo 4, so presses 1 to 8 store 1, 2, 3, 0, 1, 2, 3, 0. Press 4
        // shows the one ad; from press 5 ShowAd is 1, so press 8 shows none and the count stays 1.
        // Each press destroys the button and loads level1 by the next frame.
        for (int press = 1; press <= 8; press++)
        {
            if (press == 5)
            {
                PlayerPrefs.SetInt("ShowAd", 1);
            }
            GameObject button = Obj("Restart");
            button.AddComponent<ButtonRestart>();
            Press(button);
            Host.Frame();
            Assert.True(button == null);
            Assert.Equal("level1", Application.loadedLevelName);
            Assert.Equal(press % 4, PlayerPrefs.GetInt("restar"));
            Assert.Equal(press < 4 ? 0 : 1, GoogleMobileAd.interstitialShows);
        }
    }

    [Fact]
    public void TugOfWarRestartReloadsTheLevel()
    {
        GameObject button = Obj("Restart");
        button.AddComponent<ButtonRestartSoper>();
        Press(button);
        Host.Frame();
        Assert.True(button == null);
        Assert.Equal("level1", Application.loadedLevelName);
        // Unlike ButtonRestart, this restart never writes restar.
        Assert.False(PlayerPrefs.HasKey("restar"));
    }

    [Fact]
    public void SettingsButtonAndEscapeToggleThePanel()
    {
        Prefab("UIsettingsCar", "Settings");
        Obj("ButtonSettings").AddComponent<ButtonSettingsCar>();
        // The button opens UISettingsCar and Escape closes it. A second Escape leaves exactly one
        // Settings object.
        Press(GameObject.Find("ButtonSettings"));
        Assert.NotNull(GameObject.Find("UISettingsCar"));
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Null(GameObject.Find("UISettingsCar"));
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(1, Count("Settings"));
    }

    [Fact]
    public void SettingsPanelContinuesOrGoesToTheMenu()
    {
        GameObject panel = Prefab("UIsettingsCar");
        Obj("ButtonMenu", parent: panel).AddComponent<CarPitsLowBtn>();
        Obj("ButtonContinue", parent: panel).AddComponent<CarPitsLowBtn>();
        GameObject settings = Obj("ButtonSettings");
        settings.AddComponent<ButtonSettingsCar>();
        Press(settings);
        // Continue closes the panel on the next frame. Menu restores timeScale from 0 to 1 and
        // loads the menu level.
        Press(GameObject.Find("ButtonContinue"));
        Host.Frame();
        Assert.Null(GameObject.Find("UISettingsCar"));
        Press(settings);
        Time.timeScale = 0f;
        Press(GameObject.Find("ButtonMenu"));
        Host.Frame();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void CheckpointCountsEachPassOnceAndChecksAfterEnoughPasses()
    {
        GameObject check = Obj("Check", "checkCheckpoint");
        Collider trigger = check.AddComponent<Collider>();
        checkCollider cc = check.AddComponent<checkCollider>();
        cc.kolvoToCkeck = 2;
        cc.UIcheck = Prefab("UIcheck").transform;
        Collider car = Obj("CarCollider", "Car").AddComponent<Collider>();
        // The Gruz collider does not count, and two quick car touches count once, giving kolch 1.
        // A touch 9.98 s later still does not count. One at 10.00 s sets checkeded, with
        // kolvoToCkeck at 2, and after another 10 s kolch is 2 with two UIcheck objects.
        Host.Touch(trigger, Obj("Gruz", "Gruz").AddComponent<Collider>());
        Host.Touch(trigger, car);
        Host.Touch(trigger, car);
        Assert.Equal(1, cc.kolch);
        Assert.False(cc.checkeded);
        Host.Advance(9.98f);
        Host.Touch(trigger, car);
        Assert.Equal(1, cc.kolch);
        Host.Advance(0.02f);
        Host.Touch(trigger, car);
        Assert.True(cc.checkeded);
        Host.Advance(10f);
        Host.Touch(trigger, car);
        Assert.Equal(2, cc.kolch);
        Assert.Equal(2, Count("UIcheck"));
    }

    [Fact]
    public void CarEntryShowsTheFinishAndHidesTheStart()
    {
        GameObject swap = Obj("Swap");
        ChangeStartFinish csf = swap.AddComponent<ChangeStartFinish>();
        csf.start = Obj("Start");
        csf.finish = Obj("Finish", active: false);
        // Only the entering collider is tagged Car; its touch shows the finish and hides the
        // start.
        Host.Touch(swap.AddComponent<Collider>(), Obj("CarCollider", "Car").AddComponent<Collider>());
        Assert.True(csf.finish.activeSelf);
        Assert.False(csf.start.activeSelf);
    }

    [Fact]
    public void OnlyAHeavyCarSinksTheBridge()
    {
        GameObject bridge = Obj("Bridge");
        bridge.AddComponent<AudioSource>();
        bridge.AddComponent<bridge1>().opora = Obj("Opora").transform;
        Collider trigger = bridge.AddComponent<Collider>();
        Object.Instantiate(Car("Light"));
        // Only the car with mass 1500 lowers Opora to y -0.5 and starts the bridge sound; the
        // Light car, left at its built mass, changes neither.
        Object.Instantiate(Car("Heavy")).GetComponent<Rigidbody>().mass = 1500f;
        Host.Touch(trigger, CarCollider(0));
        Assert.Equal(0f, GameObject.Find("Opora").transform.position.y);
        Assert.False(bridge.GetComponent<AudioSource>().isPlaying);
        Host.Touch(trigger, CarCollider(1));
        Assert.Equal(-0.5f, GameObject.Find("Opora").transform.position.y);
        Assert.True(bridge.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void FollowerMovesAndTurnsSmoothlyTowardItsTarget()
    {
        GameObject target = Obj("Target");
        target.transform.position = new Vector3(10f, 0f, 0f);
        target.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        Transform follower = Obj("Follower").AddComponent<follow>().transform;
        follower.GetComponent<follow>().follower = target.transform;
        // After one frame the follower is partway to x 10 and turned a little, and a second frame
        // moves it further. After 1 s it sits at x 10 with rotation y near 0.7071, the target's
        // 90° yaw.
        Host.Frame();
        float first = follower.position.x;
        Assert.InRange(first, 0.1f, 9f);
        Assert.InRange(follower.rotation.y, 0.01f, 0.2f);
        Host.Frame();
        Assert.InRange(follower.position.x, first + 0.1f, 10f);
        Host.Advance(1f);
        Assert.Equal(10f, follower.position.x, 2);
        Assert.InRange(follower.rotation.y, 0.70f, 0.7072f);
    }
}

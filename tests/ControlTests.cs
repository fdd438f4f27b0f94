/*
 * Checks how the car's touch controls drive the vehicle. Steering arrows, the brake pedal, the
 * gear slider and the camera button each act on the car's VehicleMobileInput, and each result is
 * read from VehicleController after Host.Frame. The tests build the controls inactive, wire them
 * and then activate them, so the controls' start-up code sees its references. The ACC preference
 * decides between arrow steering and tilt steering, and which pedal object is shown; the
 * preference reads as 0 when it is unset.
 */
using EVP;
using StandIn;
using UnityEngine;
using Xunit;

public class ControlTests : SceneTest
{
    readonly GameManag gm;
    readonly GameObject car;
    readonly GameObject pedalLeft;
    readonly GameObject pedalRight;

    public ControlTests()
    {
        gm = GameManager();
        // Only its RulLeft slot is used here: no level start.
        gm.enabled = false;
        car = Object.Instantiate(Car("Player"));
        pedalLeft = Obj("PedalsLeft");
        // PedalsRight starts inactive so the tests can see the ACC setting swap which pedal object
        // is shown.
        pedalRight = Obj("PedalsRight", active: false);
    }

    VehicleMobileInput MI => car.GetComponent<VehicleMobileInput>();

    VehicleController Controller => car.GetComponent<VehicleController>();

    // Built inactive and set up before it wakes, as a scene object is.
    GameObject Arrow(string name)
    {
        GameObject arrow = Obj(name, active: false);
        Arrowsrul a = arrow.AddComponent<Arrowsrul>();
        a.MI = MI;
        a.pedalLeft = pedalLeft;
        a.pedalRight = pedalRight;
        arrow.SetActive(true);
        return arrow;
    }

    [Fact]
    public void ArrowsSteerTheCarWhenTiltSteeringIsOff()
    {
        // ACC at 1 leaves MI.ACC false: the arrows stay visible, PedalsLeft hides and PedalsRight
        // shows. A left press gives steer -1, a right drag gives +1, and a release or drag-out
        // returns it to 0.
        PlayerPrefs.SetInt("ACC", 1);
        GameObject left = Arrow("RulLeft");
        GameObject right = Arrow("RulRight");
        // Once activated, the arrow named RulLeft is the object held in gm.RulLeft.
        Assert.Same(left, gm.RulLeft);
        Assert.False(MI.ACC);
        Assert.True(left.activeSelf);
        Assert.False(pedalLeft.activeSelf);
        Assert.True(pedalRight.activeSelf);
        Press(left);
        Host.Frame();
        Assert.Equal(-1f, Controller.steerInput);
        Press(left, false);
        Host.Frame();
        Assert.Equal(0f, Controller.steerInput);
        right.SendMessage("OnDragOver");
        Host.Frame();
        Assert.Equal(1f, Controller.steerInput);
        right.SendMessage("OnDragOut");
        Host.Frame();
        Assert.Equal(0f, Controller.steerInput);
    }

    [Fact]
    public void UnsetAccPreferenceTurnsTiltSteeringOnAndHidesTheArrow()
    {
        // Nothing is set, so GetInt reads 0 for ACC and tilt steering turns on. The arrow hides
        // and the pedals swap, and a tilt of -0.4 on x passes straight through as steer -0.4.
        GameObject left = Arrow("RulLeft");
        Assert.True(MI.ACC);
        Assert.False(left.activeSelf);
        Assert.True(pedalLeft.activeSelf);
        Assert.False(pedalRight.activeSelf);
        Host.Tilt(new Vector3(-0.4f, 0f, 0f));
        Host.Frame();
        Assert.Equal(-0.4f, Controller.steerInput);
    }

    [Fact]
    public void BrakePedalBrakesFullyWithTheBrakeLights()
    {
        PlayerPrefs.SetInt("ACC", 1);
        // ACC is forced true first, so the assert shows that activating the pedal cleared it from
        // the preference.
        MI.ACC = true;
        GameObject pedal = Obj("Left", active: false);
        breakButton brake = pedal.AddComponent<breakButton>();
        brake.MI = MI;
        brake.brakeLights = Obj("BrakeLights", active: false);
        pedal.SetActive(true);
        Assert.False(MI.ACC);
        Press(pedal);
        Host.Frame();
        Assert.Equal(1f, Controller.brakeInput);
        Assert.True(brake.brakeLights.activeSelf);
        Press(pedal, false);
        Host.Frame();
        Assert.Equal(0f, Controller.brakeInput);
        Assert.False(brake.brakeLights.activeSelf);
    }

    [Fact]
    public void GearSliderSelectsDriveReverseAndParking()
    {
        GameObject gear = Obj("Gear", active: false);
        AudioSource sound = gear.AddComponent<AudioSource>();
        UISlider slider = gear.AddComponent<UISlider>();
        gear.AddComponent<akpp>().MI = MI;
        gear.SetActive(true);
        // With the axis held at 1, slider 0.3 is drive and 0.5 is reverse, which plays the sound
        // and turns the axis into throttle -1. Slider 1 is parking, with throttle 0 and full
        // brake, and 0 returns to drive with throttle 1 and no brake.
        MI.throttleAndBrakeAxis = 1f;
        slider.value = 0.3f;
        Assert.False(sound.isPlaying || MI.reverse || MI.parking);
        slider.value = 0.5f;
        Assert.True(sound.isPlaying && MI.reverse && !MI.parking);
        Host.Frame();
        Assert.Equal(-1f, Controller.throttleInput);
        slider.value = 1f;
        Assert.True(MI.parking && !MI.reverse);
        Host.Frame();
        Assert.Equal(0f, Controller.throttleInput);
        Assert.Equal(1f, Controller.brakeInput);
        slider.value = 0f;
        Assert.False(MI.parking || MI.reverse);
        Host.Frame();
        Assert.Equal(1f, Controller.throttleInput);
        Assert.Equal(0f, Controller.brakeInput);
    }

    [Fact]
    public void CameraButtonChangesTheMainCameraView()
    {
        GameObject button = Obj("ButtonCam");
        button.AddComponent<ButtonCam>();
        VehicleCameraController cam = GameObject.FindWithTag("MainCamera").GetComponent<VehicleCameraController>();
        // Only a change of view is checked, not which view comes next.
        int view = cam.view;
        Press(button);
        Assert.NotEqual(view, cam.view);
    }
}

/*
 * Drives a Scene with input, frames and messages, then asserts on what the stubs record: forces,
 * animation state, shots, activity flags, positions and health. xUnit makes a fresh instance, and
 * so a fresh Scene, per test, but Engine keeps every earlier scene's objects and coroutines and
 * goes on updating them, and set axes stay set.
 */
using HWRWeaponSystem;
using UnityEngine;
using Xunit;
using static UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager;

// Time and input are shared: the tests run in turn, in one class.
public class JobTests
{
    readonly Scene s = new();

    /// <summary>
    /// Sends the ground collider's stay message without stepping frames, so Time.time stands still
    /// across the calls.
    /// </summary>
    void Stay(int callbacks)
    {
        while (callbacks-- > 0) s.shark.SendMessage("OnTriggerStay", s.ground);
    }

    [Fact]
    public void SwimAndSteerPushTurnAndBank()
    {
        SetAxis("Horizontal", 1);
        SetAxis("Vertical", 0.5f);
        Scene.Run(1);
        // Clears the one-second sums so the next frame's push and turn show alone.
        s.body.force = s.body.torque = Vector3.zero;
        Engine.Frame();
        Assert.Equal((new Vector3(20, 0, 21), new Vector3(10, 20, 0), 0.8f), (s.body.force, s.body.torque, s.body.drag));
        // Precision 1 compares the bank in degrees to one decimal place.
        Assert.Equal(-30, s.Bank, 1);
    }

    [Fact]
    public void SwimFasterBoostsOnPressAndReleaseRestores()
    {
        var anim = s.shark.GetComponent<Animator>();
        SetButtonDown("SwimFaster");
        // SetButtonDown stamps the next frame number, and Frame counts up before Update, so this
        // frame sees the press.
        Engine.Frame();
        Assert.Equal(("Swim", 220f), (anim.state, s.controller.speed));
        SetButtonUp("SwimFaster");
        Engine.Frame();
        Assert.Equal(("Idle", 20f), (anim.state, s.controller.speed));
    }

    [Fact]
    public void ShootFiresEachFrameWhileHeld()
    {
        SetButtonDown("Shoot");
        // 16 frames of 1/64 s; the frame after the release, with the button no longer held, must
        // add no shot.
        Scene.Run(0.25f);
        SetButtonUp("Shoot");
        Engine.Frame();
        Assert.Equal(16, s.launcher.shots);
    }

    [Fact]
    public void WaterTurnsGravityOffAndRestoresSpeedsOtherTagsDoNothing()
    {
        var c = s.controller;
        // Values other than 20 and 220 show whether entering water resets them.
        c.speed = c.swimSpeed = 99;
        s.shark.SendMessage("OnTriggerEnter", s.ground);
        Assert.Equal((true, false, 99f), (s.body.useGravity, c.isWater, c.speed));
        s.shark.SendMessage("OnTriggerEnter", s.water);
        Assert.Equal((false, true, 20f, 220f), (s.body.useGravity, c.isWater, c.speed, c.swimSpeed));
    }

    [Fact]
    public void GroundShowsPopupAtMaxTimeForTwoSecondsAndStopsPitch()
    {
        // Three stays keep the popup hidden and a fourth shows it; it must last through 127 frames
        // and be gone after the 128th, two seconds on, even with three more stays.
        Stay(3);
        Assert.False(s.popup.activeSelf);
        Stay(1);
        Scene.Run(2 - Time.deltaTime);
        Assert.True(s.popup.activeSelf);
        Engine.Frame();
        Stay(3);
        Assert.False(s.popup.activeSelf);
        s.controller.accelInput = 1;
        s.shark.SendMessage("OnCollisionStay", new Collision { gameObject = s.ground.gameObject });
        Assert.Equal(0, s.controller.accelInput);
    }

    [Fact]
    public void PlayerAtTheMissionOpensTheDialogOtherTagsDoNot()
    {
        // The water collider is tagged Water, not Player.
        s.missionTrigger.SendMessage("OnTriggerEnter", s.water);
        Assert.False(s.dialog.activeSelf);
        s.missionTrigger.SendMessage("OnTriggerEnter", s.sharkCollider);
        Assert.Equal((true, "Find the sunken ship", 2), (s.dialog.activeSelf, GameManagers.instance.missionText.text, GameManagers.instance.missionNumb));
    }

    [Fact]
    public void SharkToRobotPlacesTheRobotAfterTwoAndAHalfSeconds()
    {
        var rig = s.rig;
        rig.excavatortorebot();
        Assert.Equal(("SharkToRobot", s.shark.transform.position, 0f), (rig.Ani.state, rig.Animation.transform.position, rig.JetControls.alpha));
        // 159 frames, then the 160th at exactly 2.5 s.
        Scene.Run(2.5f - Time.deltaTime);
        Assert.False(s.robot.activeSelf);
        Engine.Frame();
        Assert.Equal((new Vector3(10, 7, 30), 80, rig.JetCamera.transform.position, s.robot, 1f),
            (s.robot.transform.position, s.robot.GetComponent<DamageManager>().HP, rig.TransformerCamera.transform.position, rig.Map.m_Target, rig.TransformerControls.alpha));
    }

    [Fact]
    public void RobotToSharkPlacesTheSharkAfterTwoAndAHalfSeconds()
    {
        var rig = s.rig;
        rig.excavatortorebot();
        Scene.Run(2.5f);
        s.robot.GetComponent<DamageManager>().HP = 55;
        rig.rebottoexcavator();
        Assert.Equal(("RobotToShark", s.robot.transform.position, 0f), (rig.Ani.state, rig.Animation.transform.position, rig.TransformerControls.alpha));
        Scene.Run(2.5f - Time.deltaTime);
        Assert.False(s.shark.activeSelf);
        Engine.Frame();
        // The robot was placed at (10, 7, 30), so the shark is expected 5 higher, at (10, 12, 30).
        Assert.Equal((new Vector3(10, 12, 30), s.robot.transform.rotation, 55, s.shark, s.shark, 1f),
            (s.shark.transform.position, s.shark.transform.rotation, s.shark.GetComponent<DamageManager>().HP, rig.JetCamera.GetComponent<FollowCamera>().Target, rig.Map.m_Target, rig.JetControls.alpha));
    }
}

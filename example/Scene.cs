/*
 * Builds the shark, its controller, launcher, colliders, mission trigger, game manager and
 * transformation rig, links their fields, and hides the objects that start inactive. Every
 * GameObject registers itself with Engine when created, so each later Engine.Frame sends it Update
 * while it is active. Field initializers run before the constructor body, so the launcher,
 * colliders and rig already exist when the constructor wires them.
 */
using HWRWeaponSystem;
using UnityEngine;
using UnityEngine.UI;

// Unity's part: makes the scene objects that src/'s scripts expect, then sends Awake and Start.
public class Scene
{
    public GameObject shark = new("Shark"), popup = new("Popup"), missionTrigger = new("MissionTrigger"),
        dialog = new("MissionDialog"), robot = new("Robot");
    public SharkController controller;
    public Rigidbody body;
    public WeaponLauncher launcher = Add<WeaponLauncher>("Launcher");
    public Collider sharkCollider, water = Add<Collider>("Water"), ground = Add<Collider>("Ground");
    public Transformation rig = Add<Transformation>("Transformation");

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    public Scene()
    {
        shark.tag = "Player";
        shark.transform.position = new(10, 2, 30);
        body = shark.AddComponent<Rigidbody>();
        shark.AddComponent<Animator>();
        sharkCollider = shark.AddComponent<Collider>();
        shark.AddComponent<DamageManager>().HP = 80;
        controller = shark.AddComponent<SharkController>();
        controller.child = new GameObject("Model");
        controller.child.transform.SetParent(shark.transform);
        launcher.transform.SetParent(shark.transform);
        controller.Popup = popup;
        controller.maxTime = 0.12f;
        water.gameObject.tag = "Water";
        water.gameObject.layer = 4;

        var mission = missionTrigger.AddComponent<StartMission>();
        mission.missionText = "Find the sunken ship";
        mission.missionNumb = 2;
        var manager = Add<GameManagers>("GameManagers");
        manager.missionDialog = dialog;
        manager.missionText = dialog.AddComponent<Text>();

        rig.Jet = shark;
        rig.Transformer = robot;
        robot.AddComponent<DamageManager>();
        // A 90° yaw, which the robot-to-shark test expects the shark to take over.
        robot.transform.rotation = Quaternion.Euler(new(0, 90, 0));
        rig.Ani = Add<Animator>("Animation");
        rig.Animation = rig.Ani.gameObject;
        rig.TransformerCamera = new GameObject("RobotCamera");
        rig.JetCamera = Add<FollowCamera>("JetCamera").gameObject;
        rig.JetCamera.GetComponent<FollowCamera>().Target = shark;
        rig.JetCamera.transform.position = new(10, 6, 20);
        rig.Map = Add<bl_MiniMap>("MiniMap");
        rig.JetControls = Add<CanvasGroup>("JetControls");
        rig.TransformerControls = Add<CanvasGroup>("RobotControls");
        // Robot controls start hidden; the jet controls keep the default alpha of 1.
        rig.TransformerControls.alpha = 0;
        rig.RebotButton = new GameObject("RebotButton");
        rig.excavatorbutton = new GameObject("ExcavatorButton");
        rig.controls_robot = new GameObject("controls_robot");
        // Inactive objects ignore SendMessage, so these get no Update until something activates
        // them.
        foreach (var o in new[] { popup, dialog, robot, rig.Animation, rig.TransformerCamera, rig.excavatorbutton, rig.controls_robot })
            o.SetActive(false);

        // Awake reaches all four objects before any gets Start, so fields set in Awake, such as
        // GameManagers.instance, exist when Start runs.
        var scripts = new[] { shark, missionTrigger, manager.gameObject, rig.gameObject };
        foreach (var o in scripts) o.SendMessage("Awake");
        foreach (var o in scripts) o.SendMessage("Start");
    }

    // The model's bank about z, in degrees.
    public float Bank => 360 / MathF.PI * MathF.Atan2(controller.child.transform.localRotation.z, controller.child.transform.localRotation.w);

    /// <summary>
    /// Runs whole frames only: seconds divided by the frame time, truncated, so 2.5 s gives 160
    /// frames and anything under 1/64 s gives none.
    /// </summary>
    public static void Run(float seconds)
    {
        for (int n = (int)(seconds / Time.deltaTime); n > 0; n--) Engine.Frame();
    }
}

/*
 * Runs one Scene through eight steps in order, printing after each: steering and throttle axes,
 * the SwimFaster and Shoot buttons, water, ground, the mission trigger and both transformations.
 * Input, Time and the scene carry over, so each step starts where the last left off; Shoot, for
 * one, stays held.
 */
using HWRWeaponSystem;
using UnityEngine;
using static UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager;

var s = new Scene();
var c = s.controller;
var rig = s.rig;
var anim = s.shark.GetComponent<Animator>();

SetAxis("Horizontal", 1);
SetAxis("Vertical", 0.5f);
Scene.Run(1);
// The Rigidbody stub only sums forces, so clearing the one-second totals leaves the next frame's
// push and turn alone.
s.body.force = s.body.torque = Vector3.zero;
Engine.Frame();
Console.WriteLine($"1. steer 1, accel 0.5: force {s.body.force}, torque {s.body.torque}, bank {s.Bank:0.0}, drag {s.body.drag}");

SetButtonDown("SwimFaster");
Engine.Frame();
Console.Write($"2. SwimFaster: {anim.state} {c.speed}; ");
SetButtonUp("SwimFaster");
Engine.Frame();
Console.WriteLine($"released: {anim.state} {c.speed}");

SetButtonDown("Shoot");
// 0.25 s at 1/64 s per frame is 16 frames.
Scene.Run(0.25f);
Console.WriteLine($"3. Shoot held 0.25 s: {s.launcher.shots} shots");

c.speed = 99;
s.shark.SendMessage("OnTriggerEnter", s.water);
Console.WriteLine($"4. speed 99, in water: gravity {s.body.useGravity}, isWater {c.isWater}, speeds {c.speed} {c.swimSpeed}");

int stays = 0;
// Counts stay messages, sent with no frames between them, until the popup shows; the tests expect
// four.
for (; !s.popup.activeSelf; stays++) s.shark.SendMessage("OnTriggerStay", s.ground);
Scene.Run(2);
s.shark.SendMessage("OnCollisionStay", new Collision { gameObject = s.ground.gameObject });
Console.WriteLine($"5. popup after {stays} stays, 2 s later {s.popup.activeSelf}; accelInput {c.accelInput}");

s.missionTrigger.SendMessage("OnTriggerEnter", s.sharkCollider);
Console.WriteLine($"6. dialog {s.dialog.activeSelf}: {GameManagers.instance.missionNumb}, {GameManagers.instance.missionText.text}");

rig.excavatortorebot();
Scene.Run(2.5f);
Console.WriteLine($"7. {rig.Ani.state}: robot at {s.robot.transform.position}, HP {s.robot.GetComponent<DamageManager>().HP}, map on {rig.Map.m_Target.name}");

s.robot.GetComponent<DamageManager>().HP = 55;
rig.rebottoexcavator();
Scene.Run(2.5f);
Console.WriteLine($"8. {rig.Ani.state}, HP 55: shark at {s.shark.transform.position}, HP {s.shark.GetComponent<DamageManager>().HP}, map on {rig.Map.m_Target.name}");

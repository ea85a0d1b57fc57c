// Stand-in for Standard Assets' CrossPlatformInputManager: axes and buttons that the host sets.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput;

public static class CrossPlatformInputManager
{
    static readonly Dictionary<string, float> axes = new();
    static readonly HashSet<string> held = new();
    // The frame after a press or release is the one that sees it.
    static readonly Dictionary<string, int> pressed = new(), released = new();

    public static void SetAxis(string name, float value) => axes[name] = value;
    public static float GetAxis(string name) => axes.GetValueOrDefault(name);
    public static void SetButtonDown(string name) { held.Add(name); pressed[name] = Time.frameCount + 1; }
    public static void SetButtonUp(string name) { held.Remove(name); released[name] = Time.frameCount + 1; }
    public static bool GetButton(string name) => held.Contains(name);
    public static bool GetButtonDown(string name) => pressed.GetValueOrDefault(name) == Time.frameCount;
    public static bool GetButtonUp(string name) => released.GetValueOrDefault(name) == Time.frameCount;
}

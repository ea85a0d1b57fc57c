// Stand-in for UnityEngine, the host engine: only what src/ and example/ use. Engine, not Unity's, steps frames.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 zero => default;
    public static Vector3 forward => new(0, 0, 1);
    public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b + a * -1) * Math.Clamp(t, 0, 1);
    public override string ToString() => $"({x}, {y}, {z})";
}

public record struct Quaternion(float x, float y, float z, float w)
{
    public static Quaternion identity => new(0, 0, 0, 1);

    public static Quaternion Euler(Vector3 e)
    {
        float h = MathF.PI / 360, sx = MathF.Sin(e.x * h), cx = MathF.Cos(e.x * h), sy = MathF.Sin(e.y * h),
            cy = MathF.Cos(e.y * h), sz = MathF.Sin(e.z * h), cz = MathF.Cos(e.z * h);
        return new(cy * sx * cz + sy * cx * sz, sy * cx * cz - cy * sx * sz, cy * cx * sz - sy * sx * cz, cy * cx * cz + sy * sx * sz);
    }

    public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
    {
        t = Math.Clamp(t, 0, 1);
        float d = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = d < 0 ? -1 : 1, wa = 1 - t, wb = t;
        float angle = MathF.Acos(Math.Min(sign * d, 1)), sin = MathF.Sin(angle);
        if (angle > 0.01f) { wa = MathF.Sin(wa * angle) / sin; wb = MathF.Sin(t * angle) / sin; }
        wb *= sign;
        return new(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
    }
}

public static class Time
{
    /// <summary>
    /// Fixed here at 1/64 s per frame; Unity measures it each frame.
    /// </summary>
    public static float deltaTime = 1f / 64, time;
    public static int frameCount;
}

public static class Engine
{
    internal static readonly List<GameObject> objects = new();
    static readonly List<(IEnumerator routine, float due)> waiting = new();

    internal static void Resume(IEnumerator routine)
    {
        // Every yielded value must be a WaitForSeconds here; Unity also accepts null and other
        // yield instructions.
        if (routine.MoveNext()) waiting.Add((routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
    }

    // Time moves on, Update is delivered and the coroutines due resume.
    public static void Frame()
    {
        Time.frameCount++;
        Time.time += Time.deltaTime;
        foreach (var o in objects.ToArray()) o.SendMessage("Update");
        foreach (var c in waiting.ToArray())
            if (Time.time >= c.due) { waiting.Remove(c); Resume(c.routine); }
    }
}

public record WaitForSeconds(float seconds);

public class GameObject
{
    public string name, tag;
    public int layer;
    public bool activeSelf = true;
    public Transform transform;
    readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        Engine.objects.Add(this);
    }

    /// <summary>
    /// Only sets the flag; Unity also calls OnEnable or OnDisable.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    // Reaches private methods too, and only an active object.
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var c in activeSelf ? components.ToArray() : [])
        {
            var m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A component without the method is skipped silently, whereas Unity's SendMessage by
            // default logs an error when nothing receives it.
            m?.Invoke(c, m.GetParameters().Length == 0 ? null : [value]);
        }
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.tag == tag;
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
}

public class Transform : Component
{
    public Vector3 position, localScale = new(1, 1, 1);
    public Quaternion rotation = Quaternion.identity, localRotation = Quaternion.identity;
    readonly List<Transform> children = new();
    /// <summary>
    /// Only lists the child; unlike Unity, its position does not follow the parent's.
    /// </summary>
    public void SetParent(Transform parent) => parent.children.Add(this);
    public Transform GetChild(int index) => children[index];
}

public enum ForceMode { Force }

// Keeps the sum of the forces and torques added; nothing moves.
public class Rigidbody : Component
{
    public float drag;
    public bool useGravity = true;
    public Vector3 angularVelocity, force, torque;
    public void AddRelativeForce(Vector3 f, ForceMode mode) => force += f;
    public void AddRelativeForce(float x, float y, float z, ForceMode mode) => force += new Vector3(x, y, z);
    public void AddRelativeTorque(float x, float y, float z) => torque += new Vector3(x, y, z);
}

// Keeps the state played and the trigger set last.
public class Animator : Component
{
    public string state, trigger;
    public void Play(string stateName) => state = stateName;
    public void SetTrigger(string name) => trigger = name;
}

public class Collider : Component { }
public class Collision { public GameObject gameObject; }
public class Sprite { }

public class CanvasGroup : Component
{
    public float alpha = 1;
    public bool interactable = true, blocksRaycasts = true;
}

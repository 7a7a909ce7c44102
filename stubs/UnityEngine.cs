// A plain stand-in for the Unity engine: only what the scripts call.
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public record struct Vector2(float x, float y);

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 zero => new();
    public Vector3 normalized => this * (1 / MathF.Max(1e-9f, MathF.Sqrt(x * x + y * y + z * z)));
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";

    // Eases toward target with smoothTime as time constant.
    public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 velocity, float smoothTime)
    {
        // Unlike Unity, which runs a damped spring from the incoming velocity, this stub ignores
        // that velocity, overwrites it with (target - current) / smoothTime and moves one fixed
        // step.
        velocity = (target - current) * (1 / smoothTime);
        return current + velocity * Time.deltaTime;
    }
}

public record struct Quaternion(Vector3 eulerAngles)
{
    public static Quaternion Euler(float x, float y, float z) => new(new((x % 360 + 360) % 360, (y % 360 + 360) % 360, (z % 360 + 360) % 360));
}

public class Transform
{
    public Vector3 position;
    public Quaternion rotation;
    public Vector3 localScale = new(1, 1, 1);

    public Vector3 TransformDirection(Vector3 direction)
    {
        Vector3 r = rotation.eulerAngles * (MathF.PI / 180);
        N.Vector3 turned = N.Vector3.Transform(new(direction.x, direction.y, direction.z), N.Quaternion.CreateFromYawPitchRoll(r.y, r.x, r.z));
        return new(turned.X, turned.Y, turned.Z);
    }
}

public class GameObject
{
    public Transform transform = new();

    public T AddComponent<T>() where T : Component, new() => new() { gameObject = this };
}

public class Component
{
    internal static readonly List<Component> scene = new();
    public GameObject gameObject;
    public Component() => scene.Add(this);
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() where T : Component => scene.OfType<T>().FirstOrDefault(c => c.gameObject == gameObject);
}

public class MonoBehaviour : Component
{
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    public Quaternion rotation { set => transform.rotation = value; }
}

public class Camera : Component
{
    public static Camera main;
    public RenderTexture targetTexture;
}

public record RenderTexture(int width, int height, int depth);

public class Material
{
    public RenderTexture mainTexture;
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Time
{
    /// <summary>
    /// Fixed at 0.02 here, while Unity's value changes from frame to frame.
    /// </summary>
    public const float deltaTime = 0.02f;
}

public static class Screen
{
    public const int width = 1920, height = 1080;
}

public enum CursorLockMode { None, Locked }

public static class Cursor
{
    public static CursorLockMode lockState;
    public static bool visible = true;
}

public enum KeyCode { A, D, S, W }

public static class Input
{
    public static string keys = "";
    public static float mouseX, mouseY;
    public static bool GetKey(KeyCode key) => keys.Contains(key.ToString());
    public static float GetAxisRaw(string axisName) => axisName == "Mouse X" ? mouseX : mouseY;
}

public static class Engine
{
    static readonly HashSet<Component> started = new();

    public static void Frame()
    {
        Component.scene.OfType<Rigidbody>().ToList().ForEach(body => body.transform.position += body.velocity * Time.deltaTime);
        Call(Component.scene.Where(started.Add).ToList(), "Start");
        Call(Component.scene, "Update");
    }

    /// <summary>
    /// Looks up only non-public instance methods, so a public Start or Update is never called,
    /// unlike Unity, which calls them either way.
    /// </summary>
    static void Call(List<Component> parts, string name) =>
        parts.ForEach(c => c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, null));
}

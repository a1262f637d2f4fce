// Stand-in for the Unity engine: only what src/ and the example call.
namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static float Distance(Vector3 a, Vector3 b) => System.Numerics.Vector3.Distance(new(a.x, a.y, a.z), new(b.x, b.y, b.z));
    public override string ToString() => $"({x}, {y}, {z})";
}

public struct Quaternion
{
    public float x, y, z, w;

    //degrees, turned about z, then x, then y
    public static Quaternion Euler(Vector3 e)
    {
        float rad = System.MathF.PI / 180f;
        var q = System.Numerics.Quaternion.CreateFromYawPitchRoll(e.y * rad, e.x * rad, e.z * rad);
        return new() { x = q.X, y = q.Y, z = q.Z, w = q.W };
    }
}

//no parents here, so local and world are one value
public class Transform
{
    public Vector3 position;
    public Quaternion rotation = new() { w = 1f };
    public Vector3 localPosition { get => position; set => position = value; }
    public Quaternion localRotation { get => rotation; set => rotation = value; }
}

public class GameObject
{
    public Transform transform = new();
}

public class MonoBehaviour
{
    public GameObject gameObject = new();
}

public static class Mathf
{
    public static float Abs(float f) => System.MathF.Abs(f);
    /// <summary>
    /// Throws when min exceeds max, unlike Unity's Clamp, which does not.
    /// </summary>
    public static float Clamp(float value, float min, float max) => System.Math.Clamp(value, min, max);
}

public static class Random
{
    /// <summary>
    /// Never returns max, unlike Unity's float Range, which includes it.
    /// </summary>
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}

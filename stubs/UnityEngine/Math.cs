// Stand-in for the Unity engine, not the engine: the maths that src/Scripts calls.
namespace UnityEngine;

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public Vector3 normalized {
		get {
			float length = System.MathF.Sqrt(x * x + y * y + z * z);
			return length > 1e-5f ? this * (1 / length) : new Vector3();
		}
	}
	public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
	public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
}

// The game is flat: rotations are not kept.
public struct Quaternion {
	public Quaternion(float x, float y, float z, float w) { }
}

public static class Mathf {
	public static float Abs(float f) => System.Math.Abs(f);
}

public static class Random {
	// max is excluded, as in Unity's int overload.
	public static int Range(int min, int max) => Engine.random.Next(min, max);
}

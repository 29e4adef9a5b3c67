// Stand-in for the Unity engine: only what the game and its engine's part call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
	public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
	public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
}

public class Component
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
	/// <summary>
	/// Only sets a flag, where Unity removes the object after the frame.
	/// </summary>
	public static void Destroy(GameObject obj) => obj.destroyed = true;
}

public class Transform : Component
{
	public Vector3 position, eulerAngles;
	/// <summary>
	/// Adds the angles unwrapped, where Unity keeps eulerAngles within 0 to 360.
	/// </summary>
	public void Rotate(Vector3 eulers) => eulerAngles += eulers;
}

public class Rigidbody : Component
{
	public Vector3 velocity; // mass 1
	public void AddForce(Vector3 force) => velocity += force * Time.fixedDeltaTime;
}

public class Collider : Component { }

public class Collision { public GameObject gameObject; }

public class GameObject
{
	public string tag = "Untagged";
	public bool activeSelf = true, destroyed;
	public readonly Transform transform;
	readonly List<Component> components = new();

	public GameObject() { transform = AddComponent<Transform>(); }

	public T AddComponent<T>() where T : Component, new()
	{
		var component = new T { gameObject = this };
		components.Add(component);
		return component;
	}

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public bool CompareTag(string tag) => this.tag == tag;
	public void SetActive(bool value) => activeSelf = value;

	/// <summary>
	/// Nothing happens without a receiver, where Unity logs an error by default.
	/// </summary>
	public void SendMessage(string methodName, object value = null)
	{
		foreach (var c in components)
			c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(c, value == null ? null : new[] { value });
	}
}

public enum TouchPhase { Began, Moved }

public struct Touch { public TouchPhase phase; }

public static class Input
{
	public static Vector3 acceleration;
	public static Touch[] touches = { };
	public static Dictionary<string, float> axes = new();
	public static int touchCount => touches.Length;
	public static Touch GetTouch(int index) => touches[index];
	/// <summary>
	/// An axis that was never set gives 0, where Unity throws for an unknown axis.
	/// </summary>
	public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
}

public static class Time { public static float deltaTime = 0.1f, fixedDeltaTime = 0.1f; }

public static class Application
{
	public static List<string> levels = new(); // added to the build
	public static string loadedLevelName;

	public static void LoadLevel(string name)
	{
		if (levels.Contains(name)) loadedLevelName = name;
		else Console.Error.WriteLine($"Error: level {name} is not in the build");
	}
}

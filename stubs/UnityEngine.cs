// A plain stand-in for the Unity engine: only the members called.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine;

public class Object {
	private static int lastID;
	private int id = ++lastID;

	public int GetInstanceID() {
		return id;
	}
}

public class GameObject : Object {
	private static List<GameObject> scene = new List<GameObject>();
	private List<Component> components = new List<Component>();
	public string tag;
	public bool activeSelf = true;
	public Transform transform;

	public GameObject() {
		scene.Add(this);
		transform = AddComponent<Transform>();
	}

	public static GameObject FindGameObjectWithTag(string tag) {
		return scene.LastOrDefault(gameObject => gameObject.tag == tag);
	}

	public T AddComponent<T>() where T : Component, new() {
		T component = new T();
		component.gameObject = this;
		components.Add(component);
		return component;
	}

	public T GetComponent<T>() {
		return components.OfType<T>().FirstOrDefault();
	}

	public void SetActive(bool value) {
		activeSelf = value;
	}

	/// <summary>
	/// Components without the method are skipped silently; Unity's default logs an error when no
	/// component receives the message.
	/// </summary>
	public void SendMessage(string methodName) {
		foreach (Component component in components) {
			component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(component, null);
		}
	}
}

public class Component : Object {
	public GameObject gameObject;

	public Transform transform {
		get {
			return gameObject.transform;
		}
	}

	public T GetComponent<T>() {
		return gameObject.GetComponent<T>();
	}
}

public class MonoBehaviour : Component {
	/// <summary>
	/// This stub blocks the thread for the delay and calls only public methods; Unity schedules the
	/// call for later without blocking.
	/// </summary>
	public void Invoke(string methodName, float time) {
		Thread.Sleep((int)(time * 1000));
		GetType().GetMethod(methodName).Invoke(this, null);
	}
}

public class Transform : Component, IEnumerable {
	private List<Transform> children = new List<Transform>();

	public void SetParent(Transform parent) {
		parent.children.Add(this);
	}

	public IEnumerator GetEnumerator() {
		return children.GetEnumerator();
	}
}

public class Material : Object {
}

public class MeshRenderer : Component {
	public Material material;
}

public class SkinnedMeshRenderer : Component {
	public Material material;
}

public class Canvas : Component {
}

public class AnimationState {
	public float speed = 1;
	public float time;
	public float length = 1;
}

public class Animation : Component {
	private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
	private string playing;

	/// <summary>
	/// Any name creates a new state with speed 1 and length 1; Unity returns null for a clip it
	/// does not have.
	/// </summary>
	public AnimationState this[string name] {
		get {
			states.TryAdd(name, new AnimationState());
			return states[name];
		}
	}

	public void Play(string name) {
		playing = name;
	}

	public void Stop() {
		playing = null;
	}

	public bool IsPlaying(string name) {
		return playing == name;
	}
}

public static class Debug {
	public static void Log(object message) {
		Console.WriteLine(message);
	}
}

public enum KeyCode { Escape }

public static class Input {
	public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

	/// <summary>
	/// A key stays down until it is removed from keysDown; Unity reports it only in the frame it
	/// was pressed.
	/// </summary>
	public static bool GetKeyDown(KeyCode key) {
		return keysDown.Contains(key);
	}
}

public static class Application {
	public static string loadedLevelName;

	public static void LoadLevel(string name) {
		loadedLevelName = name;
	}
}

public static class PlayerPrefs {
	private static Dictionary<string, object> prefs = new Dictionary<string, object>();

	public static int GetInt(string key, int defaultValue) {
		return prefs.TryGetValue(key, out object value) ? (int)value : defaultValue;
	}

	public static void SetInt(string key, int value) {
		prefs[key] = value;
	}

	public static string GetString(string key) {
		return prefs.TryGetValue(key, out object value) ? (string)value : "";
	}

	public static void SetString(string key, string value) {
		prefs[key] = value;
	}
}

// Stand-in for the Unity engine, not the engine: the objects and components that src/Scripts calls.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class Object {
	public string name { get; set; }

	// Copies a GameObject and its components into the scene; a prefab kept out of play gives a clone in play.
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		var source = (GameObject)original;
		var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
		clone.transform.position = position;
		// Children are not copied, unlike Unity, which clones the whole hierarchy.
		foreach (var component in source.components)
			if (!(component is Transform)) {
				var copy = (Component)component.MemberwiseClone();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
		return clone;
	}

	// Taken out of the scene at the end of the frame.
	public static void Destroy(Object obj) => ((GameObject)obj).destroyed = true;
}

public class GameObject : Object {
	internal readonly List<Component> components = new List<Component>();
	internal bool destroyed;
	public string tag = "Untagged";
	public bool activeSelf { get; private set; } = true;
	public Transform transform { get; }
	public GameObject gameObject => this;

	public GameObject(string name = "GameObject") {
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.scene.Add(this);
	}

	public void SetActive(bool value) => activeSelf = value;
	public static GameObject Find(string name) => Engine.scene.Find(g => g.activeSelf && g.name == name);

	public T AddComponent<T>() where T : Component, new() {
		var component = new T { gameObject = this };
		components.Add(component);
		return component;
	}

	public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Transform : Component {
	Vector3 localPosition;
	Transform parent;
	readonly List<Transform> children = new List<Transform>();
	public Vector3 localScale = new Vector3(1, 1, 1);

	public Vector3 position {
		get => parent == null ? localPosition : parent.position + localPosition;
		// Parent scale and rotation are ignored here; Unity applies them to the offset.
		set => localPosition = parent == null ? value : value - parent.position;
	}

	public void SetParent(Transform newParent) {
		Vector3 world = position;
		parent?.children.Remove(this);
		parent = newParent;
		newParent?.children.Add(this);
		position = world;
	}

	public Transform GetChild(int index) => children[index];
	public void Translate(Vector3 translation) => position += translation;
}

public class MonoBehaviour : Component {
	public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
	public static void print(object message) => System.Console.WriteLine(message);
}

public class WaitForSeconds {
	internal readonly float seconds;
	public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class Sprite : Object { }

public class SpriteRenderer : Component {
	public Sprite sprite;
}

public class Collider2D : Component { }

// Its box is 1x1 around its object's position.
public class BoxCollider2D : Collider2D { }

public class Animator : Component {
	// What it is given, that Unity would play the animations by.
	public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
	public readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();
	public void SetInteger(string name, int value) => parameters[name] = value;
	public void SetBool(string name, bool value) => parameters[name] = value;
	public void SetLayerWeight(int layerIndex, float weight) => layerWeights[layerIndex] = weight;
}

public class AudioSource : Component {
	// The stand-in plays a sound by writing a line.
	public void Play() => System.Console.WriteLine("[sound] " + gameObject.name);
}

// Stand-in for the Unity engine's objects, components and hierarchy; the objects of the open scene are kept in GameObject.all.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool dead;
		public string name { get; set; }
		public static implicit operator bool(Object o) => o is not null && !o.dead;
		public override string ToString() => name;

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Copies only the object's own components, shallowly, and none of its children, unlike
			// Unity, which clones the whole hierarchy.
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				k.started = false;
				copy.components.Add(k);
			}
			Debug.Log(original.name + " copied");
			return copy;
		}

		public static void Destroy(Object obj, float t = 0)
		{
			// Only GameObjects can be destroyed here; a component throws on the cast, unlike
			// Unity, which removes just that component.
			GameObject g = (GameObject)obj;
			Engine.Later(g, t, () => { g.Kill(); Debug.Log(g.name + " destroyed"); });
		}

		public static T[] FindObjectsOfType<T>() =>
			GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
		public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
	}

	public class Component : Object
	{
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public override string ToString() => gameObject.name;
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time) => Engine.Later(this, time, () => Engine.Call(this, methodName));
		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
		public void StartCoroutine(string methodName) =>
			StartCoroutine((IEnumerator)GetType().GetMethod(methodName, Engine.Any).Invoke(this, null));
	}

	public class GameObject : Object
	{
		public static List<GameObject> all = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public Transform transform;
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value)
		{
			if (value != activeSelf)
				Debug.Log(name + (value ? " shown" : " hidden"));
			activeSelf = value;
		}

		public bool SendMessage(string methodName, object value = null) =>
			components.Count(c => Engine.Call(c, methodName, value)) > 0;

		internal void Kill()
		{
			dead = true;
			all.Remove(this);
			components.ForEach(c => c.dead = true);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		/// <summary>
		/// The parent only links objects for activeInHierarchy and Find; moving it does not move
		/// the children, unlike Unity.
		/// </summary>
		public Transform parent;
		List<Transform> children = new List<Transform>();
		public Vector3 eulerAngles => rotation.eulerAngles;

		public void SetParent(Transform p)
		{
			parent = p;
			p.children.Add(this);
		}

		public Transform Find(string n) => children.Find(c => c.gameObject.name == n);
		public Transform GetChild(int index) => children[index];
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			rotation = Quaternion.Euler(MathF.Atan2(-d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * 180 / MathF.PI, MathF.Atan2(d.x, d.z) * 180 / MathF.PI, 0);
		}
		public void Translate(Vector3 translation) => position = position + rotation * translation;
		public void Rotate(Vector3 axis, float angle) => rotation = rotation * Quaternion.AngleAxis(angle, axis);
	}
}

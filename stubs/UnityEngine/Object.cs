// Stands in for the Unity engine: objects, their components and transforms, cloning, destroying and messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null, as in Unity
		public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => base.Equals(other);
		public override int GetHashCode() => base.GetHashCode();
		static bool Alive(Object o) => o is not null && !o.destroyed;

		// Clones a GameObject with its children and components, or a component's GameObject, returning the matching clone
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var clones = new Dictionary<Object, Object>();
			var root = Clone(source, clones);
			foreach (Object clone in clones.Values)
				Repoint(clone, clones);
			root.name = source.name + "(Clone)";
			root.transform.parent = null;
			root.transform.position = position;
			root.transform.rotation = rotation;
			foreach (Object clone in clones.Values)
				if (clone is MonoBehaviour behaviour) behaviour.Call("Awake");
			return clones[original];
		}

		static GameObject Clone(GameObject source, Dictionary<Object, Object> clones)
		{
			var clone = (GameObject)source.MemberwiseClone();
			clones[source] = clone;
			clone.components = new List<Component>();
			foreach (Component c in source.components) {
				var copy = (Component)c.MemberwiseClone();
				clones[c] = copy;
				clone.components.Add(copy);
			}
			foreach (Transform child in source.transform.children)
				Clone(child.gameObject, clones);
			Engine.objects.Add(clone);
			return clone;
		}

		// Points the fields that referred into the original at their clones
		static void Repoint(Object clone, Dictionary<Object, Object> clones)
		{
			for (Type t = clone.GetType(); t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.GetValue(clone) is Object o && clones.TryGetValue(o, out Object copy))
						f.SetValue(clone, copy);
			if (clone is Transform transform)
				transform.children = transform.children.ConvertAll(c => (Transform)clones[c]);
		}

		// Takes effect at the end of the frame, children included
		public static void Destroy(Object obj)
		{
			// Only a GameObject is queued here. Destroying a component does nothing in this stub,
			// whereas Unity removes that component at the end of the frame.
			if (obj is GameObject go) Engine.destroying.Add(go);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		/// <summary>
		/// This stub only sets the flag. Unlike Unity, it calls no OnEnable or OnDisable on the
		/// object's behaviours.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }
		public bool active { get => activeSelf; set => activeSelf = value; }
		public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T found) return found;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (!Engine.loading && c is MonoBehaviour behaviour) behaviour.Call("Awake");
			return c;
		}

		// Calls the named method, public or private, on each behaviour of this object
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		/// <summary>
		/// The options are ignored here. With RequireReceiver and no method of that name, Unity
		/// logs an error, but this stub prints nothing.
		/// </summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour behaviour) behaviour.Call(methodName, value);
		}

		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		public static GameObject FindWithTag(string tag) => Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) => gameObject.SendMessage(methodName, value, options);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Calls the script's own method of that name, as the engine and SendMessage do; an error is logged, as in Unity
		internal void Call(string methodName, object value = null)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m is null) return;
			try {
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + GetType().Name + "." + methodName);
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		internal Transform parent;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get => parent is null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent is null ? value : parent.rotation.inverse * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent is null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent is null ? value : parent.rotation.inverse * value;
		}

		public Vector3 forward => rotation * Vector3.forward;
		internal Transform root => parent is null ? this : parent.root;

		// Keeps the world position and rotation, as Unity's SetParent does
		public void SetParent(Transform newParent)
		{
			Vector3 p = position;
			Quaternion r = rotation;
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
			position = p;
			rotation = r;
		}

		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	}
}

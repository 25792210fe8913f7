// Stand-in for Unity's Object, Component, MonoBehaviour, ScriptableObject and GameObject.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object {
		/// <summary>
		/// Unity also counts a destroyed object as false; this stub checks only for null.
		/// </summary>
		public static implicit operator bool(Object obj) => obj != null;
	}

	public class ScriptableObject : Object {
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal bool started;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		// Calls the method of that name and arity, private ones of base classes too, as Unity does.
		internal void Call(string name, params object[] args) {
			for (Type t = GetType(); t != null; t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == name && m.GetParameters().Length == args.Length) {
						try {
							m.Invoke(this, args);
						}
						catch (TargetInvocationException e) {
							// Unity logs what a message throws and goes on with the frame.
							Debug.LogError(e.InnerException);
						}
						return;
					}
				}
			}
		}
	}

	public class MonoBehaviour : Component {
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string name;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			all.Add(this);
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent>(true)) {
				if (GetComponent(required.type) == null) {
					AddComponent(required.type);
				}
			}
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			c.Call("Awake");
			return c;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

		Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		/// <summary>
		/// This stub ignores options, whereas Unity with RequireReceiver logs an error when no
		/// component has the method.
		/// </summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			foreach (Component c in components.ToArray()) {
				c.Call(methodName, value);
			}
		}
	}
}

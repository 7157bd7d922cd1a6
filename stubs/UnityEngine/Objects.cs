// Stand-in for the game engine (UnityEngine): objects, components, transforms and their lifecycle.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// References into the original's hierarchy point into the copy.
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Clone(source, null, copies);
			foreach (Object o in copies.Values)
			{
				for (System.Type type = o.GetType(); type != typeof(Object); type = type.BaseType)
				{
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (field.GetValue(o) is Object target && copies.TryGetValue(target, out Object mapped))
						{
							field.SetValue(o, mapped);
						}
					}
				}
			}
			copy.Wake();
			return (T)copies[original];
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(source.name);
			copy.active = source.active;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.parent = parent;
			parent?.children.Add(copy.transform);
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component component in source.components.Skip(1))
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour)
				{
					behaviour.awoken = behaviour.started = false;
					EngineHost.behaviours.Add(behaviour);
				}
				copy.components.Add(clone);
				copies[component] = clone;
			}
			foreach (Transform child in source.transform.children)
			{
				Clone(child.gameObject, copy.transform, copies);
			}
			return copy;
		}

		/// <summary>
		/// Unlike Unity, which removes only a component when given one and does so at the end of
		/// the frame, this stub at once deactivates and unparents the whole object, even for a
		/// component, and leaves its components in place.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.SetActive(false);
			go.transform.SetParent(null, false);
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			Wake();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				EngineHost.behaviours.Add(behaviour);
			}
			Wake();
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// Awake on each behaviour here active in hierarchy for the first time.
		internal void Wake()
		{
			if (!activeInHierarchy)
			{
				return;
			}
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
			{
				if (!behaviour.awoken)
				{
					behaviour.awoken = true;
					behaviour.Call("Awake");
				}
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.Wake();
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Transform parent { get; internal set; }
		public Vector3 position { get { return parent == null ? localPosition : parent.position + localPosition; } }

		/// <summary>
		/// worldPositionStays is ignored here: the local position never changes, whereas Unity,
		/// given true, adjusts it to keep the world position.
		/// </summary>
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
			gameObject.Wake();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;

		internal void Call(string method)
		{
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, System.Type.EmptyTypes)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}

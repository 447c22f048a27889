// Stand-in for the Unity engine: objects, components, behaviours and transforms. No parenting: each
// object stands alone in the level.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name { get; set; }
	}

	public class GameObject : Object {
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
			Engine.Objects.Add (this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; private set; }
		public bool activeInHierarchy { get { return activeSelf; } }

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new () {
			// Awake is never sent here, though Unity calls it as the component is added.
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : class {
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return null;
		}

		internal List<Component> Components { get { return components; } }

		public static GameObject Find (string name) {
			return Engine.Objects.Find (o => o.activeSelf && o.name == name);
		}

		/// <summary>
		/// Calls the method of that name, whatever its access, on each behaviour of this object that has it.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			// A method name that no behaviour has is ignored silently here; Unity by default logs
			// an error when no receiver is found.
			foreach (Component component in components.ToArray ()) {
				if (component is MonoBehaviour behaviour) {
					Engine.Send (behaviour, methodName, value);
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		// No parenting, so the local angles are the world's.
		public Vector3 localEulerAngles { get { return rotation.eulerAngles; } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public void Rotate (Vector3 eulers) { rotation = rotation * Quaternion.Euler (eulers); }

		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			Quaternion turn = Quaternion.AngleAxis (angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public void LookAt (Vector3 worldPosition) { LookAt (worldPosition, Vector3.up); }

		public void LookAt (Vector3 worldPosition, Vector3 worldUp) { rotation = Quaternion.LookRotation (worldPosition - position, worldUp); }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}
}

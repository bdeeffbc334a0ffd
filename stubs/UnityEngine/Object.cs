// Stand-in for the Unity engine: objects, components and scripts, only as far as the game's scripts use them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool mDestroyed;
		internal bool mDoomed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool lANull = a is null || a.mDestroyed;
			bool lBNull = b is null || b.mDestroyed;
			return lANull || lBNull ? lANull && lBNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		// Takes effect at the end of the frame.
		public static void Destroy(Object o)
		{
			o.mDoomed = true;
			Engine.mDoomed.Add(o);
		}

		public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
		public static T[] FindObjectsOfType<T>() => Engine.Live<T>().ToArray();

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject lCopy = new GameObject(original.name + "(Clone)");
			lCopy.transform.position = position;
			lCopy.transform.localRotation = rotation;
			foreach (Component lComponent in original.mComponents.Where(c => !(c is Transform)))
			{
				Component lClone = (Component)lComponent.MemberwiseClone();
				lClone.gameObject = lCopy;
				if (lClone is MonoBehaviour lScript)
					lScript.mAwoken = lScript.mStarted = false;
				lCopy.mComponents.Add(lClone);
			}
			return lCopy;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> mComponents = new List<Component>();
		public Transform transform;

		// Joins the running scene.
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.mObjects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T lComponent = new T();
			lComponent.gameObject = this;
			mComponents.Add(lComponent);
			return lComponent;
		}

		public T GetComponent<T>() => mComponents.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => Engine.mObjects.FirstOrDefault(g => !g.mDoomed && g.name == name);

		// Calls the method of that name on each of the object's scripts that has one.
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no script handles passes silently here, unlike Unity, whose default
			// SendMessage logs an error.
			foreach (MonoBehaviour lScript in mComponents.OfType<MonoBehaviour>().ToList())
				lScript.Send(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion localRotation = Quaternion.identity;
		/// <summary>
		/// With no parent objects here, localPosition is the same field as position, which Unity
		/// gives only for a root object.
		/// </summary>
		public Vector3 localPosition { get => position; set => position = value; }
		public void Rotate(Vector3 eulers) => localRotation = Quaternion.Euler(localRotation.eulerAngles.x + eulers.x, localRotation.eulerAngles.y + eulers.y, localRotation.eulerAngles.z + eulers.z);
	}

	public class MonoBehaviour : Component
	{
		internal bool mAwoken;
		internal bool mStarted;

		// The scripts' message methods are private; Unity finds them by name.
		internal void Send(string methodName, object value = null)
		{
			MethodInfo lMethod = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (lMethod != null && !mDoomed && !gameObject.mDoomed)
				lMethod.Invoke(this, BindingFlags.DoNotWrapExceptions, null, lMethod.GetParameters().Length == 0 ? null : new[] { value }, null);
		}

		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
	}

	public class WaitForSeconds
	{
		internal float mSeconds;
		public WaitForSeconds(float seconds) => mSeconds = seconds;
	}

	[System.AttributeUsage(System.AttributeTargets.Class)]
	public class RequireComponent : System.Attribute
	{
		/// <summary>
		/// The attribute is ignored: AddComponent adds no required component here, unlike Unity,
		/// which adds it along with the script.
		/// </summary>
		public RequireComponent(System.Type type) { }
	}
}

// Stand-in for UnityEngine's Object, GameObject, Component, Transform and MonoBehaviour: only what the
// game's scripts, the NGUI stand-ins, the levels and the host call. Engine.cs runs their life cycle.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Done at the end of the frame, as Unity does.
		public static void Destroy(Object obj)
		{
			Engine.mToDestroy.Add(obj);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> mComponents = new List<Component>();
		internal bool mDestroyed;
		private bool mActive = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.mObjects.Add(this);
		}

		public bool activeSelf
		{
			get { return mActive; }
		}

		public bool activeInHierarchy
		{
			get { return mActive && !mDestroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool destroyed
		{
			get { return mDestroyed || (transform.parent != null && transform.parent.gameObject.destroyed); }
		}

		public void SetActive(bool value)
		{
			mActive = value;
			Engine.Sync();
		}

		// Creates the component whatever its constructor's access, as Unity does.
		public T AddComponent<T>() where T : Component
		{
			T component = (T)Activator.CreateInstance(typeof(T), true);
			component.gameObject = this;
			mComponents.Add(component);
			Engine.Sync();
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component component in mComponents)
			{
				if (component is T)
				{
					return component as T;
				}
			}
			return null;
		}

		// Calls the named method, whatever its access, on each script of an active object.
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy)
			{
				return;
			}
			foreach (Component component in mComponents.ToArray())
			{
				Engine.Call(component, methodName, value);
			}
		}

		// Finds active objects only, as Unity does.
		public static GameObject Find(string name)
		{
			return Engine.mObjects.Find(go => go.name == name && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		private Transform mParent;
		public Vector3 localPosition;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				mParent = value;
				Engine.Sync();
			}
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool mAwoken;
		internal bool mEnabled;
		internal bool mStarted;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}
	}
}

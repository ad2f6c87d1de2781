// Stand-in for the Unity player's loop, for the host and the tests: one call runs one frame. It runs
// the scripts' life cycle (Awake, OnEnable, Start, FixedUpdate, Update, OnDisable), coroutines,
// Destroy and level loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		private class Routine
		{
			public MonoBehaviour mOwner;
			public IEnumerator mRoutine;
			public float mResumeAt;
		}

		internal static List<GameObject> mObjects = new List<GameObject>();
		internal static List<Object> mToDestroy = new List<Object>();
		internal static string mLevelToLoad;
		private static List<Routine> mRoutines = new List<Routine>();
		private static bool mLoading;

		// Builds the named level; the program's start hands it in.
		public static Action<string> levelLoader;

		// Set by Application.Quit: the host ends.
		public static bool isQuitting;

		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.mEnabled && !behaviour.mStarted)
				{
					behaviour.mStarted = true;
					Call(behaviour, "Start");
				}
			}
			foreach (string method in new[] { "FixedUpdate", "Update" })
			{
				foreach (MonoBehaviour behaviour in Behaviours())
				{
					if (behaviour.mEnabled && behaviour.mStarted)
					{
						Call(behaviour, method);
					}
				}
			}
			foreach (Routine routine in mRoutines.ToArray())
			{
				if (!routine.mOwner.mEnabled)
				{
					mRoutines.Remove(routine);
				}
				else if (Time.time >= routine.mResumeAt)
				{
					Resume(routine);
				}
			}
			EndFrame();
		}

		private static void EndFrame()
		{
			foreach (GameObject go in mToDestroy.OfType<GameObject>())
			{
				go.mDestroyed = true;
			}
			mToDestroy.Clear();
			string level = mLevelToLoad;
			mLevelToLoad = null;
			if (level != null)
			{
				mObjects.ForEach(go => go.mDestroyed = true);
			}
			Sync();
			mObjects.RemoveAll(go => go.destroyed);
			if (level != null)
			{
				Application.loadedLevelName = level;
				mLoading = true;
				levelLoader(level);
				mLoading = false;
				Sync();
			}
		}

		// Brings each script in line with its object's activity: Awake once and OnEnable when it
		// becomes active, OnDisable when it stops being so. A level runs none of it until it is built.
		internal static void Sync()
		{
			if (mLoading)
			{
				return;
			}
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				bool active = behaviour.gameObject.activeInHierarchy;
				if (active && !behaviour.mEnabled)
				{
					behaviour.mEnabled = true;
					if (!behaviour.mAwoken)
					{
						behaviour.mAwoken = true;
						Call(behaviour, "Awake");
					}
					Call(behaviour, "OnEnable");
				}
				else if (!active && behaviour.mEnabled)
				{
					behaviour.mEnabled = false;
					Call(behaviour, "OnDisable");
				}
			}
		}

		private static MonoBehaviour[] Behaviours()
		{
			return mObjects.ToArray().SelectMany(go => go.mComponents.OfType<MonoBehaviour>()).ToArray();
		}

		// Calls a method by name whatever its access, with the value where it takes one.
		internal static void Call(Component component, string name, object value = null)
		{
			MethodInfo method = component.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
				method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Routine started = new Routine { mOwner = owner, mRoutine = routine };
			mRoutines.Add(started);
			Resume(started);
		}

		private static void Resume(Routine routine)
		{
			if (!routine.mRoutine.MoveNext())
			{
				mRoutines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.mRoutine.Current as WaitForSeconds;
			routine.mResumeAt = Time.time + (wait != null ? wait.mSeconds : 0f);
		}
	}
}

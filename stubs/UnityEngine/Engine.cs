// Stand-in for the Unity engine: the frame loop, trigger messages, scene loading, time, input, saved preferences.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// The host's side of the stand-in: it registers how each scene is built, loads one and runs the frames.
	public static class Engine
	{
		public static Action<int> BuildScene;
		public static int sceneIndex;
		public static bool quit;
		internal static int? mSceneToLoad;
		internal static int mFrame;
		internal static List<GameObject> mObjects = new List<GameObject>();
		internal static List<Object> mDoomed = new List<Object>();
		internal static HashSet<string> mHeld = new HashSet<string>(), mWasHeld = new HashSet<string>();
		static List<(MonoBehaviour, IEnumerator, float)> mCoroutines = new List<(MonoBehaviour, IEnumerator, float)>();
		static HashSet<(Collider2D, Collider2D)> mInside = new HashSet<(Collider2D, Collider2D)>();

		// A prefab: a GameObject kept out of the running scene, to be instantiated.
		public static GameObject Prefab(string name)
		{
			GameObject lPrefab = new GameObject(name);
			mObjects.Remove(lPrefab);
			return lPrefab;
		}

		// The scene of that build index replaces the running one.
		public static void Load(int index)
		{
			mObjects.ForEach(Gone);
			mObjects.Clear();
			mDoomed.Clear();
			mCoroutines.Clear();
			mInside.Clear();
			sceneIndex = index;
			BuildScene(index);
		}

		static void Gone(GameObject gameObject)
		{
			gameObject.mDestroyed = true;
			gameObject.mComponents.ForEach(c => c.mDestroyed = true);
		}

		internal static IEnumerable<T> Live<T>() => mObjects.Where(g => !g.mDoomed).SelectMany(g => g.mComponents).Where(c => !c.mDoomed).OfType<T>().ToList();

		// One frame of Time.fixedDeltaTime with these keys and buttons held.
		public static void Frame(params string[] held)
		{
			mWasHeld = mHeld;
			mHeld = new HashSet<string>(held);
			foreach (MonoBehaviour lScript in Live<MonoBehaviour>().Where(s => !s.mAwoken))
			{
				lScript.mAwoken = true;
				lScript.Send("Awake");
			}
			foreach (MonoBehaviour lScript in Live<MonoBehaviour>().Where(s => !s.mStarted))
			{
				lScript.mStarted = true;
				lScript.Send("Start");
			}
			foreach (MonoBehaviour lScript in Live<MonoBehaviour>())
				lScript.Send("FixedUpdate");
			Triggers();
			foreach (MonoBehaviour lScript in Live<MonoBehaviour>())
				lScript.Send("Update");
			var lDue = mCoroutines.Where(c => c.Item3 <= Time.time).ToList();
			mCoroutines.RemoveAll(lDue.Contains);
			foreach (var (lOwner, lRoutine, _) in lDue)
				if (lOwner != null)
					Run(lOwner, lRoutine);
			foreach (Object lObject in mDoomed)
			{
				lObject.mDestroyed = true;
				if (lObject is Component lComponent)
					lComponent.gameObject.mComponents.Remove(lComponent);
				else if (mObjects.Remove((GameObject)lObject))
					Gone((GameObject)lObject);
			}
			mDoomed.Clear();
			mFrame++;
			if (mSceneToLoad is int lIndex)
			{
				mSceneToLoad = null;
				Load(lIndex);
			}
		}

		// A trigger box tells its object's scripts when a collider moves from inside it to outside.
		static void Triggers()
		{
			foreach (BoxCollider2D lBox in Live<BoxCollider2D>().Where(b => b.isTrigger))
				foreach (Collider2D lOther in Live<Collider2D>().Where(c => c.gameObject != lBox.gameObject))
				{
					Vector3 lOffset = lOther.transform.position - lBox.transform.position;
					if (Mathf.Abs(lOffset.x) <= lBox.size.x / 2 && Mathf.Abs(lOffset.y) <= lBox.size.y / 2)
						mInside.Add((lBox, lOther));
					else if (mInside.Remove((lBox, lOther)))
						lBox.gameObject.SendMessage("OnTriggerExit2D", lOther);
				}
		}

		internal static void Run(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				mCoroutines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.mSeconds ?? 0f)));
		}
	}

	public static class Time
	{
		public static float fixedDeltaTime => 0.02f;
		public static float deltaTime => fixedDeltaTime;
		public static float time => Engine.mFrame * fixedDeltaTime;
		public static float fixedTime => time;
	}

	public enum KeyCode { Escape }

	// Keys and buttons by Unity's names, as the host holds them in each frame.
	public static class Input
	{
		public static bool GetKeyDown(string name) => Engine.mHeld.Contains(name) && !Engine.mWasHeld.Contains(name);
		public static bool GetKeyUp(string name) => !Engine.mHeld.Contains(name) && Engine.mWasHeld.Contains(name);
		public static bool GetKeyUp(KeyCode key) => GetKeyUp(key.ToString().ToLower());
		public static bool GetButton(string name) => Engine.mHeld.Contains(name);
	}

	// Kept in memory only.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> mValues = new Dictionary<string, object>();
		public static bool HasKey(string key) => mValues.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => mValues.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => mValues.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static void SetInt(string key, int value) => mValues[key] = value;
		public static void SetFloat(string key, float value) => mValues[key] = value;
		public static void DeleteAll() => mValues.Clear();
	}

	public static class Application
	{
		// The host runs no more frames once the game has quit.
		public static void Quit() => Engine.quit = true;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public static class Random
	{
		static System.Random mRandom = new System.Random();
		public static int Range(int min, int max) => mRandom.Next(min, max);
		public static float Range(float min, float max) => min + (float)mRandom.NextDouble() * (max - min);
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Loaded at the end of the frame.
		public static void LoadScene(int sceneBuildIndex) => Engine.mSceneToLoad = sceneBuildIndex;
	}
}

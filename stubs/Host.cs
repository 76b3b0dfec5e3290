// Stand-in for the host's part that the Unity engine plays: it makes objects, steps frames
// (Start once, then Update on each active script, Time moved on), loads scenes by name and gives
// the input held in each frame. The example and the tests drive the game through it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static bool inFrame;
		internal static string pendingLevel;
		
		/// <summary>What each scene holds, made when it loads; a scene not named here is empty.</summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		
		/// <summary>Starts a new run: no objects, no saved settings, no input, time at 0.</summary>
		public static void Reset()
		{
			GameObject.scene.Clear();
			PlayerPrefs.DeleteAll();
			Input.held.Clear();
			Input.before.Clear();
			Input.axes.Clear();
			Debug.logged.Clear();
			scenes.Clear();
			pendingLevel = null;
			Time.time = 0;
			Time.deltaTime = 0;
			Application.loadedLevelName = string.Empty;
			Application.targetFrameRate = -1;
			Application.quit = false;
			Screen.SetResolution(1920, 1080, true);
			QualitySettings.vSyncCount = 1;
			QualitySettings.antiAliasing = 0;
		}
		
		/// <summary>Makes an object under a parent (or at the root) with the given components.</summary>
		public static GameObject Make(string name, Transform parent, params Type[] components)
		{
			GameObject go = new GameObject(name);
			go.transform.parent = parent;
			foreach (Type type in components)
			{
				go.AddComponent(type);
			}
			return go;
		}
		
		/// <summary>
		/// One frame with the given keys (KeyCode) and buttons (names) held: scripts not yet
		/// started get Start, then each active script gets Update, then a scene asked for loads.
		/// </summary>
		public static void Step(float deltaTime, params object[] held)
		{
			Input.before = Input.held;
			Input.held = new HashSet<object>(held);
			Time.deltaTime = deltaTime;
			inFrame = true;
			foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
			{
				script.started = true;
				Call(script, "Start");
			}
			foreach (MonoBehaviour script in Scripts())
			{
				if (!script.gameObject.destroyed && script.gameObject.activeInHierarchy)
				{
					Call(script, "Update");
				}
			}
			inFrame = false;
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
			Time.time += deltaTime;
		}
		
		/// <summary>Every object not kept by DontDestroyOnLoad goes, then the scene's own are made.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject go in GameObject.scene.ToArray())
			{
				if (go.transform.parent == null && !go.kept)
				{
					go.Remove();
				}
			}
			Application.loadedLevelName = name;
			Action make;
			if (scenes.TryGetValue(name, out make))
			{
				make();
			}
		}
		
		private static List<MonoBehaviour> Scripts()
		{
			return GameObject.scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
		}
		
		internal static object Call(object target, string method, params object[] args)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args.Select(a => a.GetType()).ToArray(), null);
				if (m != null)
				{
					return m.Invoke(target, args);
				}
			}
			return null;
		}
	}
}

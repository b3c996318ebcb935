// The stand-in's own class: it does the part of Unity's player loop. It runs frames, sends the
// scripts their messages, carries out Destroy, Instantiate and level loads, and resets the run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float due;
			public int frame;
		}

		public const float FrameSeconds = 1f / 60f;
		// The game's fixed step: FixedUpdate runs once per 0.025 s of game time, whatever the frame's
		// length, as Unity runs it (the skier samples its run every second step, the ghost replays
		// a sample every 0.05 s).
		const float FixedSeconds = 0.025f;
		static float fixedTime;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<Pending> routines = new List<Pending>();
		internal static readonly List<string> levels = new List<string>();
		internal static string levelToLoad;
		static int frameCount;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Frame(int count = 1)
		{
			for (int i = 0; i < count; i++)
				Step();
		}

		static void Step()
		{
			frameCount++;
			// Each frame lasts exactly FrameSeconds times timeScale, whereas Unity measures the
			// real time between frames. At timeScale 1, 60 frames move Time.time on by one second.
			Time.deltaTime = FrameSeconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour mb in Running())
				if (!mb.started && mb.enabled && !mb.destroyed)
				{
					mb.started = true;
					Send(mb, "Start");
				}
			for (; fixedTime + FixedSeconds <= Time.time; fixedTime += FixedSeconds)
				Each("FixedUpdate");
			Each("Update");
			foreach (Pending p in invokes.ToArray())
				if (p.due <= Time.time)
				{
					invokes.Remove(p);
					if (!p.owner.destroyed)
						Send(p.owner, p.method);
				}
			foreach (Pending p in routines.ToArray())
				if (p.owner.destroyed || !p.owner.gameObject.activeInHierarchy)
					routines.Remove(p);
				else if (p.frame < frameCount && p.due <= Time.time)
					Advance(p);
			GUI.drawn.Clear();
			Each("OnGUI");
			foreach (Object o in toDestroy.ToArray())
				DestroyNow(o);
			toDestroy.Clear();
			if (levelToLoad != null)
				Load();
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour mb && mb.awoken)
							list.Add(mb);
			return list;
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in Running())
				if (mb.started && mb.enabled && !mb.destroyed)
					Send(mb, message);
		}

		static void Load()
		{
			string name = levelToLoad;
			levelToLoad = null;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent is null && !go.persistent)
					DestroyNow(go);
			if (!levels.Contains(name))
				levels.Add(name);
			Application.loadedLevelName = name;
			Application.loadedLevel = levels.IndexOf(name);
			foreach (GameObject go in objects.ToArray())
				go.SendMessage("OnLevelWasLoaded", Application.loadedLevel);
		}

		internal static void Advance(Pending p)
		{
			try
			{
				if (!p.routine.MoveNext())
				{
					routines.Remove(p);
					return;
				}
			}
			catch (Exception e)
			{
				routines.Remove(p);
				Console.Error.WriteLine(e);
				return;
			}
			p.frame = frameCount;
			// Only WaitForSeconds delays a coroutine here. Any other yielded value, a WWW
			// included, resumes it on the next frame, whereas Unity waits for the download to
			// finish.
			WaitForSeconds wait = p.routine.Current as WaitForSeconds;
			p.due = wait == null ? 0 : Time.time + wait.seconds;
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1)
						found = m;
			return methods[(type, name)] = found;
		}

		// Sends a message as Unity does: to a public or private method; an exception is written to
		// standard error and the frame goes on.
		internal static void Send(MonoBehaviour mb, string name, object arg = null)
		{
			MethodInfo m = Method(mb.GetType(), name);
			// A missing method is skipped without a word, whereas Unity's SendMessage reports an
			// error when no component receives the message.
			if (m == null)
				return;
			try
			{
				m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		internal static void Wake(Component c)
		{
			if (c is MonoBehaviour mb && !mb.awoken)
			{
				mb.awoken = true;
				Send(mb, "Awake");
				if (mb.enabled && !mb.destroyed)
					Send(mb, "OnEnable");
			}
		}

		internal static void Activate(GameObject go)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && mb.awoken)
				{
					if (mb.enabled)
						Send(mb, "OnEnable");
				}
				else
					Wake(c);
			foreach (Transform child in go.transform.children.ToArray())
				Activate(child.gameObject);
		}

		internal static void DestroyNow(Object o)
		{
			if (o is null || o.destroyed)
				return;
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray())
					DestroyNow(child.gameObject);
				foreach (Component c in go.components)
					DestroyNow(c);
				go.destroyed = true;
				go.transform.parent?.children.Remove(go.transform);
				objects.Remove(go);
				return;
			}
			// Only OnDestroy is sent; Unity also sends OnDisable to an enabled behaviour that is
			// destroyed.
			if (o is MonoBehaviour mb && mb.awoken)
				Send(mb, "OnDestroy");
			o.destroyed = true;
		}

		// Object.Instantiate: the copy holds copies of the original's objects and components, with
		// their public fields; references into the original's hierarchy point at the copy's parts.
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Copy(original.transform, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
							f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
			copy.name = original.name + "(Clone)";
			Activate(copy);
			return copy;
		}

		static GameObject Copy(Transform t, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(t.name);
			map[t.gameObject] = go;
			map[t] = go.transform;
			go.layer = t.gameObject.layer;
			go.transform.localPosition = t.localPosition;
			go.transform.localEulerAngles = t.localEulerAngles;
			go.transform.localScale = t.localScale;
			foreach (Component c in t.gameObject.components)
				if (!(c is Transform))
				{
					Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
					go.Attach(copy);
					map[c] = copy;
				}
			foreach (Transform child in t.children)
				Copy(child, map).transform.parent = go.transform;
			go.activeSelf = t.gameObject.activeSelf;
			return go;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped))
				return mapped;
			if (value is Object[] array)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(Remap(array[i], map), i);
				return copy;
			}
			return value;
		}

		// Ends the run as the player quitting would, then returns the engine and every plug-in
		// stand-in to its first state.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				go.SendMessage("OnApplicationQuit");
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent is null)
					DestroyNow(go);
			objects.Clear();
			toDestroy.Clear();
			invokes.Clear();
			routines.Clear();
			levels.Clear();
			levelToLoad = null;
			Time.time = Time.deltaTime = fixedTime = 0;
			Time.timeScale = 1;
			Application.Reset();
			Input.Reset();
			Screen.currentResolution = new Resolution { height = 720 };
			Resources.Reset();
			GUI.drawn.Clear();
			WWW.made.Clear();
			AudioController.Reset();
			PlayGameServices.Reset();
			FacebookCombo.Reset();
			IAP.Reset();
			Chartboost.Reset();
		}
	}
}

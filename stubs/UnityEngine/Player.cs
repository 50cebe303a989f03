/*
 * Stand-in for Unity's player and the touch screen. It builds the game's levels from the level
 * list it is handed (each level's script objects; the rest of a scene is placeholders), runs the
 * frames at a fixed step, and plays a player's input, one command a line:
 *   wait SECONDS                   runs frames for that long
 *   tap OBJECT TARGET MESSAGE      a press on a button: TARGET gets MESSAGE, then one frame runs
 *   drag OBJECT X Y [FRAMES]       a finger on OBJECT, moved to (X, Y), held FRAMES frames, lifted
 *   key NAME                       holds a key (Escape: Android's back button) for one frame
 *   add PATH [COMPONENT [field=value ...]]   what the editor does
 *   place PATH X Y                 sets the object's world position, as the editor would
 *   show PATH                      prints what the object shows
 * A tap or drag does nothing where OBJECT is inactive, its collider off or its scale zero. PATH is
 * a name, parent/i for child i, or parent/name for the child of that name (made where missing).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		internal const float Step = 0.02f;

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static int frame, loadedLevel, levelToLoad;
		internal static double time;
		internal static bool quit;
		static Type[][] levels;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Plays from level 0 until the input ends or the game quits.</summary>
		public static void Play(Type[][] gameLevels, TextReader input)
		{
			Begin(gameLevels);
			string line;
			while (!quit && (line = input.ReadLine()) != null)
				Command(line);
		}

		/// <summary>A fresh run: an empty scene with level 0 built, before its first frame.</summary>
		public static void Begin(Type[][] gameLevels)
		{
			levels = gameLevels;
			scene.Clear();
			coroutines.Clear();
			frame = 0;
			time = 0;
			quit = false;
			Screen.showCursor = true;
			Load(0);
		}

		public static void Command(string line)
		{
			string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#"))
				return;
			Call(delegate
			{
				switch (words[0])
				{
					case "wait":
						for (int frames = (int)Math.Round(Number(words[1]) / Step); frames > 0 && !quit; frames--)
							Frame(null, null);
						break;
					case "tap":
						if (Touchable(Resolve(words[1])))
						{
							Resolve(words[2]).SendMessage(words[3]);
							Frame(null, null);
						}
						break;
					case "drag":
						Drag(Resolve(words[1]), new Vector3(Number(words[2]), Number(words[3]), 0), words.Length > 4 ? int.Parse(words[4]) : 1);
						break;
					case "key":
						Input.heldKey = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
						Frame(null, null);
						Input.heldKey = KeyCode.None;
						break;
					case "add":
						Add(Resolve(words[1]), words.Skip(2).ToArray());
						break;
					case "place":
						Transform placed = Resolve(words[1]).transform;
						placed.position = new Vector3(Number(words[2]), Number(words[3]), placed.position.z);
						break;
					case "show":
						Show(Resolve(words[1]));
						break;
					default:
						Console.WriteLine("unknown command: " + line);
						break;
				}
			});
		}

		/// <summary>Start for new scripts, the mouse event, Update, coroutines, then the end of the frame.</summary>
		static void Frame(string mouseEvent, GameObject touched)
		{
			frame++;
			time = frame * (double)Step;
			foreach (MonoBehaviour script in Scripts())
				if (!script.started && script.alive)
				{
					script.started = true;
					Send(script, "Start", null);
				}
			if (mouseEvent != null)
				foreach (Component component in touched.components.ToArray())
					if (component is MonoBehaviour && component.alive)
						Send(component, mouseEvent, null);
			foreach (MonoBehaviour script in Scripts())
				if (script.started && script.alive)
					Send(script, "Update", null);
			foreach (Coroutine coroutine in coroutines.ToArray())
				if (coroutine.due)
					coroutine.Step();
			if (levelToLoad >= 0)
				Load(levelToLoad);
			RemoveDestroyed();
		}

		static List<MonoBehaviour> Scripts()
		{
			return scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		/// <summary>Destroys all but the DontDestroyOnLoad objects and builds the level from the list.</summary>
		static void Load(int index)
		{
			foreach (GameObject gameObject in scene.ToArray())
				if (!gameObject.keep && gameObject.transform.parent == null)
					Object.Destroy(gameObject);
			RemoveDestroyed();
			levelToLoad = -1;
			loadedLevel = index;
			Console.WriteLine("level " + index + " loaded");
			foreach (Type script in levels[index])
				new GameObject(script.Name).AddComponent(script);
		}

		static void RemoveDestroyed()
		{
			scene.RemoveAll(o => o.destroyed);
			foreach (GameObject gameObject in scene)
				gameObject.components.RemoveAll(c => c.destroyed);
			coroutines.RemoveAll(c => c.done || !c.owner.alive);
		}

		/// <summary>Calls the named method of a script, if it has one; an exception is logged and play goes on.</summary>
		internal static bool Send(Component script, string name, object value)
		{
			MethodInfo method;
			string key = script.GetType().FullName + "." + name;
			if (!methods.TryGetValue(key, out method))
				methods[key] = method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			Call(() => method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value }));
			return true;
		}

		internal static void Call(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null)
					e = e.InnerException;
				Console.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
			}
		}

		static bool Touchable(GameObject gameObject)
		{
			BoxCollider collider = gameObject.components.OfType<BoxCollider>().FirstOrDefault();
			Vector3 scale = gameObject.transform.localScale;
			return gameObject.activeInHierarchy && (collider == null || collider.enabled) && scale.x != 0 && scale.y != 0;
		}

		static void Drag(GameObject gameObject, Vector3 to, int frames)
		{
			if (!Touchable(gameObject))
				return;
			Input.mousePosition = Camera.WorldToScreen(gameObject.transform.position);
			Frame("OnMouseDown", gameObject);
			Input.mousePosition = Camera.WorldToScreen(to);
			for (int i = 0; i < frames; i++)
				Frame("OnMouseDrag", gameObject);
			Frame("OnMouseUp", gameObject);
		}

		static void Add(GameObject gameObject, string[] words)
		{
			if (words.Length == 0)
				return;
			Type type = typeof(Player).Assembly.GetTypes().First(t => t.Name == words[0] && typeof(Component).IsAssignableFrom(t));
			Component component = gameObject.AddComponent(type);
			foreach (string pair in words.Skip(1))
			{
				string[] field = pair.Split(new[] { '=' }, 2);
				FieldInfo info = type.GetField(field[0]);
				info.SetValue(component, Value(info.FieldType, field[1]));
			}
		}

		static object Value(Type type, string text)
		{
			if (type == typeof(GameObject))
				return Resolve(text);
			if (typeof(Component).IsAssignableFrom(type))
				return Resolve(text).GetComponent(type);
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}

		static void Show(GameObject gameObject)
		{
			Transform transform = gameObject.transform;
			string line = gameObject.name + ": position " + Text(transform.position) + ", scale " + Text(transform.localScale)
				+ ", z " + Text(transform.angle) + (gameObject.activeInHierarchy ? ", active" : ", inactive");
			foreach (Component component in gameObject.components)
			{
				tk2dSprite sprite = component as tk2dSprite;
				if (sprite != null)
					line += ", sprite " + sprite.spriteName + ", alpha " + Text(sprite.color.a) + ", flip " + sprite.FlipX;
				if (component is BoxCollider)
					line += ", collider " + (((BoxCollider)component).enabled ? "on" : "off");
				if (component is AudioSource)
					line += ", sound " + (((AudioSource)component).isPlaying ? "playing" : "stopped");
				if (component is ParticleSystem)
					line += ", particles " + (((ParticleSystem)component).isPlaying ? "playing" : "stopped");
				if (component is Renderer)
					line += ", order " + ((Renderer)component).sortingOrder;
			}
			Console.WriteLine(line);
		}

		static string Text(float number)
		{
			return number.ToString("0.#######", CultureInfo.InvariantCulture);
		}

		static string Text(Vector3 vector)
		{
			return "(" + Text(vector.x) + ", " + Text(vector.y) + ", " + Text(vector.z) + ")";
		}

		static float Number(string text)
		{
			return float.Parse(text, CultureInfo.InvariantCulture);
		}

		/// <summary>A name as GameObject.Find takes it, then /i for child i or /name for the child of that name.</summary>
		internal static GameObject Resolve(string path)
		{
			string[] names = path.Split('/');
			Transform transform = GameObject.Find(names[0]).transform;
			foreach (string name in names.Skip(1))
			{
				int index;
				transform = int.TryParse(name, out index) ? transform.GetChild(index)
					: transform.children.FirstOrDefault(c => c.name == name && !c.destroyed) ?? transform.AddChild(name);
			}
			return transform.gameObject;
		}
	}
}

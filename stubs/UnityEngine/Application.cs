/*
 * Stand-in for Unity's static services: Application, Screen, Input and Debug, with the enums and
 * the attribute the scripts name. The platform is Android, the game's own; what would leave the
 * game (a web page, quitting, a screenshot) prints what it would do.
 */
using System;

namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static int loadedLevel { get { return Player.loadedLevel; } }
		public static string persistentDataPath { get { return Environment.CurrentDirectory; } }

		/// <summary>Carried out at the end of the frame.</summary>
		public static void LoadLevel(int index)
		{
			Player.levelToLoad = index;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open URL: " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("quit");
			Player.quit = true;
		}

		public static void CaptureScreenshot(string filename)
		{
			Console.WriteLine("screenshot: " + filename + " (no renderer: no image is drawn)");
		}
	}

	public static class Screen
	{
		public static bool showCursor { get; set; } = true;
	}

	/// <summary>What the player's input set (Player.cs).</summary>
	public static class Input
	{
		internal static KeyCode heldKey;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKey(KeyCode key)
		{
			return heldKey == key;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum RuntimePlatform { Android }

	public enum KeyCode { None, Escape }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}
}

namespace UnityEngine.UI
{
}

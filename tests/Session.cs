using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The game keeps static singletons, so its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A run of the game through its player, from the program's own level list, with what it prints.</summary>
static class Session
{
	static StringWriter output = new StringWriter();
	static int read;

	/// <summary>
	/// A new run, as a new process would start (the game's static state cleared), past its first
	/// frame; for a later level, loaded with Application.LoadLevel, before that level's first frame.
	/// </summary>
	public static string Begin(int level = 0)
	{
		foreach (Type type in typeof(Program).Assembly.GetTypes().Where(t => t.Namespace == null))
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsInitOnly && !field.IsLiteral)
					field.SetValue(null, null);
		output = new StringWriter();
		read = 0;
		Console.SetOut(output);
		Player.Begin(Program.Levels);
		Player.Command("wait 0.02");
		if (level > 0)
		{
			Application.LoadLevel(level);
			Player.Command("wait 0.02");
		}
		return Output();
	}

	public static string Do(params string[] commands)
	{
		foreach (string command in commands)
			Player.Command(command);
		return Output();
	}

	/// <summary>What was printed since the last call, with \n line ends; no script may have thrown.</summary>
	public static string Output()
	{
		string all = output.ToString(), text = all.Substring(read).Replace(Environment.NewLine, "\n");
		read = all.Length;
		Assert.DoesNotContain("Exception", text);
		return text;
	}

	/// <summary>A path as the player's commands take it.</summary>
	public static Transform Find(string path) { return Player.Resolve(path).transform; }

	public static void At(string path, float x, float y)
	{
		Vector3 position = Find(path).position;
		Assert.Equal(x, position.x, 4);
		Assert.Equal(y, position.y, 4);
	}

	/// <summary>The hand bobs 0.2 down from its spot.</summary>
	public static void HandAt(float x, float y)
	{
		Vector3 position = Find("handinstruction").position;
		Assert.Equal(x, position.x, 4);
		Assert.InRange(position.y, y - 0.2001f, y + 0.0001f);
		Assert.Equal(1, Scale("handinstruction"));
	}

	public static float Scale(string path) { return Find(path).localScale.x; }

	public static float Alpha(string path) { return Find(path).GetComponent<tk2dSprite>().color.a; }

	public static bool ColliderOn(string path) { return Find(path).GetComponent<BoxCollider>().enabled; }

	public static bool Has<T>(string path) where T : Component { return Find(path).GetComponent<T>() != null; }

	/// <summary>The z angle, as the player's show prints it.</summary>
	public static float Z(string path)
	{
		Match match = Regex.Match(Do("show " + path), @", z (-?[\d.]+),");
		return float.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
	}

	public static int Count(string text, string part) { return Regex.Matches(text, Regex.Escape(part)).Count; }
}

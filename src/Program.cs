using System;
using UnityEngine;

// The game's start: its levels as the scripts number them, played from level 0 on the engine
// stand-in, with the player's input read from standard input.
public static class Program
{
	public static readonly Type[][] Levels =
	{
		new[] { typeof(MainMenu), typeof(AdsController), typeof(BgSoundController) },
		new[] { typeof(selectionScene) },
		new[] { typeof(BathScene) },
		new[] { typeof(HairCut) },
		new[] { typeof(punctureScene) },
		new[] { typeof(TyreFittingScene) },
		new[] { typeof(LastScene) },
	};

	static void Main()
	{
		Player.Play(Levels, Console.In);
	}
}

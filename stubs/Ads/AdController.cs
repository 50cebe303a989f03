/*
 * Stand-in for Leadbolt's AdController (ad services are not rebuilt): loading an ad of the section
 * set last prints what a player would see.
 */
using System;

public static class AdController
{
	public const int TYPE_DISPLAY = 0;
	static string sectionId;

	public static void initAdWithSectionId(string id, int type)
	{
		sectionId = id;
	}

	public static void loadAd()
	{
		Console.WriteLine("ad: Leadbolt ad shown (section \"" + sectionId + "\")");
	}
}

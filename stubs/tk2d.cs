/*
 * Stand-in for 2D Toolkit's sprite. The art is missing, so every sprite shares one blank collection
 * that learns sprite names as they are asked for; the shown name can be read back for display.
 */
using System.Collections.Generic;
using UnityEngine;

public class tk2dSprite : Component
{
	public Color color = new Color(1, 1, 1, 1);
	public bool FlipX;
	public tk2dSpriteCollectionData Collection = tk2dSpriteCollectionData.blank;
	int spriteId = -1;

	internal string spriteName { get { return spriteId < 0 ? "none" : Collection.spriteNames[spriteId]; } }

	public void SetSprite(int newSpriteId)
	{
		spriteId = newSpriteId;
	}

	/// <summary>The sprite's local box: a unit box around its position.</summary>
	public Bounds GetBounds()
	{
		return new Bounds(Vector3.zero, Vector3.one);
	}
}

public class tk2dSpriteCollectionData
{
	internal static readonly tk2dSpriteCollectionData blank = new tk2dSpriteCollectionData();
	internal readonly List<string> spriteNames = new List<string>();

	public int GetSpriteIdByName(string name)
	{
		if (!spriteNames.Contains(name))
			spriteNames.Add(name);
		return spriteNames.IndexOf(name);
	}
}

/// <summary>Only a field type in GameManager.</summary>
public class tk2dSpriteAnimator : Component
{
}

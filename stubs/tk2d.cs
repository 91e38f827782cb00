// Stand-in for 2D Toolkit (tk2d); it is not the toolkit. A sprite keeps its colour and the name of the
// sprite set on it (one shared collection gives every name its own id), an animator and a button keep
// only whether they are on. Nothing is drawn or animated.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
}

public class tk2dSpriteCollectionData
{
	internal List<string> names = new List<string>();

	public int GetSpriteIdByName (string name)
	{
		if (!names.Contains(name)) names.Add(name);
		return names.IndexOf(name);
	}
}

/// <summary>
/// Until a sprite is set it shows the scene's blank placeholder.
/// </summary>
public class tk2dSprite : Component
{
	static tk2dSpriteCollectionData collection = new tk2dSpriteCollectionData();
	int spriteId = -1;
	public Color color = new Color(1f, 1f, 1f, 1f);

	public tk2dSpriteCollectionData Collection { get { return collection; } }

	public tk2dSpriteDefinition CurrentSprite
	{
		get { return new tk2dSpriteDefinition { name = spriteId < 0 ? "blank" : collection.names[spriteId] }; }
	}

	public void SetSprite (int newSpriteId)
	{
		spriteId = newSpriteId;
	}
}

public class tk2dSpriteAnimator : Component
{
	public bool IsPlaying { get; private set; }
	public void Play () { IsPlaying = true; }
	public void Stop () { IsPlaying = false; }
}

public class tk2dTiledSprite : Component
{
	public Vector2 dimensions;
}

public class tk2dButton : Behaviour
{
}

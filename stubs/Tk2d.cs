// Stand-in for 2D Toolkit (tk2d): sprites keep their collection and sprite name, the animator plays
// frame clips the host gives, the camera keeps its resolution overrides. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData : Object
{
	public tk2dSpriteCollectionData (string name) { this.name = name; }
}

public class tk2dSprite : Component
{
	public tk2dSpriteCollectionData Collection;
	public string spriteName;
	public Color color = Color.white;
	public int SortingOrder;

	public void SetSprite (string name) { spriteName = name; }

	public void SetSprite (tk2dSpriteCollectionData collection, string name)
	{
		Collection = collection;
		spriteName = name;
	}
}

public class tk2dSpriteAnimator : Behaviour
{
	class Clip
	{
		public string name;
		public int frames;
		public float fps;
		public bool loop;
	}

	readonly List<Clip> clips = new List<Clip> ();
	Clip current;
	float time;
	bool playing;

	public int CurrentFrame { get; private set; }

	// The host gives the clips: name, number of frames, frames per second, looping or once
	public void AddClip (string name, int frames, float fps, bool loop)
	{
		clips.Add (new Clip { name = name, frames = frames, fps = fps, loop = loop });
	}

	public void Play (string name)
	{
		Clip clip = clips.Find (c => c.name == name);
		if (clip == null)
			return;
		current = clip;
		time = 0f;
		CurrentFrame = 0;
		playing = true;
	}

	public bool IsPlaying (string name) { return playing && current.name == name; }

	// The clip playing, for the host's printout
	public string Playing { get { return playing ? current.name : null; } }

	internal override void EngineTick (float deltaTime)
	{
		if (!playing || !enabled)
			return;
		time += deltaTime;
		int frame = (int)(time * current.fps);
		if (frame < current.frames)
			CurrentFrame = frame;
		else if (current.loop)
			CurrentFrame = frame % current.frames;
		else
			playing = false;
	}
}

public class tk2dCameraResolutionOverride
{
	public enum MatchByType { Wildcard }
	public enum AutoScaleMode { FitHeight, StretchToFit }

	public MatchByType matchBy;
	public AutoScaleMode autoScaleMode;
}

public class tk2dCamera : Component
{
	public tk2dCameraResolutionOverride[] resolutionOverride = new tk2dCameraResolutionOverride[0];
}

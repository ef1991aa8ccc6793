// A plain stand-in for 2D Toolkit, not the toolkit itself: plays a numbered clip for its length
// and tells animationCompleteDelegate when it ends. Nothing is drawn.
using UnityEngine;

public class tk2dAnimatedSprite : tk2dSprite
{
	public delegate void AnimationCompleteDelegate(tk2dAnimatedSprite sprite, int clipId);

	public AnimationCompleteDelegate animationCompleteDelegate;
	public int clipId;
	float clipLength = 1f;
	float clipTime;
	bool isPlaying;

	public void Play(int id)
	{
		clipId = id;
		clipTime = 0f;
		isPlaying = true;
	}

	void Update()
	{
		if (!isPlaying) return;
		clipTime += Time.deltaTime;
		if (clipTime >= clipLength - 0.001f) {
			isPlaying = false;
			if (animationCompleteDelegate != null) animationCompleteDelegate(this, clipId);
		}
	}
}

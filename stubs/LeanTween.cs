// Stand-in for LeanTween, the tweening library: a small working replacement written from the
// game's calls. Its tweens advance by Time.deltaTime each frame, in the Update of a LeanTween
// object that the first tween puts in the scene.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
	linear,
	easeOutQuad
}

public class LTRect
{
	public Rect rect;

	public float alpha = 1f;

	public LTRect(float x, float y, float width, float height)
	{
		this.rect = new Rect(x, y, width, height);
	}
}

public class LTDescr
{
	internal float time;

	internal float passed;

	internal LeanTweenType ease;

	// Sets the tweened value for a fraction of the way from 0 to 1.
	internal Action<float> apply;

	internal Action onComplete;

	public LTDescr setEase(LeanTweenType ease)
	{
		this.ease = ease;
		return this;
	}

	public LTDescr setOnComplete(Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}
}

public class LeanTween : MonoBehaviour
{
	private static readonly List<LTDescr> tweens = new List<LTDescr>();

	private static LeanTween runner;

	public static LTDescr move(LTRect ltRect, Vector2 to, float time)
	{
		Vector2 from = new Vector2(ltRect.rect.x, ltRect.rect.y);
		return LeanTween.Add(time, t =>
		{
			ltRect.rect.x = from.x + (to.x - from.x) * t;
			ltRect.rect.y = from.y + (to.y - from.y) * t;
		});
	}

	public static LTDescr alpha(LTRect ltRect, float to, float time)
	{
		float from = ltRect.alpha;
		return LeanTween.Add(time, t => ltRect.alpha = from + (to - from) * t);
	}

	private static LTDescr Add(float time, Action<float> apply)
	{
		if (LeanTween.runner == null)
		{
			LeanTween.runner = new GameObject("LeanTween").AddComponent<LeanTween>();
		}
		LTDescr tween = new LTDescr { time = time, apply = apply };
		LeanTween.tweens.Add(tween);
		return tween;
	}

	public virtual void Update()
	{
		foreach (LTDescr tween in LeanTween.tweens.ToArray())
		{
			tween.passed = Math.Min(tween.passed + Time.deltaTime, tween.time);
			float t = tween.passed / tween.time;
			tween.apply(tween.ease == LeanTweenType.easeOutQuad ? t * (2f - t) : t);
			if (tween.passed >= tween.time)
			{
				LeanTween.tweens.Remove(tween);
				if (tween.onComplete != null)
				{
					tween.onComplete();
				}
			}
		}
	}
}

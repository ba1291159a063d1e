// Stands in for the LeanTween tweening library: move, moveX, moveY, color and alphaText tweens run each frame by a hidden runner.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType
{
	linear,
	easeOutQuad
}

public static class LeanTween
{
	static TweenRunner runner;

	public static LTDescr move(GameObject gameObject, Vector3 to, float time)
	{
		Transform tr = gameObject.transform;
		Vector3 from = default(Vector3);
		return Add(gameObject, time,
			() => from = tr.position,
			t => tr.position = Vector3.Lerp(from, to, t));
	}

	public static LTDescr moveX(GameObject gameObject, float to, float time)
	{
		Transform tr = gameObject.transform;
		float from = 0f;
		return Add(gameObject, time,
			() => from = tr.position.x,
			t => { Vector3 p = tr.position; tr.position = new Vector3(Lerp(from, to, t), p.y, p.z); });
	}

	public static LTDescr moveY(GameObject gameObject, float to, float time)
	{
		Transform tr = gameObject.transform;
		float from = 0f;
		return Add(gameObject, time,
			() => from = tr.position.y,
			t => { Vector3 p = tr.position; tr.position = new Vector3(p.x, Lerp(from, to, t), p.z); });
	}

	// Tints the object's SpriteRenderer, alpha included.
	public static LTDescr color(GameObject gameObject, Color to, float time)
	{
		SpriteRenderer ren = gameObject.GetComponent<SpriteRenderer>();
		Color from = to;
		return Add(gameObject, time,
			() => { if (ren != null) from = ren.color; },
			t => { if (ren != null) ren.color = Color.Lerp(from, to, t); });
	}

	// Fades the alpha of the Text on the given object.
	public static LTDescr alphaText(RectTransform rectTransform, float to, float time)
	{
		Text text = rectTransform.gameObject.GetComponent<Text>();
		float from = to;
		return Add(rectTransform.gameObject, time,
			() => from = text.color.a,
			t => { Color c = text.color; text.color = new Color(c.r, c.g, c.b, Lerp(from, to, t)); });
	}

	static LTDescr Add(GameObject target, float time, Action begin, Action<float> apply)
	{
		if (runner == null) {
			GameObject go = new GameObject("~LeanTween");
			UnityEngine.Object.DontDestroyOnLoad(go);
			runner = go.AddComponent<TweenRunner>();
		}
		LTDescr d = new LTDescr(target, time, begin, apply);
		runner.tweens.Add(d);
		return d;
	}

	static float Lerp(float a, float b, float t)
	{
		return a + (b - a) * t;
	}
}

// One running tween; every setter returns the descriptor so calls chain.
public class LTDescr
{
	GameObject target;
	float time;
	Action begin;
	Action<float> apply;

	float delay;
	LeanTweenType ease = LeanTweenType.linear;
	bool useEstimatedTime;
	Action onComplete;
	Action<object> onCompleteObject;
	object onCompleteParam;

	float elapsed;
	bool started;

	internal LTDescr(GameObject target, float time, Action begin, Action<float> apply)
	{
		this.target = target;
		this.time = time;
		this.begin = begin;
		this.apply = apply;
	}

	public LTDescr setDelay(float delay)
	{
		this.delay = delay;
		return this;
	}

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

	public LTDescr setOnComplete(Action<object> onComplete)
	{
		this.onCompleteObject = onComplete;
		return this;
	}

	public LTDescr setOnCompleteParam(object param)
	{
		this.onCompleteParam = param;
		return this;
	}

	// true: the tween runs on unscaled time, so it goes on while timeScale is 0.
	public LTDescr setUseEstimatedTime(bool useEstimatedTime)
	{
		this.useEstimatedTime = useEstimatedTime;
		return this;
	}

	// Advances the tween by one frame; returns true when it is over (finished or its target destroyed).
	internal bool Step()
	{
		if (target == null) {
			return true;
		}
		elapsed += useEstimatedTime ? Time.unscaledDeltaTime : Time.deltaTime;
		if (elapsed < delay) {
			return false;
		}
		if (!started) {
			started = true;
			begin();
		}
		float t = time <= 0f ? 1f : System.Math.Min((elapsed - delay) / time, 1f);
		if (t < 1f) {
			apply(ease == LeanTweenType.easeOutQuad ? t * (2f - t) : t);
			return false;
		}
		apply(1f);
		return true;
	}

	internal void Complete()
	{
		if (onCompleteObject != null) {
			onCompleteObject(onCompleteParam);
		} else if (onComplete != null) {
			onComplete();
		}
	}

	internal bool TargetAlive()
	{
		return target != null;
	}
}

// Hidden object that drives all tweens once per frame.
internal class TweenRunner : MonoBehaviour
{
	internal List<LTDescr> tweens = new List<LTDescr>();

	void Update()
	{
		foreach (LTDescr d in tweens.ToArray()) {
			if (d.Step()) {
				tweens.Remove(d);
				if (d.TargetAlive()) {
					d.Complete();
				}
			}
		}
	}
}

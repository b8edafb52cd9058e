// Stand-in for NGUI 2.x: UITweener with TweenAlpha and TweenPosition, written from the game's calls.
// A tween moves its value from 'from' to 'to' over 'duration' seconds while it is enabled.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }
	public enum Style { Once, Loop, PingPong }
	public delegate void OnFinished (UITweener tween);

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float delay = 0f;
	public float duration = 1f;
	public bool ignoreTimeScale = true;
	public GameObject eventReceiver;
	public string callWhenFinished;
	public OnFinished onFinished;

	float mFactor = 0f;     // position along the tween, 0..1
	int mDir = 1;           // 1 forward, -1 reverse
	float mWait = 0f;       // delay still to wait
	float mLastReal = -1f;

	public float tweenFactor { get { return mFactor; } }

	// Real seconds of this frame: game time undone from the time scale, or the real clock while paused.
	float RealDelta ()
	{
		float now = Time.realtimeSinceStartup;
		float dt = Time.timeScale > 0f ? Time.deltaTime / Time.timeScale : (mLastReal < 0f ? 0f : now - mLastReal);
		mLastReal = now;
		return Mathf.Max(0f, dt);
	}

	// Protected, so a lookup on the subclass finds it.
	protected void Update ()
	{
		float dt = ignoreTimeScale ? RealDelta() : Time.deltaTime;
		if (mWait > 0f) { mWait -= dt; if (mWait > 0f) return; dt = -mWait; mWait = 0f; }
		mFactor += mDir * (duration > 0f ? dt / duration : 1f);
		bool done = false;
		if (style == Style.Loop) mFactor -= Mathf.Floor(mFactor);
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 2f - mFactor; mDir = -1; }
			else if (mFactor < 0f) { mFactor = -mFactor; mDir = 1; }
		}
		else if (mFactor >= 1f || mFactor <= 0f) { mFactor = Mathf.Clamp01(mFactor); done = true; }
		Sample(mFactor, done);
		if (done) Finish();
	}

	void Finish ()
	{
		enabled = false;
		if (onFinished != null) onFinished(this);
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
	}

	public void Sample (float factor, bool isFinished)
	{
		float f = Mathf.Clamp01(factor);
		if (method == Method.EaseIn) f = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - f));
		else if (method == Method.EaseOut) f = Mathf.Sin(0.5f * Mathf.PI * f);
		else if (method == Method.EaseInOut) f = f - Mathf.Sin(2f * Mathf.PI * f) / (2f * Mathf.PI);
		OnUpdate(f, isFinished);
	}

	protected abstract void OnUpdate (float factor, bool isFinished);

	public void Play (bool forward) { mDir = forward ? 1 : -1; mWait = delay; enabled = true; }
	public void Toggle () { Play(mDir < 0); }
	public void Reset () { mFactor = mDir > 0 ? 0f : 1f; mWait = delay; Sample(mFactor, false); }

	// Gets or adds the tween on the object and starts it from the beginning, forward, once.
	public static T Begin<T> (GameObject go, float duration) where T : UITweener, new()
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.style = Style.Once;
		comp.method = Method.Linear;
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.mDir = 1;
		comp.mWait = comp.delay;
		comp.mLastReal = -1f;
		comp.enabled = true;
		return comp;
	}

	// A zero-length tween lands on its end value at once.
	protected static void EndNowIfInstant (UITweener t)
	{
		if (t.duration > 0f) return;
		t.mFactor = 1f;
		t.Sample(1f, true);
		t.Finish();
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	// The widget on this object, or else its panel.
	public float alpha
	{
		get
		{
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) return w.alpha;
			UIPanel p = GetComponent<UIPanel>();
			return p != null ? p.alpha : 1f;
		}
		set
		{
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) { w.alpha = value; return; }
			UIPanel p = GetComponent<UIPanel>();
			if (p != null) p.alpha = value;
		}
	}

	protected override void OnUpdate (float factor, bool isFinished) { alpha = from + (to - from) * factor; }

	public static TweenAlpha Begin (GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = Begin<TweenAlpha>(go, duration);
		comp.from = comp.alpha;
		comp.to = alpha;
		EndNowIfInstant(comp);
		return comp;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Vector3 position { get { return transform.localPosition; } set { transform.localPosition = value; } }

	protected override void OnUpdate (float factor, bool isFinished) { position = from + (to - from) * factor; }

	public static TweenPosition Begin (GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = Begin<TweenPosition>(go, duration);
		comp.from = comp.position;
		comp.to = pos;
		EndNowIfInstant(comp);
		return comp;
	}
}

// Stand-in of the NGUI kit's tweens: UITweener runs an eased factor each frame, Once ends with
// the eventReceiver's callWhenFinished, PingPong goes on; TweenScale and TweenRotation apply it.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseOut }
	public enum Style { Once, PingPong }

	public Method method;
	public Style style;
	public float duration = 1;
	public GameObject eventReceiver;
	public string callWhenFinished;
	float m_factor;

	public static T Begin<T>(GameObject go, float duration) where T : UITweener, new()
	{
		T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
		tween.duration = duration;
		tween.m_factor = 0;
		tween.enabled = true;
		return tween;
	}

	void Update()
	{
		m_factor += Time.deltaTime / duration;
		bool finished = style == Style.Once && m_factor >= 1;
		float factor = style == Style.PingPong ? 1 - Math.Abs(1 - m_factor % 2) : Math.Min(m_factor, 1);
		OnUpdate(method == Method.EaseOut ? 1 - (1 - factor) * (1 - factor) : factor, finished);
		if (finished)
		{
			enabled = false;
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished);
		}
	}

	protected abstract void OnUpdate(float factor, bool isFinished);
}

public class TweenScale : UITweener
{
	public Vector3 from, to;
	protected override void OnUpdate(float factor, bool isFinished) => transform.localScale = Vector3.Lerp(from, to, factor);

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = Begin<TweenScale>(go, duration);
		tween.from = go.transform.localScale;
		tween.to = scale;
		return tween;
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void OnUpdate(float factor, bool isFinished) => transform.localEulerAngles = Vector3.Lerp(from, to, factor);

	public static TweenRotation Begin(GameObject go, float duration, Quaternion rotation)
	{
		TweenRotation tween = Begin<TweenRotation>(go, duration);
		tween.from = go.transform.localEulerAngles;
		tween.to = rotation.eulerAngles;
		return tween;
	}
}

using UnityEngine;

// Tweens a float from "from" to "to": each update sends it as customFunction to the target's
// object, or writes it with a format into the target's UILabel (BeginUILabel).
public class TweenValue : UITweener
{
	public float from;
	public float to;
	public Transform target;
	public string customFunction;
	string m_format;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		float value = from + (to - from) * factor;
		if (target == null)
			return;
		if (m_format != null)
			target.GetComponent<UILabel>().text = string.Format(m_format, value);
		else if (!string.IsNullOrEmpty(customFunction))
			target.gameObject.SendMessage(customFunction, value);
	}

	public static TweenValue Begin(GameObject go, float duration, float to)
	{
		TweenValue tween = Begin<TweenValue>(go, duration);
		tween.to = to;
		tween.m_format = null;
		return tween;
	}

	public static TweenValue BeginUILabel(GameObject go, Transform target, float duration, float from, float to, string format)
	{
		TweenValue tween = Begin(go, duration, to);
		tween.from = from;
		tween.target = target;
		tween.m_format = format;
		return tween;
	}
}

using System;
using UnityEngine;

// Shows the time left to the saved next wheel time as hh:mm:ss while it plays.
public class TimerView : MonoBehaviour
{
	public UILabel labelTimer;
	bool m_play;

	public void Play()
	{
		m_play = true;
		Update();
	}

	public void Stop()
	{
		m_play = false;
	}

	public bool isEnable()
	{
		return m_play;
	}

	void Update()
	{
		if (!m_play)
			return;
		TimeSpan left = World.player.get_next_wheel_time() - DateTime.Now;
		if (left < TimeSpan.Zero)
			left = TimeSpan.Zero;
		labelTimer.text = string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
	}
}

using System;
using UnityEngine;

// Raises OnTimerExpire once when the saved next wheel time passes while the game runs.
public class TimerManager : MonoBehaviour
{
	public static event Action<ETimer> OnTimerExpire;
	bool m_waiting;

	void Update()
	{
		bool waiting = World.player.get_next_wheel_time() > DateTime.Now;
		if (m_waiting && !waiting && OnTimerExpire != null)
			OnTimerExpire(ETimer.wheel_of_fortune);
		m_waiting = waiting;
	}
}

/*
 * Shows whether the wheel of fortune is ready and opens it on click. Awake sets the state from the
 * next wheel time, the wheel timer's expiry makes it ready, and a click while the timer runs is
 * ignored.
 */
using UnityEngine;
using AdSystem;

public class WheelOfFortuneButton : MonoBehaviour 
{
	public	UISprite	wheelSprite;
	public	BoxCollider	_collider;
	public TimerView	timerView;
	void Awake()
	{
		TimerManager.OnTimerExpire += OnTimerExpire;

		SetBtnEnable(World.player.get_next_wheel_time() <= System.DateTime.Now);
	}	

	void	OnTimerExpire(ETimer timer)
	{
		if (timer == ETimer.wheel_of_fortune)
		{
			timerView.Stop();
			SetBtnEnable(true);
		}
	}

	void OnClick ()
	{
		if (timerView.isEnable())
			return;

		update_wheel_fortune();
	}


	/// <summary>
	/// Ready stops the timer, shows READY and pulses the sprite between its scale and 5% larger
	/// every 0.8 seconds. Not ready runs the timer and removes that pulse.
	/// </summary>
	void	SetBtnEnable(bool _enable)
	{
		if (timerView != null && timerView.labelTimer != null)
		{
			if (_enable)
			{
				timerView.Stop();
				timerView.labelTimer.text = "READY";
				timerView.labelTimer.color = Color.white;
			}
			else
			{
				timerView.labelTimer.color = Color.white;
				timerView.Play();
			}

		}

		if (wheelSprite != null)
		{
			if (_enable)
			{
				TweenScale t = TweenScale.Begin(wheelSprite.gameObject, 0.8f, wheelSprite.transform.localScale * 1.05f);
				t.from = wheelSprite.transform.localScale;
				t.style = UITweener.Style.PingPong;
			}
			else
			{
				TweenScale t = wheelSprite.gameObject.GetComponent<TweenScale>();
				if (t != null)
					Destroy(t);
				wheelSprite.color = Color.white;
				wheelSprite.MakePixelPerfect();
			}
		}
	}


	void	update_wheel_fortune()
	{
		// Resets the wheel time before opening the window, then switches the button to its
		// countdown state.
		World.player.reset_next_wheel_time();
		WindowManager.show_window(EGameWindow.wnd_wheel_fortune);
		SetBtnEnable(false);

	}

	void	OnDestroy()
	{
		TimerManager.OnTimerExpire -= OnTimerExpire;


	}
}

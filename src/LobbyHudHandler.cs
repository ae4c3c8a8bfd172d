/*
 * Updates the lobby money label and plays effects when money rises. Start subscribes to player and
 * spin events, and OnDestroy removes the same handlers. A rise tints the money particles white and
 * starts four light pulses running around LightsPath.halos until the next spin. The label counts
 * from the old value to the new one.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;
using AdSystem;

public class LobbyHudHandler : MonoBehaviour 
{
	public UILabel	labelMoneyCount;
	public ParticleSystem MoneyRiseParticles;
	bool isRoundGlow;
	public GameObject[] spotLights;

	public UISlider expProgress;

	void Start()
	{
		Player.onPlayerMoneyChanged += OnPlayerMoneyChanged;
		Player.onCrystalsCountChanged += OnGemsChanged;
		Player.onExtraMarksCountChanged += OnExtraChanged;
		UISlotController.OnSpinEvent += OnSpinEvent;
		InitValues();
	}
		
	void	InitValues()
	{
		
		if (labelMoneyCount != null)
			labelMoneyCount.text = string.Format("{0:0.##}", World.player.get_monets());
	}

	void OnSpinEvent()
	{
		isRoundGlow = false;
	}
	
	/// <summary>
	/// Equal values do nothing; a drop tweens the label down without particles or glow.
	/// </summary>
	void OnPlayerMoneyChanged(float oldValue, float newValue)
	{
		if ((labelMoneyCount != null) && (oldValue != newValue))
		{
			if (newValue > oldValue)
			{
				MoneyRiseParticles.startColor = Color.white;
				StartCoroutine(roundGlow());
			}
			TweenValue tmp = TweenValue.BeginUILabel(labelMoneyCount.gameObject, labelMoneyCount.transform, 1f, oldValue, newValue, "{0:0}");
			tmp.eventReceiver = this.gameObject;
			tmp.callWhenFinished = "OnEndTweenMoney";
		}
	}
	
	/// <summary>
	/// Writes the final value with up to two decimals, since the tween shows whole numbers only.
	/// </summary>
	void OnEndTweenMoney()
	{
		MoneyRiseParticles.startColor = Color.clear;
		if (labelMoneyCount != null)
		{
			labelMoneyCount.text = string.Format("{0:0.##}", World.player.get_monets());
		}
	}

	/// <summary>
	/// The four indices start a quarter of the list apart, so 20 halos begin at 0, 10, 5 and 15.
	/// About every 0.0417 seconds, the loop pops those halos to scale 64, shrinks them to zero over
	/// 0.25 seconds and moves each index on by one, wrapping at the end. It needs a non-empty halo
	/// list; an empty one throws on the first index.
	/// </summary>
	IEnumerator roundGlow()
	{
		isRoundGlow = true;
		int i = 0;
		int j = LightsPath.halos.Count / 2;
		int l = LightsPath.halos.Count/4;
		int m = 3 * LightsPath.halos.Count/4;
		while(isRoundGlow)
		{
			if (i == LightsPath.halos.Count)
				i = 0;
			if (j == LightsPath.halos.Count)
				j = 0;
			if (l == LightsPath.halos.Count)
				l = 0;
			if (m == LightsPath.halos.Count)
				m = 0;
			
			LightsPath.halos[i].transform.localScale = new Vector3(64, 64, 1);
			LightsPath.halos[j].transform.localScale = new Vector3(64, 64, 1);
			LightsPath.halos[l].transform.localScale = new Vector3(64, 64, 1);
			LightsPath.halos[m].transform.localScale = new Vector3(64, 64, 1);
			
			TweenScale.Begin(LightsPath.halos[i], 0.25f, new Vector3(0, 0, 1));
			TweenScale.Begin(LightsPath.halos[j], 0.25f, new Vector3(0, 0, 1));
			TweenScale.Begin(LightsPath.halos[l], 0.25f, new Vector3(0, 0, 1));
			TweenScale.Begin(LightsPath.halos[m], 0.25f, new Vector3(0, 0, 1));
			yield return new WaitForSeconds(0.0417f);
			i++;
			j++;
			l++;
			m++;

		}

		// Once a spin stops the loop, every halo is hidden.
		foreach(GameObject halo in LightsPath.halos)
		{
			halo.transform.localScale = new Vector3(0, 0, 1);
		}
	} 
		
		
		
	void OnGemsChanged(int oldValue, int newValue)
	{
	}

	void  OnExtraChanged(EExtraMarkType markType, int count)
	{
	} 

	public void	on_button_shop()
	{
		WindowManager.show_window(EGameWindow.wnd_shop);
	}

	void	on_button_settings()
	{
		WindowManager.show_window(EGameWindow.wnd_settings);
	}

	public void	on_button_help()
	{
		WindowManager.show_window(EGameWindow.wnd_help);
	}

	void OnDestroy()
	{
		UISlotController.OnSpinEvent -= OnSpinEvent;
		Player.onPlayerMoneyChanged -= OnPlayerMoneyChanged;
		Player.onCrystalsCountChanged -= OnGemsChanged;
		Player.onExtraMarksCountChanged -= OnExtraChanged;
	}

}

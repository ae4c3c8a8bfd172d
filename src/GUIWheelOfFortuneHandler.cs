/*
 * Runs one wheel-of-fortune spin. Start builds the prize amounts and hands them to
 * WheelWinManager. A click then picks the prize by chance before the spin starts, and a tween
 * turns the wheel to that prize's sector. After a short pause, ShowResult credits the player and
 * opens the win window. The prize is decided in WheelResult, and the animation only lands on it. A
 * static instance lets Replay re-enable the button and rerun Start, and the window hides once the
 * win window returns true.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using AdSystem;

[Obfuscation (Exclude=true)]
public class GUIWheelOfFortuneHandler : MonoBehaviour 
{
	[SerializeField] private	WheelWinManager	m_WinMngr;
	private	WheelWinExt	m_ext_win;
	public Transform wheel;
	public FortuneWheelHandler wheelHandler;
	public GameObject buttonPush;
	float speed;
	float oneWheel;
	public static bool IsActive;
	WheelOfFortuneData wheelOfFortuneData;
	Dictionary<string, object> result = new Dictionary<string, object>();
	public static float maxTime = 3;

	public static bool	wheelIsStarted;

	static GUIWheelOfFortuneHandler instance;

	bool isReplay;
	int wheel_purchase_bonus;

	/// <summary>
	/// Acts on the most recently awakened handler and does nothing if none exists.
	/// </summary>
	public static	void Replay()
	{
		if (instance != null)
		{
			instance.EnableButton(true);
			instance.isReplay = true;
			instance.wheelHandler._BoxCollider.enabled = true;
			instance.Start();
		}
	}
	public Collider2D arrowCollider;

    public WindowBase window;

	Dictionary<WheelWin, int>	win_dic = new Dictionary<WheelWin, int>();

	void Start()
	{
    	// Awake has already created the data object, so this non-null call re-enables the wheel
    	// collider.
    	OnGetWheelData(wheelOfFortuneData, null);

		// Needs a fresh dictionary on each run, because Replay calls Start again and Add throws on
		// keys already present.
		win_dic = new Dictionary<WheelWin, int>();
		win_dic.Add(WheelWin.bonus, 30);
		win_dic.Add(WheelWin.wild, 30);
		win_dic.Add(WheelWin.scatter, 30);
		win_dic.Add(WheelWin.crystals, 10);
		// In 70% of runs the magic box is an extra pack worth 10; otherwise it is a discount of
		// 50, 100 or 150.
		m_ext_win = (UnityEngine.Random.Range(0, 100) < 70)? WheelWinExt.extra_pack : WheelWinExt.discount;
		int val = 10;
		if (m_ext_win == WheelWinExt.discount)
			val = UnityEngine.Random.Range (1, 4) * 50;
		win_dic.Add(WheelWin.magic_box, val);
		float coins = World.player.get_bonus_coins();
		// Treasury is the bonus coins times 0.5, 1 or 2, each with equal odds; 1000 coins and a
		// roll of 0 give 500.
		int randomBonus = UnityEngine.Random.Range(0, 3);
		float koef = 1;
		if (randomBonus == 0)
			koef = 0.5f;
		if (randomBonus == 2)
			koef = 2;
		win_dic.Add(WheelWin.treasury, (int)(coins * koef));
		m_WinMngr.Init(win_dic, m_ext_win);
	}

		
	void Awake()
	{
		instance = this;
		wheelIsStarted = false;
		IsActive = true;
        
        wheelOfFortuneData = new WheelOfFortuneData();
	}
	
	void OnDestroy()
	{
		
		IsActive = false;
		wheelIsStarted = false;
	}
	
	void OnGetWheelData(object sender, System.EventArgs e)
	{
		if (this == null) return;
		if (sender == null) return;
		
		wheelOfFortuneData = (WheelOfFortuneData)sender;
		wheelHandler._BoxCollider.enabled = true;
	}
	
	public void EnableButton(bool enable)
	{
		buttonPush.GetComponent<BoxCollider>().enabled = enable;
	}
	
	internal	void WheelGo()
	{
		WheelResult();
		EnableButton(false);
		currentAngle = wheel.localEulerAngles.z;
		// The target is two full turns, plus 60 degrees per integer value of m_res, plus up to 24
		// degrees either way; a value of 2 lands between 816 and 864.
		float wheelAngle = (360 * 2) + (int)m_res * 60 + UnityEngine.Random.Range(-24f, 24f);
        
		arrowCollider.enabled = true    ;
		TweenValue spin = TweenValue.Begin(wheel.gameObject, maxTime, wheelAngle);
		
		spin.duration = maxTime;
		spin.from = currentAngle;
		spin.method = UITweener.Method.EaseOut;
		spin.target = this.transform;
		spin.customFunction = "SetValue";
		spin.eventReceiver = gameObject;
		spin.callWhenFinished = "OnRotationFinish";
	}

	/// <summary>
	/// Maps a roll of 0 to 99 in bands of 16: crystals, treasury, bonus, wild, then scatter. Rolls
	/// of 80 to 99 are left as magic_box, so magic_box gets 20% and each other prize 16%.
	/// </summary>
	WheelWin GetWinByChance(int val)
	{
		WheelWin result = WheelWin.magic_box;
		if (val < 16)
		{
			result = WheelWin.crystals;
		}
		else if (val < 32)
		{
			result = WheelWin.treasury;
		}
		else if (val < 48)
		{
			result = WheelWin.bonus;
		}
		else if(val < 64)
		{
			result = WheelWin.wild;
		}
		else if (val < 80)
		{
			result = WheelWin.scatter;
		}
		return result;
	}
	
	void WheelResult()
	{
		m_res = GetWinByChance(UnityEngine.Random.Range(0, 100));
	}
	
	void OnGetWheelResult(object sender, System.EventArgs e)
	{
		if (this == null) return;
		if (sender == null) return;
		if (!(sender is Dictionary<string, object>)) return;
		result = (Dictionary<string, object>)sender;
		
	}
	
	
	void OnGoClick()
	{
		WheelGo();
	}
	
	void SetValue (float val)
	{
		
		wheel.localEulerAngles = new Vector3(0, 0, val);
	}


	[Obfuscation (Exclude=true)]
	void OnRotationFinish()
	{
		
		arrowCollider.enabled = false;  
		
		// A 0.8 second tween with no target serves only as a pause before ShowResult is called.
		TweenValue tmp = TweenValue.Begin(gameObject, 0.8f, 10);
		tmp.target = null;
		tmp.eventReceiver = gameObject;
		tmp.callWhenFinished = "ShowResult";
	}
	
	[Obfuscation (Exclude=true)]
	void ShowResult()
	{
		bool val = true;
		if (result.ContainsKey("result") && result["result"] is bool)
		{
			val = (bool)result["result"];
		}
		if (Utils.debug)
			Debug.Log("RESULT = " + m_res);
		Dictionary<string, string> data = new Dictionary<string, string>();
		// Throws if m_res has no entry; Start adds all six prizes that GetWinByChance can return.
		var amount = win_dic[m_res];
		// A first spin clears any earlier purchase bonus, while a replay keeps it.
		if(!isReplay)
		{
			World.player.set_wheel_purchase_bonus(0);
		}
		switch(m_res)
		{
		case WheelWin.bonus:
			data.Add("anim", "bonus");
			World.player.update_extra_bonus_count(amount);
			data.Add("text", "+ " + amount.ToString());
			break;
		case WheelWin.crystals:
			data.Add("texture", "wheel_crystal");
			data.Add("text", "+ " + amount.ToString());
			World.player.update_crystals_count(amount);
			break;
		case WheelWin.magic_box:
			data.Add ("texture", "wheel_gift");
			data.Add ("text", WheelWinManager.GetWinText(amount.ToString(), m_ext_win));
			switch (m_ext_win)
			{
				case WheelWinExt.discount:
					// Kept so OnClose can apply the discount again when the win window is
					// accepted.
					wheel_purchase_bonus = amount;
					World.player.set_wheel_purchase_bonus(amount);
				break;
				case WheelWinExt.extra_pack:
					World.player.update_extra_bonus_count(amount);
					World.player.update_extra_wild_count(amount);
				break;
			}
			break;
		case WheelWin.scatter:
			data.Add("anim", "scatter");
			data.Add("text", "+ " + amount.ToString());
			World.player.update_extra_scatter_count(amount);
			break;
		case WheelWin.treasury:
			data.Add("texture", "wheel_gold");
			data.Add("text", "+ " + amount.ToString() + " " + Localization.instance.Get("lbl_coins"));
			World.player.update_monets(amount);
			break;
		case WheelWin.wild:
			data.Add("anim", "wild");
			data.Add("text", "+ " + amount.ToString());
			World.player.update_extra_wild_count(amount);
			break;
		}
		WindowManager.show_modal_window(EGameWindow.wnd_win_wheel_fortune, data, OnClose); 
	}

    void OnClose(WindowData sender)
    {
		// returnParametrs must hold a bool; the cast throws on null or on any other type.
		if ((bool)sender.returnParametrs)
		{
			World.player.set_wheel_purchase_bonus(wheel_purchase_bonus);
			window.hide();
		}
	}
	
	float currentWheelAngle;
    float currentAngle;

	WheelWin	m_res = WheelWin.bonus;
	
	bool leftRotate = true;
	
}

public class WheelOfFortuneResult
{
	public	int		count;
	public	string	textureName = string.Empty;
	public	string	spriteName = string.Empty;
	public	string	name = string.Empty;
}

public class WheelOfFortuneData 
{
	internal string w1 = WheelWin.scatter.ToString();
	internal string w2 = WheelWin.treasury.ToString();
	internal string w3 = WheelWin.bonus.ToString();
	internal string w4 = WheelWin.crystals.ToString();
	internal string w5 = WheelWin.wild.ToString();
	internal string w6 = WheelWin.magic_box.ToString();
}

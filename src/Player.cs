using System;
using System.Globalization;
using UnityEngine;

// The saved player: every value is read from and written to PlayerPrefs.
public class Player
{
	public static event Action<float, float> onPlayerMoneyChanged;
	public static event Action<int, int> onCrystalsCountChanged;
	public static event Action<EExtraMarkType, int> onExtraMarksCountChanged;

	public float get_monets()
	{
		return PlayerPrefs.GetFloat("monets");
	}

	public void update_monets(float delta)
	{
		float old = get_monets();
		PlayerPrefs.SetFloat("monets", old + delta);
		if (onPlayerMoneyChanged != null)
			onPlayerMoneyChanged(old, old + delta);
	}

	public void update_crystals_count(int delta)
	{
		int old = PlayerPrefs.GetInt("crystals");
		PlayerPrefs.SetInt("crystals", old + delta);
		if (onCrystalsCountChanged != null)
			onCrystalsCountChanged(old, old + delta);
	}

	public int get_extra_bonus_count()
	{
		return PlayerPrefs.GetInt("extra_bonus");
	}

	public int get_extra_wild_count()
	{
		return PlayerPrefs.GetInt("extra_wild");
	}

	public int get_extra_scatter_count()
	{
		return PlayerPrefs.GetInt("extra_scatter");
	}

	public void update_extra_bonus_count(int delta)
	{
		update_extra_count(EExtraMarkType.bonus, delta);
	}

	public void update_extra_wild_count(int delta)
	{
		update_extra_count(EExtraMarkType.wild, delta);
	}

	public void update_extra_scatter_count(int delta)
	{
		update_extra_count(EExtraMarkType.scatter, delta);
	}

	void update_extra_count(EExtraMarkType type, int delta)
	{
		int count = PlayerPrefs.GetInt("extra_" + type) + delta;
		PlayerPrefs.SetInt("extra_" + type, count);
		if (onExtraMarksCountChanged != null)
			onExtraMarksCountChanged(type, count);
	}

	public void set_wheel_purchase_bonus(int percent)
	{
		PlayerPrefs.SetInt("wheel_purchase_bonus", percent);
	}

	public int get_bonus_coins()
	{
		return PlayerPrefs.GetInt("rewarded_prize", 2000);
	}

	public DateTime get_next_bonus_time()
	{
		if (PlayerPrefs.GetString("next_bonus_time") == "")
			set_time("next_bonus_time", DateTime.Now.AddHours(GameData.BONUS_HOURS));
		return get_time("next_bonus_time");
	}

	public DateTime get_next_wheel_time()
	{
		return PlayerPrefs.GetString("next_wheel_time") == "" ? DateTime.MinValue : get_time("next_wheel_time");
	}

	public void reset_next_wheel_time()
	{
		set_time("next_wheel_time", DateTime.Now.AddHours(GameData.WHEEL_HOURS));
	}

	// Local times, saved as "yyyy-MM-ddTHH:mm:ss".
	static DateTime get_time(string key)
	{
		return DateTime.Parse(PlayerPrefs.GetString(key), CultureInfo.InvariantCulture);
	}

	static void set_time(string key, DateTime time)
	{
		PlayerPrefs.SetString(key, time.ToString("s"));
	}
}

/*
 * Tests the wheel of fortune: the button's ready and countdown states, and spins whose stopping
 * sector decides the prize. Credits snapshots every balance before a spin. SpinAndCheck then adds
 * the prize the label shows and compares all balances at once. Fixed Random seeds make the spins
 * repeat.
 */
using UnityEngine;
using Xunit;

public class WheelTests
{
	static Dictionary<string, float> Credits() => new Dictionary<string, float>
	{
		["Crystals"] = PlayerPrefs.GetInt("crystals"), ["Treasury"] = World.player.get_monets(), ["Bonus"] = World.player.get_extra_bonus_count(),
		["Wild"] = World.player.get_extra_wild_count(), ["Scatter"] = World.player.get_extra_scatter_count(), ["Discount"] = PlayerPrefs.GetInt("wheel_purchase_bonus"),
	};

	// Spins the open wheel to its end and checks that the prize in the sector it stops on is
	// credited as its label shows, and shown in the win window. Returns what was won.
	static string SpinAndCheck()
	{
		Dictionary<string, float> expected = Credits();
		Lobby.Run("click Push");
		Assert.False(Lobby.Find("Push").GetComponent<BoxCollider>().enabled);
		Lobby.Run("wait 4");
		// Each of the six sectors spans 60 degrees. A z of 178 gives 2.97, which rounds to 3, and
		// % 6 maps a z near 360 back to sector 0.
		WheelWin prize = (WheelWin)(Mathf.RoundToInt(Lobby.Find("Wheel").transform.localEulerAngles.z / 60) % 6);
		// The label name is the enum name with its first letter upper-cased, except magic_box,
		// whose label is MagicBox.
		string won = prize == WheelWin.magic_box ? "MagicBox" : char.ToUpper(prize.ToString()[0]) + prize.ToString().Substring(1);
		// Only the label's digits are kept, so a magic box reading "Discount\n +150%" gives 150.
		string amount = new string(Lobby.Text(won).Where(char.IsDigit).ToArray());
		if (prize != WheelWin.magic_box)
			expected[won] += int.Parse(amount);
		else if (Lobby.Text(won).StartsWith("+"))
		{
			expected["Bonus"] += int.Parse(amount);
			expected["Wild"] += int.Parse(amount);
			won = "ExtraPack";
		}
		else
		{
			// The discount replaces the stored value instead of adding to it.
			expected["Discount"] = int.Parse(amount);
			won = "Discount";
		}
		Assert.Equal(expected, Credits());
		Assert.Contains(amount, Lobby.Text("WinText"));
		return won;
	}

	[Fact]
	public void WheelButtonIsReadyThenCountsDownFromAClickAndIsReadyAgainWhenTheTimeRunsOut()
	{
		Lobby.Start();
		Assert.Equal("READY", Lobby.Text("Timer"));
		Assert.Equal(UITweener.Style.PingPong, Lobby.Find("WheelSprite").GetComponent<TweenScale>().style);
		Lobby.Run("click WheelButton");
		Assert.NotNull(Lobby.Find("WheelWindow"));
		Assert.StartsWith("23:59:5", Lobby.Text("Timer"));
		Assert.Null(Lobby.Find("WheelSprite").GetComponent<TweenScale>());
		// A second click during the countdown must not reopen the window.
		Lobby.Run("click WheelClose", "click WheelButton");
		Assert.Null(Lobby.Find("WheelWindow"));
		// Moving next_wheel_time one second into the past makes the next update show READY and
		// restore the tween.
		PlayerPrefs.SetString("next_wheel_time", DateTime.Now.AddSeconds(-1).ToString("s"));
		Lobby.Run("wait 0.1");
		Assert.Equal("READY", Lobby.Text("Timer"));
		Assert.NotNull(Lobby.Find("WheelSprite").GetComponent<TweenScale>());
	}

	[Fact]
	public void WheelWindowShowsThePrizesSpinsOntoOneAndOkClosesBothWindows()
	{
		// The first spin of this seed wins a discount.
		UnityEngine.Random.InitState(2);
		Lobby.Start();
		StringWriter output = Lobby.Capture();
		Lobby.Run("click WheelButton");
		foreach (string prize in new[] { "Crystals", "Treasury", "Bonus", "Wild", "Scatter" })
			Assert.Matches("^[0-9]+$", Lobby.Text(prize));
		Assert.Matches(@"^Discount\n \+(50|100|150)%$", Lobby.Text("MagicBox"));
		Assert.Equal("Discount", SpinAndCheck());
		// Splitting on the sound line gives more than 24 pieces, so the line was written at least
		// 24 times.
		Assert.True(output.ToString().Split("sound wheel_click").Length > 24);
		Lobby.Run("click WinOK");
		Assert.Null(Lobby.Find("WinWindow"));
		Assert.Null(Lobby.Find("WheelWindow"));
	}

	[Fact]
	public void WinCloseKeepsTheWheelOpenAndReplayRerollsUntilEveryPrizeIsWon()
	{
		UnityEngine.Random.InitState(1);
		Lobby.Start();
		Lobby.Run("click WheelButton");
		HashSet<string> won = new HashSet<string>();
		// Seven results can occur: the five plain prizes, ExtraPack and Discount. The loop stops
		// once all seven are seen, or after 100 spins.
		for (int spin = 0; spin < 100 && won.Count < 7; spin++)
		{
			won.Add(SpinAndCheck());
			Lobby.Run("click WinClose");
			Assert.NotNull(Lobby.Find("WheelWindow"));
			GUIWheelOfFortuneHandler.Replay();
			Lobby.Run("wait 0.1");
		}
		Assert.Equal(7, won.Count);
	}
}

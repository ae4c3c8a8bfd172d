/*
 * Drives the lobby scene through Lobby, each test starting from a fresh build. Checks the balance
 * tween with its particles and lamp chase, the lamps' layout, the window buttons, the shop's
 * counts and prices, and the reminder written to the console. Time moves only through "wait"
 * commands, so each assertion sees a known moment.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LobbyTests
{
	/// <summary>
	/// A halo whose x scale is above zero counts as lit, so any such halo means the lamps are
	/// chasing.
	/// </summary>
	static bool Chasing() => LightsPath.halos.Exists(h => h.transform.localScale.x > 0);

	[Fact]
	public void MoneyRiseTweensInWholeNumbersThenShowsTheBalanceAndChasesTheLamps()
	{
		Lobby.Start("monets=1000.25");
		Assert.Equal("1000.25", Lobby.Text("Money"));
		ParticleSystem particles = Lobby.Find("Particles").GetComponent<ParticleSystem>();
		World.player.update_monets(500);
		Lobby.Run("wait 0.5");
		// Mid-tween the label must parse as an integer strictly between the old and new balances,
		// and int.Parse fails if a fraction is shown. The .25 returns only at the end: 1000.25 +
		// 500 gives 1500.25.
		Assert.InRange(int.Parse(Lobby.Text("Money")), 1001, 1499);
		Assert.Equal(Color.white, particles.startColor);
		Assert.True(Chasing());
		Lobby.Run("wait 0.6");
		Assert.Equal("1500.25", Lobby.Text("Money"));
		Assert.Equal(Color.clear, particles.startColor);
	}

	[Fact]
	public void MoneyFallTweensWithNoChase()
	{
		Lobby.Start("monets=1000");
		World.player.update_monets(-400);
		Lobby.Run("wait 0.5");
		Assert.InRange(int.Parse(Lobby.Text("Money")), 601, 999);
		Assert.False(Chasing());
		Lobby.Run("wait 0.6");
		Assert.Equal("600", Lobby.Text("Money"));
	}

	[Fact]
	public void SpinStopsTheChaseWithEveryHaloAtScaleZero()
	{
		Lobby.Start();
		World.player.update_monets(100);
		Lobby.Run("wait 2");
		Assert.True(Chasing());
		Lobby.Run("click Spin", "wait 0.5");
		Assert.All(LightsPath.halos, h => Assert.Equal(new Vector3(0, 0, 1), h.transform.localScale));
	}

	[Fact]
	public void LampsStandAlongTheirPathsSortedRoundTheRingOnEachLoad()
	{
		Lobby.Start();
		// A second Start checks that reloading rebuilds the static halo list instead of adding to
		// it.
		Lobby.Start();
		for (int p = 1; p <= 4; p++)
		{
			LightsPath path = Lobby.Find("Path" + p).GetComponent<LightsPath>();
			for (int i = 0; i < path.amount; i++)
			{
				// Lamp i of a path should stand dis * i along diraction from the path's local
				// position. Halos are matched by world position within 0.01.
				Vector3 at = path.transform.localPosition + (Vector3)path.diraction * (path.dis * i);
				Assert.Contains(LightsPath.halos, h => (h.transform.position - at).magnitude < 0.01f);
			}
		}
		Assert.Equal(16 + GameObject.FindGameObjectsWithTag("Glow").Length, LightsPath.halos.Count);
		double[] angles = LightsPath.halos.Select(h => Math.Atan2(h.transform.position.y, h.transform.position.x)).ToArray();
		// Atan2 of each halo's world x and y must ascend along the list, so halos run
		// counterclockwise, starting from the negative x axis.
		Assert.Equal(angles.Order(), angles);
	}

	[Fact]
	public void WindowButtonsOpenTheirWindowsAndCloseClosesThem()
	{
		Lobby.Start();
		foreach (string name in new[] { "Shop", "Settings", "Help" })
		{
			Lobby.Run("click " + name);
			Assert.NotNull(Lobby.Find(name + "Window"));
			Lobby.Run("click " + name + "Close");
			Assert.Null(Lobby.Find(name + "Window"));
		}
	}

	[Fact]
	public void ShopShowsTheCountsKeptCurrentAndEachPacksPriceInItsSlot()
	{
		Lobby.Start("extra_scatter=3", "extra_wild=2", "extra_bonus=1");
		Lobby.Run("click Shop", "wait 0.1");
		Assert.Equal(new[] { "3", "2", "1" }, new[] { Lobby.Text("ScatterCount"), Lobby.Text("WildCount"), Lobby.Text("BonusCount") });
		World.player.update_extra_wild_count(5);
		Assert.Equal("7", Lobby.Text("WildCount"));
		// The store also has a bonus_x pack, listed after the bonus pack, and a pack of neither.
		Dictionary<string, string> prices = AdSystem.OpenIABSlots.formatted_prices;
		Assert.Equal(prices["extra.scatter_pack"], Lobby.Text("ScatterPrice"));
		Assert.Equal(prices["extra.wild_pack"], Lobby.Text("WildPrice"));
		Assert.Equal(prices["extra.bonus_pack"], Lobby.Text("BonusPrice"));
	}

	[Fact]
	public void LaunchCancelsTheReminderAndQuitSchedulesItForTheNextBonus()
	{
		StringWriter output = Lobby.Capture();
		Lobby.Start();
		Assert.Contains("UnityNotificationManager.CancelNotification(1)", output.ToString());
		Lobby.Run("quit");
		// Group 1 takes the delay and group 2 the message, and \2 requires that same message again
		// as the fifth argument.
		Match set = Regex.Match(output.ToString(), @"SetNotification\(1, (\d+), Slot Lobby, (.*), \2, 1, 1, 1, app_icon, notify_icon_small, 12000284\)");
		Assert.InRange(long.Parse(set.Groups[1].Value), 10790000, 10800000);
		Assert.Equal("Your bonus of 4000 coins is waiting!", set.Groups[2].Value);
		// These calls are made only to check the lines they write to the captured output.
		NotificationUtils.OpenInMarket(NotificationUtils.getPackageName());
		NotificationUtils.getVersionCode();
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.slotlobby", output.ToString());
		Assert.Contains("com.unity3d.player.UnityPlayerNativeActivity.getMyVersionCode()", output.ToString());
	}
}

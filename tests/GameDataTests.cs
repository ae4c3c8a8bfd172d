using Xunit;

public class GameDataTests
{
	[Fact]
	public void BetsStepAlongTheLevelsLadder()
	{
		Assert.Equal(20f, GameData.next_bet(10, 2));
		// The last step wraps to min_bet, and so does an off-step bet at the cap.
		Assert.Equal(2f, GameData.next_bet(200, 2));
		Assert.Equal(2f, GameData.next_bet(300, 2));
		// An off-step bet below the cap jumps to max_bet.
		Assert.Equal(200f, GameData.next_bet(7, 2));
		Assert.Equal(20f, GameData.bet_by_num_and_levelup(3, 2));
		Assert.Equal(200f, GameData.bet_by_num_and_levelup(9, 2));
	}

	[Fact]
	public void LevelsSetLinesMaxBetAndBonuses()
	{
		Assert.Equal(new[] { 0, 5, 5 }, new[] { GameData.max_lines(0), GameData.max_lines(3), GameData.max_lines(7) });
		Assert.Equal(1500f, GameData.levelup_bonus(3));
		Assert.Equal(1500, GameData.num_of_bets_for_levelup(3));
		Assert.Equal(1000f, GameData.revard_for_levelup(4));
	}
}

/*
 * Holds fixed game numbers and derives bet limits, line counts and rewards from the player level.
 * Bets step through multiples of the level's minimum bet.
 */
using UnityEngine;

public class GameData
{
	public const int	BONUS_HOURS = 3;
	public const int	WHEEL_HOURS = 24;
	public const int	FIRST_PAY_TIMER_MINUTES = 2160;
	
	public static int[]		ach_levels = new int[] {6000, 10000, 16000, 25000, 47000, 64000, 88000, 100000, 
		150000, 200000, 250000, 300000, 500000, 700000, 900000, 1000000, 
		1250000, 1500000,  1750000, 2000000, 2250000, 2500000, 2750000, 3000000, 
		3250000, 3500000,  3750000, 4000000, 4250000, 4500000, 4750000, 5000000,
		5250000, 5500000,  5750000, 6000000, 6250000, 6500000, 6750000, 7000000,
		7250000, 7500000,  7750000, 8000000, 8250000, 8500000, 8750000, 9000000,
		9250000, 9500000,  9750000, 10000000, 11250000, 11500000, 11750000, 12000000, 
		12250000, 12500000, 12750000, 13000000, 2000000000, 2000000000, 2000000000 };
	
	private static int[]	m_bet_steps = new int[] {0, 1, 5, 10, 20, 50, 100}; 
	private static int[]	m_max_lines = new int[] {0, 5, 5, 5, 5};
	
	/// <summary>
	/// Levels 0 to 4 read the table, so level 0 gets 0 lines, and level 5 and above get 5. A
	/// negative level throws.
	/// </summary>
	public static int max_lines(int level)
	{
		int val = 5;
		if (level < 5)
			val =  m_max_lines[level];
		return val;
	}
	
	public static float max_bet(int level)
	{
		return 100 * level;
	}
		
	/// <summary>
	/// For level 3 this is 5 lines times a max bet of 300, giving 1500.
	/// </summary>
	public static float levelup_bonus(int level)
	{
		return max_lines(level) * max_bet(level);
	}
		
	public static float min_bet(int level)
	{
		return (level);
	}
	
	public static float revard_for_levelup(int level)
	{
		return (250 * level);
	}
	
	public static int num_of_bets_for_levelup(int level)
	{
		return Mathf.RoundToInt(max_bet(level) * max_lines(level));
	}
	
	public static float bet_by_num_and_levelup(int num, int level)
	{
		if (num > 6)
			num = 6;
		// Example: num 3 at level 2 gives 2 * 10 = 20.
		return min_bet(level) * m_bet_steps[num];
	}
	
	/// <summary>
	/// Finds the bet's step by dividing by the level minimum and returns the next step, wrapping at
	/// the top. At level 2, a bet of 20 is step 10 and returns 40, and 200 wraps to 2. A bet of 7
	/// rounds to 4, which matches no step, so it returns 200.
	/// </summary>
	public static float next_bet(float bet, int level)
	{
		int bet_for_index = Mathf.RoundToInt(bet / min_bet(level));
		int index = System.Array.IndexOf(m_bet_steps, bet_for_index);
		if ((index == 6) || (bet >= max_bet(level)))
			index = 0;
		if (index == -1)
			return max_bet(level);
		else
			return min_bet(level) * m_bet_steps[index + 1];
	}

	public static int museum_bonus()
	{
		return 500;
	}
}

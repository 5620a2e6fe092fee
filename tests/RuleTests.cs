/*
 * Checks the thresholds and branches behind the jobs with theory rows: stars from the time left
 * and the parcel count of each level group, a wrong parcel, locked levels, unlock totals, the gate
 * on Next and the clock reset for levels 8 and 9. Each row starts from empty preferences and sets
 * only what its branch reads.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : Play
{
	/// <summary>
	/// Levels 1–3, 4–7 and 8–9 need 3, 4 and 5 right parcels; with enough, more than 20 s left
	/// earns 3 stars, more than 10 s earns 2, and less earns 1, while too few parcels earn none.
	/// </summary>
	[Theory]
	[InlineData(1, 21f, 3, 3)]
	[InlineData(2, 20f, 3, 2)]
	[InlineData(3, 1.5f, 3, 1)]
	[InlineData(4, 21f, 4, 3)]
	[InlineData(5, 11f, 4, 2)]
	[InlineData(7, 10f, 4, 1)]
	[InlineData(8, 21f, 5, 3)]
	[InlineData(9, 11f, 5, 2)]
	[InlineData(8, 1.5f, 5, 1)]
	[InlineData(8, 50f, 4, 0)]
	[InlineData(5, 50f, 3, 0)]
	public void Stars_depend_on_the_time_left_and_the_parcels_that_the_level_group_needs(int level, float timeLeft, int correct, int stars)
	{
		Level(level);
		GameManager.Instance.Count_Time = timeLeft;
		GameManager.Instance.Count_Correct = correct;
		Do("wait 2");
		Assert.Equal(stars, PlayerPrefs.GetInt("Score"));
		// With no stars the name Star0_0 finds no object, so the null check turns it into false.
		Assert.Equal(stars > 0, Get("Star" + stars + "_" + stars)?.activeSelf ?? false);
		Assert.Equal(stars > 0, GameManager.Instance.Start_Time);
	}

	[Fact]
	public void Wrong_parcel_shows_the_red_x_and_worry_counts_nothing_and_brings_a_new_order()
	{
		Level(1);
		int pattern = Ordered_Pattern();
		To_Packing();
		// pattern % 11 + 1 always picks a different pattern from 1 to 11: 5 gives 6, and 11 wraps
		// to 1.
		Do("click Packing", "wait 0.4", "click Pattern" + (pattern % 11 + 1), "wait 3");
		Assert.Equal("Red-X-3", Get<tk2dSprite>("Ok").CurrentSprite);
		Assert.Equal(8, Get("Worry").renderer.sortingOrder);
		Assert.Contains("OhNo_Sound plays", Said());
		Assert.Equal(0, GameManager.Instance.Count_Correct);
		Assert.Equal("Item = 0", Get<tk2dTextMesh>("ItemText").text);
		Do("wait 1");
		Assert.Equal(0, Get("Worry").renderer.sortingOrder);
		Assert.True(On("Handle1"));
	}

	[Fact]
	public void A_locked_level_does_not_respond()
	{
		PlayerPrefs.SetInt("TotalScore", 4);
		Do("load 1", "click Three", "wait 1.1");
		Assert.Contains("Three does not respond", Said());
		// The locked click leaves Level_Type at its start value of 1 and keeps the level select
		// open.
		Assert.Equal(1, GameManager.Instance.Level_Type);
		Assert.NotNull(Get("Scene1"));
	}

	[Theory]
	[InlineData(4, 2)]
	[InlineData(22, 7)]
	[InlineData(26, 9)]
	public void Levels_unlock_at_their_total_score(int total, int highest)
	{
		PlayerPrefs.SetInt("TotalScore", total);
		Do("load 1");
		string[] levels = { "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine" };
		for (int level = 3; level <= 9; level++)
		{
			// Levels 3 to 9 are checked on both the button and its lock, with everything up to the
			// row's highest level open.
			Assert.Equal(level <= highest, On(levels[level - 3]));
			Assert.Equal(level <= highest, Get("Lock" + level).renderer.sortingOrder == 0);
		}
	}

	[Theory]
	[InlineData(2, 4, 2)]
	[InlineData(2, 5, 3)]
	[InlineData(3, 7, 4)]
	[InlineData(8, 23, 8)]
	public void Next_goes_on_only_when_the_total_score_allows(int level, int total, int next)
	{
		PlayerPrefs.SetInt("TotalScore", total);
		// CompareScore is set to 3 so the three-star win adds nothing; level 2 at a total of 4
		// stays at 2, while a total of 5 moves on to 3.
		PlayerPrefs.SetInt("CompareScore" + level, 3);
		Win(level);
		Do("click Next");
		Assert.Equal(next, GameManager.Instance.Level_Type);
	}

	[Theory]
	[InlineData("Menu")]
	[InlineData("Home")]
	[InlineData("Replay")]
	[InlineData("Next")]
	public void Board_buttons_set_the_clock_back_to_120_for_levels_8_and_9(string button)
	{
		// Each board button, pressed after a win at level 8, must set the clock to 120 rather than
		// 100.
		Win(8);
		Do("click " + button);
		Assert.Equal(120, GameManager.Instance.Count_Time);
	}
}

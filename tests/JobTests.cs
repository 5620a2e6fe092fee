/*
 * Drives the game through the host's text commands (load, click, wait, key, drag) and checks each
 * job by reading objects, components, saved preferences and printed messages back through Play's
 * helpers. xUnit builds a new Play for each test, which restarts the host on an empty preferences
 * file, so any preference a test needs is set before its first command. Waits advance the game
 * clock, and many tests check a state just before and just after a delay to pin down when a step
 * fires. Helpers such as Level, To_Colors, To_Packing and Win chain the machine's steps in the
 * order its buttons accept them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One short test for each job of the game, played through the host's scenes and commands.</summary>
public class JobTests : Play
{
	[Fact]
	public void Level_select_shows_the_total_and_saved_stars_and_unlocks_by_total()
	{
		// Preferences are set before "load 1" because the level select's stars, text and locks are
		// checked right after it loads.
		PlayerPrefs.SetInt("TotalScore", 8);
		PlayerPrefs.SetInt("Score1", 3);
		PlayerPrefs.SetInt("Score2", 2);
		Do("load 1");
		Assert.Equal("8/27", Get<tk2dTextMesh>("MyText").text);
		// Score1 of 3 plus Score2 of 2 makes five lit stars, so the first five of Star1 to Star7
		// sit at order 13 and the last two at 0.
		Assert.Equal(new[] { 13, 13, 13, 13, 13, 0, 0 }, Enumerable.Range(1, 7).Select(i => Get("Star" + i).renderer.sortingOrder));
		// A total of 8 opens Four and hides its lock at order 0, while Five stays off with its
		// lock still drawn.
		Assert.True(On("Four"));
		Assert.Equal(0, Get("Lock4").renderer.sortingOrder);
		Assert.False(On("Five"));
		Assert.NotEqual(0, Get("Lock5").renderer.sortingOrder);
		Assert.Contains("Unity Ads initialized", Said());
	}

	[Fact]
	public void Choosing_a_level_clicks_and_opens_the_machine_a_second_later()
	{
		// 0.9 s stops just short of the one-second delay, so Scene2 must still be absent; the
		// extra 0.1 s crosses it.
		Do("load 1", "click Two", "wait 0.9");
		Assert.Contains("Click_Sound plays", Said());
		Assert.Null(Get("Scene2"));
		Do("wait 0.1");
		Assert.NotNull(Get("Scene2"));
		Assert.Equal(2, GameManager.Instance.Level_Type);
	}

	[Fact]
	public void Escape_goes_from_the_machine_to_the_level_select_and_on_to_home()
	{
		// Count_Time is lowered first so the check below proves escape restores it; the range
		// allows one tick after it is set back to 120.
		Level(9);
		GameManager.Instance.Count_Time = 50;
		Do("key escape");
		Assert.NotNull(Get("Scene1"));
		Assert.InRange(GameManager.Instance.Count_Time, 119.9f, 120);
		// A second escape from the level select reaches home, recognised by its Draggable object.
		Do("key escape");
		Assert.Null(Get("Scene1"));
		Assert.NotNull(Get("Draggable"));
	}

	[Fact]
	public void Machine_starts_with_handle1_at_five_seconds_then_handle2_then_the_colour_button()
	{
		// Level_Type is set directly, skipping the level select, and must be set before "load 2"
		// reads it.
		GameManager.Instance.Level_Type = 1;
		// 4.9 s is still inside the machine's five-second start, so Handle1 ignores the click; 0.1
		// s later it responds.
		Do("load 2", "wait 4.9", "click Handle1");
		Assert.Contains("Handle1 does not respond", Said());
		Do("wait 0.1", "click Handle1");
		Assert.True(Get("Water4").activeSelf);
		Assert.Contains("Pressure_Sound plays", Said());
		// Handle2 is refused right after Handle1; half a second later Water4 is off again and
		// Handle1 has turned to a negative z angle.
		Do("click Handle2", "wait 0.5");
		Assert.Contains("Handle2 does not respond", Said());
		Assert.False(Get("Water4").activeSelf);
		Assert.True(Get("Handle1").transform.eulerAngles.z < 0);
		// Handle2 answers once 2 s have passed since Handle1, the same spacing To_Colors uses.
		Do("wait 1.5", "click Handle2");
		Assert.Contains("Water_2 plays", Said());
		Assert.Equal(3, Get("Water_2").renderer.sortingOrder);
		Assert.False(On("ButtonColor"));
		// The colour button turns on only after another 2 s, once the Water_2 animation has
		// stopped.
		Do("wait 2");
		Assert.True(On("ButtonColor"));
		Assert.False(Get<tk2dSpriteAnimator>("Water_2").Playing);
	}

	[Fact]
	public void Order_shows_a_pattern_and_a_shape_from_the_levels_range_in_a_colour()
	{
		Level(6);
		Assert.Matches("^p_([1-9]|1[01])$", Get<tk2dSprite>("Call_Rand").CurrentSprite);
		Orders orders = Get<Orders>("Scene2");
		// Check_Level_Type is called 200 times so that, at level 6, every shape digit from 2 to 6
		// is very likely to show up at least once.
		string[] shapes = Enumerable.Range(0, 200).Select(i =>
		{
			orders.Check_Level_Type();
			return Get<tk2dSprite>("Change_Sprite").CurrentSprite;
		}).ToArray();
		Assert.All(shapes, s => Assert.Matches("^item[2-6][1-4]$", s));
		Assert.Equal("23456", string.Concat(shapes.Select(s => s[4]).Distinct().OrderBy(c => c)));
		// The colour digit picks the expected name by position: digit 1 is Green, 4 is Red, so
		// item53 would expect Purple.
		Assert.Equal(new[] { "Green", "Yellow", "Purple", "Red" }[shapes.Last()[5] - '1'], GameManager.Instance.initShapeColor);
	}

	[Fact]
	public void Colour_panel_opens_and_closes_and_a_chosen_colour_starts_the_machine()
	{
		Level(1);
		To_Colors();
		Do("click ButtonColor", "wait 0.4");
		// 0.4 s lets the panel grow to its open scale of 0.8; closing shrinks it back to 0.
		Assert.Equal(0.8, Get("Colors").transform.localScale.x, 0.01);
		Do("click Close_Colors", "wait 0.4", "click Handle3");
		Assert.Equal(0, Get("Colors").transform.localScale.x);
		// Handle3 clicked before any colour is chosen starts nothing, so no Machine_Sound is
		// printed.
		Assert.DoesNotContain("Machine_Sound", Said());
		Do("click ButtonColor", "wait 0.4", "click Yellow");
		Assert.Equal("yellow", Get<tk2dSprite>("Colors_Material").CurrentSprite);
		Assert.Equal("Yellow", GameManager.Instance.ShapeColor);
		Assert.True(On("Handle3"));
		// At 2.9 s after Handle3 the particles and machine sound have fired but Patren is still
		// off; it turns on at 3 s.
		Do("click Handle3", "wait 2.9");
		string said = Said();
		Assert.Contains("Particle_Yellow play", said);
		Assert.Contains("Machine_Sound plays", said);
		Assert.False(On("Patren"));
		Do("wait 0.1");
		Assert.True(On("Patren"));
	}

	[Fact]
	public void Shape_panel_opens_and_closes_and_the_chosen_shape_is_wrapped()
	{
		Level(1);
		To_Colors();
		Do("click ButtonColor", "wait 0.4", "click Red", "click Handle3", "wait 3", "click Patren", "wait 0.4");
		Assert.Equal(1.2, Get("Bg_Shapes").transform.localScale.x, 0.01);
		Do("click Close_Shapes", "wait 0.4");
		Assert.Equal(0, Get("Bg_Shapes").transform.localScale.x);
		// Shape4 gives item34: the shape digit is the button number minus one, and colour digit 4
		// is Red, chosen above.
		Do("click Patren", "wait 0.4", "click Shape4");
		Assert.Equal("item34", Get<tk2dSprite>("Change_Shape").CurrentSprite);
		// Within 0.9 s the shape is moved under Wrapper, Packing turns on at 1 s, and half a
		// second later the wrapper sits at about x 1.61.
		Do("click Shapes", "wait 0.9");
		Assert.Same(Get("Wrapper").transform, Get("Change_Shape").transform.parent);
		Assert.False(On("Packing"));
		Do("wait 0.1");
		Assert.True(On("Packing"));
		Do("wait 0.5");
		Assert.Equal(1.61, Get("Wrapper").transform.position.x, 0.01);
	}

	[Fact]
	public void Right_parcel_gets_a_tick_and_a_count_then_a_new_order()
	{
		Level(1);
		// The ordered pattern is read first, since the order is replaced once the parcel is
		// judged.
		int pattern = Ordered_Pattern();
		To_Packing();
		Do("click Packing", "wait 0.4");
		Assert.Equal(0.8, Get("Bg_Pattern").transform.localScale.y, 0.01);
		// The chosen pattern shows on the wrapper after 1.3 s; 1.5 s more brings the tick, the
		// count and the star particles.
		Do("click Pattern" + pattern, "wait 1.3");
		Assert.Equal("p_" + pattern, Get<tk2dSprite>("Wrapper").CurrentSprite);
		Do("wait 1.5");
		Assert.Equal("Tick", Get<tk2dSprite>("Ok").CurrentSprite);
		Assert.Equal("Item = 1", Get<tk2dTextMesh>("ItemText").text);
		Assert.Contains("Particle_Star2 play", Said());
		// Handle1 stays off until the next order is drawn, one second later.
		Assert.False(On("Handle1"));
		Do("wait 1");
		Assert.True(On("Handle1"));
		Assert.Contains("Call_Rand shows", Said());
	}

	[Fact]
	public void Camera_zooms_in_for_the_pattern_panel_and_out_when_it_closes()
	{
		Level(1);
		To_Packing();
		// Opening the pattern panel sets Check_Camera to 2 and zooms to at least 2.65 within 2 s;
		// closing brings the zoom back to about 1.
		Do("click Packing", "wait 2");
		Assert.Equal(2, GameManager.Instance.Check_Camera);
		Assert.True(Get<tk2dCamera>("tk2dCamera").ZoomFactor >= 2.65f);
		Do("click Close_Pattern", "wait 2");
		Assert.True(Get<tk2dCamera>("tk2dCamera").ZoomFactor <= 1.001f);
	}

	[Fact]
	public void Clock_counts_down_and_three_right_parcels_bring_the_win_board_with_three_stars()
	{
		Level(1);
		// The clock has not moved during the five-second start; after 1.5 s it reads 98, since
		// 98.5 is shown in whole seconds.
		Assert.Equal("Time : 100", Get<tk2dTextMesh>("MyText").text);
		Do("wait 1.5");
		Assert.Equal("Time : 98", Get<tk2dTextMesh>("MyText").text);
		// Three right parcels meet level 1's goal, the same count Win uses for levels 1 to 3.
		Parcel();
		Parcel();
		Parcel();
		Do("wait 1");
		Assert.Equal("you-win", Get<tk2dSprite>("Win_Text").CurrentSprite);
		Assert.Equal(0.67, Get("Win_Board").transform.position.y, 0.01);
		Assert.True(Get("Star3_3").activeSelf);
		Assert.True(Get<Animator>("Star3").enabled);
		Assert.Equal(3, PlayerPrefs.GetInt("Score1"));
		Assert.False(On("ButtonColor") || On("Handle2") || On("Handle3") || On("Patren") || On("Packing"));
		// After the win the clock stops, so Count_Time holds across another second.
		float left = GameManager.Instance.Count_Time;
		Do("wait 1");
		Assert.Equal(left, GameManager.Instance.Count_Time);
	}

	[Fact]
	public void Time_out_brings_the_retry_board_zooms_out_and_stops_the_buttons()
	{
		// Count_Time is set before Level and kept through the load, so the clock runs out 3 s
		// after the start.
		GameManager.Instance.Count_Time = 3;
		Level(1);
		Do("wait 3");
		Assert.Equal(0.67, Get("Retry_Board").transform.position.y, 0.01);
		Assert.Equal(4, GameManager.Instance.Check_Camera);
		Assert.False(On("Handle1"));
		Assert.False(Get("Star1_1").activeSelf);
	}

	[Fact]
	public void Saving_stars_keeps_the_best_and_adds_only_the_improvement()
	{
		// A best of 2 for level 1 and a total of 2: a three-star win lifts Score1 to 3 and adds
		// only the difference of 1, making the total 3.
		PlayerPrefs.SetInt("Score1", 2);
		PlayerPrefs.SetInt("CompareScore1", 2);
		PlayerPrefs.SetInt("TotalScore", 2);
		Win(1);
		Assert.Equal(3, PlayerPrefs.GetInt("Score1"));
		Assert.Equal(3, PlayerPrefs.GetInt("TotalScore"));
		Do("click Replay");
		// A replay won with only 5 s left earns fewer stars than the saved best, so neither the
		// best nor the total moves.
		Win(1, 5);
		Assert.Equal(3, PlayerPrefs.GetInt("Score1"));
		Assert.Equal(3, PlayerPrefs.GetInt("TotalScore"));
	}

	[Fact]
	public void Board_buttons_go_to_the_next_level_the_menu_home_or_the_same_level()
	{
		// A win at level 1 brings the total to 3, so Next opens level 2 and resets its clock to
		// 100.
		Win(1);
		Do("click Next");
		Assert.Equal(2, GameManager.Instance.Level_Type);
		Assert.Equal(100, GameManager.Instance.Count_Time);
		Assert.Equal(3, PlayerPrefs.GetInt("TotalScore"));
		Win(2);
		Do("click Replay");
		Assert.Equal(2, GameManager.Instance.Level_Type);
		// The range allows the clock one tick after Replay restarts level 2.
		Assert.InRange(GameManager.Instance.Count_Time, 99.9f, 100);
		Assert.NotNull(Get("Scene2"));
		Win(2);
		Do("click Menu");
		Assert.NotNull(Get("Scene1"));
		Level(2);
		Do("click Home");
		Assert.NotNull(Get("Draggable"));
	}

	[Fact]
	public void Ads_are_requested_every_minute_while_none_is_ready_and_shown_in_turn_after_each_level()
	{
		// No ad is requested before 60 s; just after it one loads, and while it stays ready the
		// next minute requests none.
		Do("wait 59.9");
		Assert.DoesNotContain("AdMob", Said());
		Do("wait 0.2");
		Assert.Contains("AdMob interstitial YOUR_AD_UNIT_ID loaded", Said());
		Assert.True(GameManager.Instance.IsAdReady);
		Do("wait 61");
		Assert.DoesNotContain("AdMob", Said());
		// A time out at level 1 shows the ready interstitial and clears IsAdReady; the next level
		// end shows a Unity ad, and the one after shows none.
		Do("load 1");
		GameManager.Instance.Count_Time = 2;
		Level(1);
		Do("wait 2.5");
		Assert.Contains("AdMob interstitial YOUR_AD_UNIT_ID shown", Said());
		Assert.False(GameManager.Instance.IsAdReady);
		Win(1);
		Assert.Contains("Unity Ads shown", Said());
		Win(1);
		Assert.DoesNotContain("shown", Said());
	}

	[Fact]
	public void Background_scrolls_and_repeats()
	{
		// After 40 more seconds x is back at about 0.5, showing that the scroll repeats.
		Do("wait 1");
		Assert.Equal(0.5, Get("Background").transform.position.x, 0.05);
		Do("wait 40");
		Assert.Equal(0.5, Get("Background").transform.position.x, 0.05);
	}

	[Fact]
	public void Drag_follows_the_pointer_hides_the_cursor_and_raises_its_events()
	{
		string events = "";
		Drag drag = Get<Drag>("Draggable");
		drag.ActionDownEvent += () => events += "down " + Screen.showCursor + ",";
		drag.ActionMoveEvent += () => events += "move,";
		drag.ActionUpEvent += () => events += "up " + Screen.showCursor;
		// The drag runs from screen point 512,384 to 614.4,460.8; the cursor is hidden on down and
		// shown again on up, and the object ends at about world 1.33, 1.
		Do("drag Draggable 512 384 614.4 460.8");
		Assert.Equal("down False,move,up True", events);
		Assert.Equal(1.33, Get("Draggable").transform.position.x, 0.01);
		Assert.Equal(1, Get("Draggable").transform.position.y, 0.01);
	}

	[Fact]
	public void Wobble_and_pulse_loop_back_and_forth()
	{
		// At 0.5 s Wobble is at -15 and Pulse at 1.05; at 1 s they reach 15 and 1.1; at 2 s Pulse
		// is back at 1.
		Do("wait 0.5");
		Assert.Equal(-15, Get("Wobble").transform.eulerAngles.z, 0.01);
		Assert.Equal(1.05, Get("Pulse").transform.localScale.x, 0.01);
		Do("wait 0.5");
		Assert.Equal(15, Get("Wobble").transform.eulerAngles.z, 0.01);
		Assert.Equal(1.1, Get("Pulse").transform.localScale.x, 0.01);
		Do("wait 1");
		Assert.Equal(1, Get("Pulse").transform.localScale.x, 0.01);
	}
}

/*
 * Plays command scripts against the example scene and checks the text that show prints. xUnit
 * builds a new instance for each test, so the constructor reloads the scene per test, while the
 * Play calls inside one test continue from the same state. Unlocked writes the LevelN pref, plays
 * 60 frames, then opens that level and closes its tutorial.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class GameTests {
	public GameTests() {
		Scene.Load();
	}

	/// <summary>
	/// Console output is captured only while the commands run; the trailing newline of a script
	/// gives an empty line, which Command skips.
	/// </summary>
	static string Play(string commands) {
		var output = new StringWriter();
		var stdout = Console.Out;
		Console.SetOut(output);
		foreach (var line in commands.Split('\n'))
			Scene.Command(line);
		Console.SetOut(stdout);
		return output.ToString();
	}
	static string Checks(int count) {
		return string.Concat(Enumerable.Range(1, count).Select(i => "enter Check" + i + "\n"));
	}
	static string Unlocked(int level) {
		PlayerPrefs.SetInt("Level" + level, 1);
		return "run 60\nclick Level" + level + "\nclick Tut\n";
	}

	[Fact]
	public void Locked_levels_open_once_the_level_before_is_finished() {
		// Clicks on locked levels leave the truck untouched and the menu shown.
		Assert.EndsWith("truck at (0, 1, 0) heading 0 torque 0\nshowing: MenuGUI\n", Play("click Level2\nclick Level3\nshow"));
		Assert.Contains("showing: FinishGUI", Play("click Level1\nclick Tut\n" + Checks(6) + "enter Finish\nshow"));
		// Finishing level 1 does not open level 3: the click is ignored and level stays 1, while
		// level 2 then opens paused on its tutorial.
		Assert.Contains("level 1, timeScale 1", Play("click Menu\nrun 60\nclick Level3\nshow"));
		Assert.Contains("level 2, timeScale 0", Play("click Level2\nshow"));
	}

	[Fact]
	public void A_level_starts_paused_on_its_tutorial_the_first_time_only() {
		var start = Play("click Level1\nshow");
		Assert.Contains("level 1, timeScale 0, truck at (0, 1, 0) heading 0", start);
		Assert.EndsWith("showing: Tut\n", start);
		Assert.EndsWith("timeScale 1, truck at (0, 1, 0) heading 0 torque 0\nPillars: 0\nshowing: GameGUI\n", Play("click Tut\nshow"));
		// After the third pillar crash and a return to the menu, replaying level 1 skips the
		// tutorial, so time runs at once.
		Assert.Contains("timeScale 1", Play("enter Pillar\nenter Pillar\nenter Pillar\nclick Menu\nclick Level1\nshow"));
	}

	[Fact]
	public void The_joystick_drives_and_turns_the_truck() {
		Assert.Contains("heading 25 torque 19.1", Play("click Level1\nclick Tut\njoy 1 1\nrun 50\nshow"));
	}

	[Fact]
	public void A_checkpoint_counts_once_and_the_finish_without_all_of_them_crashes() {
		// Six entries of Check1 count as one checkpoint, so the finish crashes.
		var end = Play("click Level1\nclick Tut\n" + string.Concat(Enumerable.Repeat("enter Check1\n", 6)) + "enter Finish\nshow");
		Assert.Contains("timeScale 0", end);
		Assert.Contains("CrashText: Checkpoints missed", end);
		Assert.EndsWith("showing: CrashGUI\n", end);
	}

	[Fact]
	public void Level_1_counts_pillars_and_crashes_at_the_third() {
		Assert.Contains("Alert: Pillar hit\nPillars: 1\n", Play("click Level1\nclick Tut\nenter Pillar\nshow"));
		Assert.DoesNotContain("Alert", Play("run 91\nshow"));
		Assert.Contains("CrashText: Crashed or out of time", Play("enter Pillar\nenter Pillar\nshow"));
	}

	[Fact]
	public void Level_2_counts_down_to_a_crash_and_a_pillar_costs_10_seconds() {
		var penalty = Play(Unlocked(2) + "enter Pillar\nshow");
		Assert.Contains("level 2, timeScale 1, truck at (0, 1, 200) heading 90", penalty);
		Assert.Contains("Alert: -10 sec\nMin: 03\nSec: 50\n", penalty);
		// After 13859 more frames the clock shows 00:00 with the run still going; the next frame
		// crashes it.
		Assert.Contains("Min: 00\nSec: 00\nshowing: GameGUI", Play("run 13859\nshow"));
		Assert.Contains("CrashText: Crashed or out of time", Play("run 1\nshow"));
	}

	[Fact]
	public void Level_3_shooting_zone_holds_the_truck_and_fires_the_gun() {
		Assert.EndsWith("showing: GameGUI, ShootGUI\n", Play(Unlocked(3) + "enter Shoot\nclick Fire\nrun 1\nshow"));
		Assert.True(Object.FindObjectOfType<CarUral>().rigidbody.isKinematic);
		Assert.Equal(20, GameObject.Find("Bullet(Clone)").rigidbody.velocity.z, 3);
		Assert.NotNull(GameObject.Find("Flash"));
		// The flash is gone within 50 frames, while the bullet lasts past them but not past 150
		// more.
		Play("run 50");
		Assert.Null(GameObject.Find("Flash"));
		Assert.NotNull(GameObject.Find("Bullet(Clone)"));
		Play("run 150");
		Assert.Null(GameObject.Find("Bullet(Clone)"));
	}

	[Fact]
	public void Level_3_targets_add_20_seconds_each_and_the_third_ends_the_shooting() {
		Assert.Contains("Missed: Missed", Play(Unlocked(3) + "enter Shoot\nclick Fire\nhit Pillar\nshow"));
		var end = Play("click Fire\nhit Target\nclick Fire\nhit Target\nclick Fire\nhit Target\nrun 1\nshow");
		// Three hits take the clock from 03:59 to 04:59, 20 seconds each, and the third closes the
		// shooting screen and frees the truck.
		Assert.Contains("Min: 04\nSec: 59\nAdd: +20 sec\n", end);
		Assert.EndsWith("showing: GameGUI\n", end);
		Assert.Null(GameObject.Find("Target"));
		Assert.False(Object.FindObjectOfType<CarUral>().rigidbody.isKinematic);
		Assert.Equal(90, Object.FindObjectOfType<SmoothFollowC>().transform.eulerAngles.y);
		// Replaying level 3 re-arms the shooting zone and shows its targets again.
		Assert.Contains("showing: GameGUI, ShootGUI", Play("enter Finish\nclick Menu\nrun 60\nclick Level3\nenter Shoot\nshow"));
		Assert.NotNull(GameObject.Find("Target"));
	}

	[Fact]
	public void Ads_show_a_banner_then_an_interstitial() {
		Assert.Contains("Heyzap: banner at the top\nSHOW HEYZAP INT\nHeyzap: interstitial default", Play("run 200"));
	}
}

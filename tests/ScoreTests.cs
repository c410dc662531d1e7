/*
 * Checks how saved stars, read back through a ScoreData, become totals, lock limits, completion
 * figures and level names. Each test builds the zone list as a scene would hold it, writes star
 * counts straight into PlayerPrefs and reads them back through ScoreData. One test instead clicks
 * a wipe button through the touch router.
 */
using UnityEngine;
using Xunit;

public class ScoreTests : Scene {
	// A ScoreData with zones 1 and 2, as the menu's scene holds it.
	private static ScoreData scores() {
		GameObject holder = make("_LevelNames", 0, 0);
		// The holder stays inactive until the zone children and the ScoreData are all in place, so
		// ScoreData wakes with its zones already there.
		holder.active = false;
		foreach (string zone in new[] { "1", "2" }) {
			GameObject child = new GameObject(zone);
			child.transform.parent = holder.transform;
			add<LevelNames>(child).levelNames = new[] { "intro" + zone, "cave" + zone };
		}
		ScoreData data = add<ScoreData>(holder);
		holder.active = true;
		return data;
	}

	private static void stars(int zone, int level, int count) {
		// For example, stars(1, 30, 2) stores 2 under "World1_level30_stars".
		PlayerPrefs.SetInt("World" + zone + "_level" + level + "_stars", count);
	}

	[Fact]
	public void starsAddUpAcrossAndWithinZones() {
		ScoreData data = scores();
		stars(1, 1, 3);
		stars(1, 30, 2);
		stars(2, 4, 1);
		// Totals 3 + 2 + 1 = 6. Zone 1 counts level 30 even though it names only two levels; zone
		// 3 has no child and reads 0.
		Assert.Equal(6, data.getTotalStars());
		Assert.Equal(5, data.getZoneStars(1));
		Assert.Equal(0, data.getZoneStars(3));
	}

	[Fact]
	public void lockLimitsAndCompletionPercents() {
		ScoreData data = scores();
		Assert.Equal(new[] { 0, 50, 105, 120, 0 }, new[] { data.getLockLimit(1), data.getLockLimit(2), data.getLockLimit(3), data.getLockLimit(4), data.getLockLimit(5) });
		for (int level = 1; level <= 12; level++) stars(2, level, level <= 3 ? 3 : 1);
		// Zone 2 holds 3 × 3 + 9 × 1 = 18 stars over twelve levels, which gives 40 and 10 here.
		Assert.Equal(40, data.getZoneCompletionStatus(2));
		Assert.Equal(10, data.getZoneCompletionStatusStars(2));
		Assert.Equal(0, data.getZoneCompletionStatus(1));
	}

	[Fact]
	public void wipeScoresButtonWipesEveryZoneAndKeepsLevelOneOpen() {
		router();
		WipeScoresButton b = button<WipeScoresButton>();
		b.scoreData = scores();
		stars(1, 1, 3);
		stars(2, 20, 2);
		stars(2, 30, 1);
		click(512, 384);
		Assert.Equal(0, b.scoreData.getTotalStars());
		// GetInt falls back to 0, so these 1s were written by the wipe, while level 1 of zone 1 is
		// left unlocked.
		Assert.Equal(0, PlayerPrefs.GetInt("World1_level1_locked", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("World2_level2_locked", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("World1_level30_locked", 0));
	}

	[Fact]
	public void currentLevelIsNamedByItsZoneAndPlace() {
		ScoreData data = scores();
		Application.LoadLevel("cave2");
		// "cave2" is the second name under the zone named "2"; a name in no zone gives the fixed
		// fallback.
		Assert.Equal("World2_level2", data.getCurrentLevelDefinition());
		Application.LoadLevel("elsewhere");
		Assert.Equal("navigation_MAC", data.getCurrentLevelDefinition());
	}
}

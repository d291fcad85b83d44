/*
 * Runs a quiet stage through the Play helpers and checks the boss: its music and spawner flag, the
 * hits it takes, how it follows the ship, its timeout into a clear and the level loads after its
 * death. The last two tests check the wave bonus, which adds 500 at the third and at the sixth
 * report to the wave.
 */
using UnityEngine;
using Xunit;

public class BossTests : Play
{
	[Fact]
	public void BossComesDownToFinishFollowsTheShipAndItsDeathClearsTheStage()
	{
		GameObject ship = Stage();
		ship.GetComponent<PCInfo>().Invisible = true;
		Step();
		GameObject boss = Spawn("Boss", 0, 6);
		Step();
		Assert.Equal(1, Heard("bgm3-boss"));
		Assert.True(GameObject.Find("Spawnner").transform.FindChild("Boss").gameObject.activeSelf);
		// This bullet comes while the boss is still coming down and stays active, so it does not
		// count; the next test kills the boss with 20 hits, and here it takes 19 + 1 more.
		Shoot(boss, 1);
		Assert.Equal(1, Active("Bullet1(Clone)"));
		Run(2.5f);
		// After 2.5 s the boss no longer comes down: its height stays the same for the next 3 s
		// while it moves toward the ship's new x of 2.
		float y = boss.transform.position.y;
		ship.transform.position = new Vector3(2, -3, 0);
		Run(3);
		Assert.Equal(y, boss.transform.position.y);
		Assert.True(boss.transform.position.x > 1);
		Shoot(boss, 19);
		Assert.True(boss.activeSelf);
		Shoot(boss, 1);
		Assert.False(boss.activeSelf);
		Assert.Equal(5000, PCInfo.score);
		Assert.Equal(1, Active("BigExplosion(Clone)"));
		Assert.False(GameObject.Find("Spawnner").transform.FindChild("Boss").gameObject.activeSelf);
		// One frame after the kill the ship can no longer shoot; level 1 is still loaded 1.9 s
		// later, and level 2 is loaded by 2.1 s.
		Step();
		Assert.False(ship.GetComponent<PCShoot>().isEnableToShoot);
		Run(1.9f);
		Assert.Equal(1, Application.loadedLevel);
		Run(0.2f);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void HitsOnABossHitPartKillTheBossAsHitsOnItself()
	{
		Stage().GetComponent<PCInfo>().Invisible = true;
		Step();
		GameObject boss = Spawn("Boss", 0, 6);
		Run(2.5f);
		// With below = 1, each bullet lands one unit under the boss's centre, on a hit part rather
		// than on the boss itself.
		Shoot(boss, 19, 1);
		Assert.True(boss.activeSelf);
		Shoot(boss, 1, 1);
		Assert.False(boss.activeSelf);
		Assert.Equal(5000, PCInfo.score);
		Assert.True(PCInfo.isClear);
	}

	[Fact]
	public void BossShootsFromFinishOnAndTimesOutIntoAClear()
	{
		Stage().GetComponent<PCInfo>().Invisible = true;
		Step();
		GameObject boss = Spawn("Boss", 0, 6);
		// lifeTime is changed while the boss is off and holds once it is turned on again: with 4 s
		// the boss is still there at 3.3 s and gone by 4.3 s.
		boss.SetActive(false);
		boss.GetComponent<TimeDestroyerBoss>().lifeTime = 4;
		boss.SetActive(true);
		// There is no Type2D shot by 2.2 s, and there is one by 3.3 s.
		Run(2.2f);
		Assert.Equal(0, Active("Type2D(Clone)"));
		Run(1.1f);
		Assert.Equal(1, Active("Type2D(Clone)"));
		Assert.False(PCInfo.isClear);
		Run(1);
		Assert.False(boss.activeSelf);
		Assert.True(PCInfo.isClear);
		Assert.Equal(1, Active("BigExplosion(Clone)"));
	}

	[Fact]
	public void HudShowsScoreAndLivesAndAWaveGivesItsBonusWhenItsEnemiesAreDown()
	{
		Stage();
		Step();
		Assert.Equal("3", GameObject.Find("Lives").GetComponent<GUIText>().text);
		GameObject wave = Spawn("Wave", 0, 0);
		Spawn("Bullet1", -1.5f, 0);
		Spawn("Bullet1", 0, 0.8f);
		Spawn("Bullet1", 1.5f, 0);
		Step();
		// The 530 is the 500 bonus for the third report plus 10 for each of the three enemies that
		// the bullets take down.
		Assert.Equal(530, PCInfo.score);
		Assert.NotNull(GameObject.Find("BonusText"));
		Step();
		// The Score text shows the new value only one frame after the score changes.
		Assert.Equal("530", GameObject.Find("Score").GetComponent<GUIText>().text);
		Run(1.1f);
		Assert.Null(GameObject.Find("BonusText"));
		Run(11);
		Assert.False(wave.activeSelf);
	}

	[Fact]
	public void ABonusComesAtEveryThirdReport()
	{
		Stage();
		Step();
		GameObject wave = Spawn("Wave", 0, 6);
		// Five reports give one bonus of 500, at the third; the sixth report gives the second
		// bonus.
		for (int i = 0; i < 5; i++) wave.SendMessage("Addcount");
		Assert.Equal(500, PCInfo.score);
		wave.SendMessage("Addcount");
		Assert.Equal(1000, PCInfo.score);
	}
}

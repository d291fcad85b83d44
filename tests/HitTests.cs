/*
 * Checks what a hit, an enemy bullet, the last life and a pickup do to the run's lives, level,
 * score, items, shield and saved best score, on a quiet stage with the ship at its start.
 */
using UnityEngine;
using Xunit;

public class HitTests : Play
{
	[Fact]
	public void AHitTakesALifeReleasesAnItemAndTheShipComesBackBlinkingInvincible()
	{
		GameObject ship = Stage();
		Step();
		// The hit at level 3 releases one item, plays bgm6-die and hides the ship image; 1.1 s
		// later the level is back to 1 and the ship is near (0, -3).
		PCInfo.lv = 3;
		Spawn("Enemy1", 0, -3);
		Step();
		Assert.Equal(2, PCInfo.lives);
		Assert.Equal(1, Active("Item(Clone)"));
		Assert.Equal(1, Heard("bgm6-die"));
		Assert.False(ship.transform.FindChild("PcImage").gameObject.renderer.enabled);
		Run(1.1f);
		Assert.Equal(1, PCInfo.lv);
		Assert.Equal(0, ship.transform.position.x);
		Assert.InRange(ship.transform.position.y, -3, -2.8f);
		// By Tap's formula, world (3.6, 5.9) maps to screen (295, 461.25), near the top right of
		// the 320 × 480 screen.
		Tap(3.6f, 5.9f);
		Tap(3.6f, 5.9f);
		Spawn("Enemy1", 0, -3);
		// An enemy met within the next 3.2 s takes no life, while one met a second later does.
		Run(3.2f);
		Assert.Equal(2, PCInfo.lives);
		Spawn("Enemy1", 0, -3);
		Run(1);
		Assert.Equal(1, PCInfo.lives);
	}

	[Theory]
	[InlineData(4, 2)]
	[InlineData(5, 3)]
	public void HigherLevelsReleaseMoreItems(int lv, int items)
	{
		Stage();
		Step();
		// Levels 3, 4 and 5 release 1, 2 and 3 items, which is lv minus 2.
		PCInfo.lv = lv;
		Spawn("EnemyCos", 0, -3);
		Step();
		Assert.Equal(items, Active("Item(Clone)"));
	}

	[Fact]
	public void AnEnemyBulletTakesALifeAndGoesBackToItsPool()
	{
		Stage();
		Step();
		GameObject bullet = Spawn("TypeLine", 0, -3);
		Step();
		Assert.Equal(2, PCInfo.lives);
		Assert.False(bullet.activeSelf);
	}

	[Theory]
	[InlineData(50, 100)]
	[InlineData(500, 500)]
	public void TheLastLifeSavesTheBestScoreOnlyWhenBeatenAndEndsTheGame(int best, int saved)
	{
		Stage();
		Step();
		// Worked example: with a best of 50, the score of 100 is saved; with a best of 500, the
		// saved value stays 500. The last life is taken by a boss spawned on the ship, and level 2
		// loads within 1.1 s.
		PlayerPrefs.SetInt("brickScore", best);
		PCInfo.score = 100;
		PCInfo.lives = 1;
		Spawn("Boss", 0, -3);
		Run(1.1f);
		Assert.Equal(saved, PlayerPrefs.GetInt("brickScore"));
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void APickupRaisesTheLevelShowsTheShieldAndTheShieldTakesOneBullet()
	{
		GameObject ship = Stage();
		Step();
		GameObject item = Spawn("Item", 0, -3);
		// The item moves sideways at 1 unit a second, to the left or to the right.
		Assert.Equal(1, System.Math.Abs(item.GetComponent<Rigidbody2D>().velocity.x), 3);
		Step();
		Assert.Equal(2, PCInfo.lv);
		Assert.Equal(1, Heard("bgm5-powerup"));
		Assert.Equal(100, PCInfo.score);
		Assert.False(item.activeSelf);
		GameObject shield = ship.transform.FindChild("Shield").gameObject;
		Assert.True(shield.renderer.enabled);
		// The bullet at y -2.3 meets the shield within two frames: it plays guard, turns off the
		// shield's renderer and collider, and leaves the lives at 3.
		GameObject bullet = Spawn("TypeLine", 0, -2.3f);
		Step();
		Step();
		Assert.Equal(1, Heard("guard"));
		Assert.False(bullet.activeSelf);
		Assert.False(shield.renderer.enabled);
		Assert.False(shield.collider2D.enabled);
		Assert.Equal(3, PCInfo.lives);
	}

	[Fact]
	public void AtTheTopLevelAPickupOnlyPlaysTheItemSound()
	{
		Stage();
		Step();
		PCInfo.lv = 5;
		Spawn("Item", 0, -3);
		Step();
		Assert.Equal(5, PCInfo.lv);
		Assert.Equal(1, Heard("getItem"));
		Assert.Equal(0, Heard("bgm5-powerup"));
		Assert.True(GameObject.Find("Shield").renderer.enabled);
	}

	[Fact]
	public void ItemsThatLeaveGoBackAndTheBouncingItemHeadsForTheMiddle()
	{
		Stage();
		Step();
		GameObject item = Spawn("Item", 2, -6.8f);
		Step();
		Assert.False(item.activeSelf);
		GameObject bouncer = Spawn("Item1", 1, 0);
		// From x 1 the bouncer moves left at 1 unit a second, reaching -1 after 2 s and -3 after 6
		// s.
		Run(2);
		Assert.Equal(-1, bouncer.transform.position.x, 1);
		Run(4);
		Assert.Equal(-3, bouncer.transform.position.x, 1);
	}
}

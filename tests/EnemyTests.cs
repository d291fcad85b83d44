/*
 * Checks enemy movement, hits, scores and pooled returns on a quiet stage, spawning each kind
 * through the pool and moving time on in 1/60 s frames or in longer runs. It covers the straight
 * flier, the weavers and side-steppers, the carrier, the cloud, the thief, a shooter started by
 * the AtkStarter trigger and each kind of enemy bullet.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : Play
{
	[Fact]
	public void AnEnemyFliesDownTakesItsHitsThenScoresExplodesAndGoesBack()
	{
		Stage();
		Step();
		GameObject enemy = Spawn("Enemy1", 0, 0.5f);
		// The enemy goes from y 0.5 to -0.5 in 0.5 s, so it falls at 2 units a second.
		Run(0.5f);
		Assert.Equal(-0.5f, enemy.transform.position.y, 3);
		// The first bullet, at the enemy's own spot, leaves it active and the second takes it
		// down, so it dies on two hits for 10 points.
		Spawn("Bullet1", 0, -0.5f);
		Step();
		Assert.True(enemy.activeSelf);
		Spawn("Bullet1", 0, enemy.transform.position.y);
		Step();
		Assert.False(enemy.activeSelf);
		Assert.Equal(10, PCInfo.score);
		Assert.Equal(-0.5f, GameObject.Find("Explosion(Clone)").transform.position.y, 1);
		// Spawned at y -6.8, the enemy is returned within one frame and scores nothing.
		GameObject leaving = Spawn("Enemy1", 2, -6.8f);
		Step();
		Assert.False(leaving.activeSelf);
		Assert.Equal(10, PCInfo.score);
	}

	[Theory]
	[InlineData("EnemySin", 3.5f)]
	[InlineData("EnemyCos", 3.5f)]
	[InlineData("EnemyLeft", 5)]
	[InlineData("EnemyRight", 5)]
	public void WeaversAndSideSteppersKeepTheirLineUntilTheirTrigger(string kind, float y)
	{
		Stage();
		Step();
		GameObject enemy = Spawn(kind, -1, y);
		// x is still -1 at 0.25 s and past -0.9 at 0.85 s, so the turn comes between those two
		// times.
		Run(0.25f);
		Assert.Equal(-1, enemy.transform.position.x);
		Run(0.6f);
		Assert.True(enemy.transform.position.x > -0.9f);
	}

	[Fact]
	public void ACarrierLaunchesItsFlyerAtTheActiveStrip()
	{
		Stage();
		Step();
		GameObject carrier = Spawn("Carrier", 0, 3.3f);
		Assert.False(carrier.transform.FindChild("Enemy_fly").gameObject.activeSelf);
		Run(0.3f);
		Assert.True(carrier.transform.FindChild("Enemy_fly").gameObject.activeSelf);
	}

	[Fact]
	public void ACloudBobsBouncesLeavesAfterFourBouncesAndDivesWhenShot()
	{
		Stage();
		Step();
		GameObject cloud = Spawn("Cloud", 3, 0);
		Run(0.2f);
		Assert.NotEqual(0, cloud.transform.position.y);
		Assert.True(cloud.transform.position.x < 3);
		Run(10);
		Assert.True(cloud.activeSelf);
		// The returned cloud comes out again only after two other copies are taken. It then lasts
		// past 10 s again and is gone by 16 s, so its count starts over on reuse.
		Get<ResourcePool>().SetToFreeList("Cloud", cloud);
		Spawn("Cloud", 2, 4);
		Spawn("Cloud", 2, 4);
		Assert.Same(cloud, Spawn("Cloud", 3, 0));
		Run(10);
		Assert.True(cloud.activeSelf);
		Run(6);
		Assert.False(cloud.activeSelf);
		GameObject shot = Spawn("Cloud", 2, 0);
		Spawn("Bullet1", 2, 0);
		Step();
		// A shot cloud plays hit, and within 0.2 s it has dropped below y -1 and moved left of x
		// 1.8.
		Assert.Equal(1, Heard("hit"));
		Run(0.2f);
		Assert.True(shot.transform.position.y < -1);
		Assert.True(shot.transform.position.x < 1.8f);
	}

	[Fact]
	public void ThievesCrossAndDropAnItemWhenShotWithFullHealthOnEveryLife()
	{
		Stage();
		Step();
		GameObject thief = Spawn("Thief", -2, 1);
		Run(0.5f);
		// The thief goes from -2 to -1.25 in 0.5 s, so it crosses at 1.5 units a second.
		Assert.Equal(-1.25f, thief.transform.position.x, 2);
		Shoot(thief, 2);
		Assert.False(thief.activeSelf);
		Assert.Equal(1, Active("Item(Clone)"));
		Assert.Equal(10, PCInfo.score);
		Spawn("Thief", 2, 4);
		Spawn("Thief", 2, 4);
		Assert.Same(thief, Spawn("Thief", -2, 1));
		// One bullet on the reused thief leaves it active, so it again needs two hits.
		Spawn("Bullet1", -2, 1);
		Step();
		Assert.True(thief.activeSelf);
		// A second thief, made from SpawnerProto's first entry, moves at 1 unit a second and drops
		// Item1 rather than Item.
		var second = (GameObject)Object.Instantiate(Get<SpawnerProto>().enemies[0], new Vector3(-2, 0, 0), Quaternion.identity);
		Run(1);
		Assert.Equal(-1, second.transform.position.x, 1);
		Shoot(second, 2);
		Assert.False(second.activeSelf);
		Assert.Equal(1, Active("Item1(Clone)"));
		Assert.Equal(20, PCInfo.score);
	}

	[Fact]
	public void AShooterFiresFromAtkStarterAfterMinTimeThenEachMaxTimeUntilCheck2()
	{
		Stage();
		Step();
		GameObject.Find("Triggers").transform.FindChild("AtkStarter").gameObject.SetActive(true);
		GameObject enemy = Spawn("Enemy1", 1, 6.3f);
		// There is no shot by 0.8 s, the first shot appears by 1.0 s below the enemy, two are
		// active 2 s later, and none are left 3 s after that.
		Run(0.8f);
		Assert.Equal(0, Active("TypeLine(Clone)"));
		Run(0.2f);
		Transform bullet = GameObject.Find("TypeLine(Clone)").transform;
		Assert.True(bullet.position.y < enemy.transform.position.y);
		Run(2);
		Assert.Equal(2, Active("TypeLine(Clone)"));
		Run(3);
		Assert.Equal(0, Active("TypeLine(Clone)"));
	}

	[Theory]
	[InlineData("Type2D", 0.5f, -0.632f, -1.897f)]
	[InlineData("Type3D", 0.5f, -0.632f, -1.897f)]
	[InlineData("TypeLine", 0.5f, 0, 2)]
	[InlineData("TypeLine2", 0.5f, -0.316f, -1.897f)]
	[InlineData("TypeSickle", 0.9f, 0, 0)]
	[InlineData("TypeSickle", 1.5f, -0.632f, -1.897f)]
	public void EnemyBulletsFlyTheirWay(string kind, float seconds, float dx, float dy)
	{
		Stage();
		Step();
		GameObject bullet = Spawn(kind, 2, 3);
		// Worked example: (-0.632, -1.897) has length √(0.4 + 3.6) = 2, so Type2D and Type3D cover
		// 2 units in 0.5 s, which is 4 units a second. TypeSickle is back at its start at 0.9 s
		// and reaches the same point as Type2D at 1.5 s.
		Run(seconds);
		Assert.InRange((bullet.transform.position - new Vector3(2 + dx, 3 + dy, 0)).magnitude, 0, 0.1f);
	}
}

/*
 * Checks the resource pool and the spawners that use it, on bare objects made through Scenes with
 * inactive prefabs. Pools come from Play.Pool already filled; GetFromFreeList puts a copy at the
 * given point, and SetToFreeList hands it back. The spawner tests move time on and count active
 * clones by name to follow what comes out, in what order and when.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PoolTests : Play
{
	[Fact]
	public void GetsComeOutActiveAtTheSpawnPointAndReturnsGoBack()
	{
		ResourcePool pool = Pool(2, Prefab("Bullet"));
		Transform point = Scenes.Obj("At", 1, 2).transform;
		// Turning the point 90 degrees keeps the rotation check from passing on the identity
		// rotation.
		point.Rotate(0, 0, 90);
		Assert.Equal(0, Active("Bullet(Clone)"));
		GameObject a = pool.GetFromFreeList("Bullet", point);
		Assert.True(a.activeSelf);
		Assert.Equal(new Vector3(1, 2, 0), a.transform.position);
		Assert.Equal(point.rotation, a.transform.rotation);
		GameObject b = pool.GetFromFreeList("Bullet", point);
		Assert.NotSame(a, b);
		pool.SetToFreeList("Bullet", a);
		Assert.False(a.activeSelf);
		Assert.Same(a, pool.GetFromFreeList("Bullet", point));
		// A name that has no entry gives null.
		Assert.Null(pool.GetFromFreeList("Missile", point));
	}

	[Fact]
	public void AnExhaustedEntryGrowsAndGoesOnHandingOutItsCopies()
	{
		ResourcePool pool = Pool(1, Prefab("Bullet"));
		Transform point = Scenes.Obj("At").transform;
		// The pool holds one copy, so the second take makes it grow, and the returned copies then
		// come out in the order they went back.
		GameObject a = pool.GetFromFreeList("Bullet", point), b = pool.GetFromFreeList("Bullet", point);
		Assert.NotNull(b);
		Assert.NotSame(a, b);
		pool.SetToFreeList("Bullet", a);
		pool.SetToFreeList("Bullet", b);
		Assert.Same(a, pool.GetFromFreeList("Bullet", point));
		Assert.Same(b, pool.GetFromFreeList("Bullet", point));
	}

	[Fact]
	public void Spawner1stSpawnsInTurnStopsAtTheBossAndWrapsAfterTheNextStage()
	{
		Pool(3, Prefab("A"), Prefab("B"), Prefab("Boss"));
		GameObject o = Scenes.Obj("Spawnner");
		Spawner1st spawner = o.Add<Spawner1st>(s =>
		{
			s.spawnPos = new[] { Scenes.Obj("P0", -1, 5, o.transform).transform, Scenes.Obj("P1", 1, 5, o.transform).transform };
			s.spInfo = new[] { new SpawnInfo { enemy = "A", spawnTime = 1 }, new SpawnInfo { enemy = "B", spawnPos = 1, spawnTime = 0.5f },
			                   new SpawnInfo { enemy = "Boss", spawnTime = 0.5f, isBoss = true }, new SpawnInfo { enemy = "A", spawnPos = 1, spawnTime = 1 } };
		});
		Scenes.Wake();
		// Worked example: the times add up, so A comes at 1 s on P0, B at 1.5 s on P1 and the boss
		// at 2 s. The last A is still waiting 5 s in, comes 1 s after StartNextStage, and then the
		// list starts over with the first A 1 s later.
		Run(1.1f);
		Assert.Equal(new Vector3(-1, 5, 0), GameObject.Find("A(Clone)").transform.position);
		Assert.Equal(0, Active("B(Clone)"));
		Run(1);
		Assert.Equal(new Vector3(1, 5, 0), GameObject.Find("B(Clone)").transform.position);
		Assert.Equal(1, Active("Boss(Clone)"));
		Run(3);
		Assert.Equal(1, Active("A(Clone)"));
		o.SendMessage("StartNextStage");
		Run(1.05f);
		Assert.Equal(2, Active("A(Clone)"));
		Run(1);
		Assert.Equal(3, Active("A(Clone)"));
	}

	[Fact]
	public void Spawner2ndTakesTheMainPointLeftOfTheShipTheSubPointRightOfItOrAnyPoint()
	{
		Pool(3, Prefab("A"), Prefab("B"));
		GameObject ship = Scenes.Obj("Player", -1, -3, null, "Player");
		GameObject o = Scenes.Obj("Boss");
		o.Add<Spawner2nd>(s =>
		{
			s.spawnPos = new[] { Scenes.Obj("P0", -1, 5).transform, Scenes.Obj("P1", 1, 5).transform };
			s.spInfo = new[] { new SpawnInfo2 { enemy = "A", spawnPosSub = 1, spawnTime = 0.5f }, new SpawnInfo2 { enemy = "A", spawnPosSub = 1, spawnTime = 0.5f },
			                   new SpawnInfo2 { enemy = "B", random = true, spawnTime = 0.5f } };
		});
		Scenes.Wake();
		// With the ship at x -1, the first A comes out at x -1; after the ship moves to x 1, the
		// second comes out at x 1, and B, marked random, at either point.
		Run(0.55f);
		Assert.Equal(-1, GameObject.Find("A(Clone)").transform.position.x);
		ship.transform.position = new Vector3(1, -3, 0);
		Run(0.5f);
		Assert.Equal(new[] { -1f, 1f }, Object.FindObjectsOfType(typeof(Transform)).Select(t => (Transform)t).Where(t => t.gameObject.name == "A(Clone)").Select(t => t.position.x).OrderBy(x => x));
		Run(0.5f);
		Assert.Contains(GameObject.Find("B(Clone)").transform.position.x, new[] { -1f, 1f });
	}

	[Fact]
	public void SpawnerProtoInstantiatesItsListInTurnAndWaveTimerTurnsEachWaveOnOnce()
	{
		GameObject x = Prefab("X"), y = Prefab("Y");
		GameObject w1 = Prefab("W1"), w2 = Prefab("W2");
		Scenes.Obj("SpawnerProto", 2, 4).Add<SpawnerProto>(s => { s.enemies = new[] { x, y }; s.spawnDelay = 0.5f; s.spawnTime = 1; });
		Scenes.Obj("WaveTimer").Add<WaveTimer>(w => w.waveInfo = new[] { new WaveInfo { wave = w1, timer = 1 }, new WaveInfo { wave = w2, timer = 1 } });
		Scenes.Wake();
		// The first clone, Y, comes after the 0.5 s delay at the spawner's (2, 4), and X comes 1 s
		// after it.
		Run(0.6f);
		Assert.Equal(new Vector3(2, 4, 0), GameObject.Find("Y(Clone)").transform.position);
		Assert.Equal(0, Active("X(Clone)"));
		// Each wave's timer counts after the one before it: W1 is on by 1.6 s, and W2 only by 2.6
		// s.
		Assert.False(w1.activeSelf);
		Run(1);
		Assert.Equal(1, Active("X(Clone)"));
		Assert.True(w1.activeSelf);
		Assert.False(w2.activeSelf);
		Run(1);
		Assert.True(w2.activeSelf);
	}
}

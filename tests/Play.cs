using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty engine and a new run: score 0, 3 lives, lv 1.
/// </summary>
public abstract class Play
{
	protected const float Frame = 1 / 60f;

	protected Play()
	{
		Engine.Reset();
		Scenes.Register();
		PCInfo.score = PCInfo.cScore = 0;
		PCInfo.lives = 3;
		PCInfo.lv = 1;
		PCInfo.isClear = PCInfo.shiledSwith = false;
		TitleMenu.isStart = false;
	}

	protected static void Run(float seconds) { Engine.Run(seconds); }
	protected static void Step() { Engine.Step(Frame); }

	/// <summary>
	/// The stage as the game reaches it, from the title; quiet holds back its spawners and the
	/// intro's end, so that the ship only shoots when a test says.
	/// </summary>
	protected static GameObject Stage(bool quiet = true)
	{
		Engine.Load(0);
		Step();
		Engine.Load(1);
		if (quiet)
		{
			Get<Spawner1st>().spInfo[0].spawnTime = 1e4f;
			Get<SpawnerProto>().spawnDelay = 1e4f;
			Get<WaveTimer>().waveInfo[0].timer = 1e4f;
			Get<Fade>().duration = 1e4f;
		}
		return GameObject.FindGameObjectWithTag("Player");
	}

	protected static T Get<T>() where T : Object { return (T)Object.FindObjectOfType(typeof(T)); }
	protected static BGMPlayer Music() { return Get<BGMPlayer>(); }

	/// <summary>A pooled copy, taken at (x, y).</summary>
	protected static GameObject Spawn(string name, float x, float y)
	{
		return Get<ResourcePool>().GetFromFreeList(name, Scenes.Obj("At", x, y).transform);
	}

	/// <summary>Player bullets, one a frame, at the target or below it.</summary>
	protected static void Shoot(GameObject target, int bullets, float below = 0)
	{
		for (int i = 0; i < bullets; i++)
		{
			Spawn("Bullet1", target.transform.position.x, target.transform.position.y - below);
			Step();
		}
	}

	protected static int Active(string name)
	{
		return Object.FindObjectsOfType(typeof(Transform)).Count(t => ((Transform)t).gameObject.name == name);
	}

	/// <summary>The screen point of a world point, for the scenes' camera on the 320 × 480 screen.</summary>
	protected static void Tap(float x, float y)
	{
		Engine.Press((x / 6.4f * 1.5f + 1) * 160, (y / 6.4f + 1) * 240);
		Step();
		Engine.Release();
	}

	/// <summary>An inactive object to clone.</summary>
	protected static GameObject Prefab(string name) { return Scenes.Off(Scenes.Obj(name)); }

	/// <summary>A pool of count copies of each prefab, under its name, filled.</summary>
	protected static ResourcePool Pool(int count, params GameObject[] prefabs)
	{
		ResourcePool pool = Scenes.Obj("ResourcePool", 0, 20).Add<ResourcePool>();
		pool.freePos = pool.parentPos = pool.transform;
		pool.poolResources = prefabs.Select(p => new Resource { resourceName = p.name, prefab = p, numOfResource = count }).ToArray();
		Scenes.Wake();
		Step();
		return pool;
	}

	protected static int Heard(string clip) { return Engine.log.Count(l => l == "sound: " + clip); }
}

using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unity's part: the game's three scenes built in code, as the editor would hold them. Art and
/// sounds are blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Static, so it outlives a scene: whichever Wake comes next turns on every object still listed
	/// here.
	/// </summary>
	static List<GameObject> toWake = new List<GameObject>();

	public static void Register()
	{
		// Each index is the number passed to Application.LoadLevel, so reordering these changes
		// which scene a load opens.
		Engine.scenes[0] = Title;
		Engine.scenes[1] = Stage;
		Engine.scenes[2] = GameOverScreen;
	}

	/// <summary>
	/// An object at (x, y, z) in its parent, held inactive until Wake so that its fields are set before Awake.
	/// </summary>
	public static GameObject Obj(string name, float x = 0, float y = 0, Transform parent = null, string tag = "Untagged", int layer = 0, float z = 0)
	{
		// The object starts inactive because AddComponent runs Awake only on an active object.
		// Each Add's set therefore runs before Awake, and Awake sees the fields.
		var o = new GameObject(name) { tag = tag, layer = layer };
		o.SetActive(false);
		// The parent has to be set before the position. The parent setter keeps the world
		// position, so the other order would treat (x, y, z) as a world position.
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, z);
		toWake.Add(o);
		return o;
	}

	/// <summary>
	/// An object that stays inactive after Wake (a hidden child, a prefab holder).
	/// </summary>
	public static GameObject Off(GameObject o)
	{
		// This works only before the next Wake. Children made under it are still switched on
		// themselves, but they stay inactive in the hierarchy while it is off.
		toWake.Remove(o);
		return o;
	}

	public static T Add<T>(this GameObject o, Action<T> set = null) where T : Component
	{
		T c = o.AddComponent<T>();
		if (set != null) set(c);
		return c;
	}

	/// <summary>
	/// Turns on every object made since the last Wake, in the order they were made.
	/// </summary>
	public static void Wake()
	{
		// The list is copied and cleared first. Objects made by an Awake or OnEnable during the
		// loop then go to the next Wake and don't change the list being walked.
		GameObject[] all = toWake.ToArray();
		toWake.Clear();
		// Creation order puts a parent before its children, so a parent is already on when each
		// child wakes.
		foreach (GameObject o in all) o.SetActive(true);
	}

	public static GameObject Box(this GameObject o, float width = 1, float height = 1)
	{
		o.Add<BoxCollider2D>(c => c.size = new Vector2(width, height));
		return o;
	}

	static void Camera()
	{
		// At z -10 the camera sits in front of the scene at z 0. An orthographic size of 6.4 shows
		// y from -6.4 to 6.4.
		Obj("Main Camera", 0, 0, null, "MainCamera", 0, -10).Add<Camera>(c => c.orthographicSize = 6.4f);
	}

	static GUIText Text(string name, Transform parent = null)
	{
		return Obj(name, 0, 0, parent).Add<GUIText>();
	}

	static AudioClip[] Tracks()
	{
		return new[] { new AudioClip("bgm0-title", 4), new AudioClip("bgm1-stage", 6), new AudioClip("bgm2", 5), new AudioClip("bgm3-boss", 6),
		               new AudioClip("bgm4", 5), new AudioClip("bgm5-powerup", 2), new AudioClip("bgm6-die", 2) };
	}

	static void Title()
	{
		Camera();
		Obj("SetResolution").Add<SetResolution>();
		Obj("BGMPlayer").Add<BGMPlayer>(b => b.bgmClips = Tracks());
		GUIText start = Text("StartText");
		// loadLevel 1 is Stage in Register's table.
		Obj("TitleMenu").Add<TitleMenu>(t => { t.start = start; t.loadLevel = 1; });
		Obj("LinkAnd", -2, -5).Box().Add<LinkAnd>();
		Obj("LinkApple", 2, -5).Box().Add<LinkApple>();
		Wake();
	}

	static void GameOverScreen()
	{
		Camera();
		GUIText score = Text("MyScore"), start = Text("StartText");
		Obj("GameOver").Add<GameOver>(g => { g.myScore = score; g.start = start; });
		// The label starts inactive under an active GUI object, so SetActive(true) on it alone
		// shows it.
		Off(Obj("GotoTitleLabel", 0, 0, Obj("GUI").transform)).Add<GUIText>();
		Wake();
	}

	static GameObject Strip(string tag, float y, Transform parent = null)
	{
		// The name and the tag are the same string. At 8 wide the strip spans x -4 to 4 at height
		// y.
		return Obj(tag, 0, y, parent, tag).Box(8, 0.2f);
	}

	static GameObject Wall(int layer, float x, float y, float width, float height, bool bullet, bool items)
	{
		GameObject wall = Obj("Wall" + layer, x, y, null, "Untagged", layer).Box(width, height);
		// Every wall removes enemy bullets. Only the top wall (layer 8) passes bullet as true.
		wall.Add<Destroyer>(d => { d.bullet = bullet; d.enemybullet = true; });
		// Only the bottom and side walls remove items.
		if (items) wall.Add<DestroyItem>();
		return wall;
	}

	static Transform Point(string name, GameObject parent, float x, float y, float turn = 0)
	{
		Transform t = Obj(name, x, y, parent.transform).transform;
		// turn is in degrees about z; Shooter passes 180 for Enemy1.
		t.Rotate(0, 0, turn);
		return t;
	}

	static Resource Entry(string name, GameObject prefab, int count)
	{
		return new Resource { resourceName = name, prefab = prefab, numOfResource = count };
	}

	static GameObject Enemy(Transform prefabs, string name, string tag = "Enemy")
	{
		// Every enemy gets a child named FxPos at its centre, and the NPC setups below look it up
		// by that name.
		GameObject e = Obj(name, 0, 0, prefabs, tag).Box().Add<AudioSource>().gameObject;
		Point("FxPos", e, 0, 0);
		return e;
	}

	static void Shooter(GameObject enemy, string bullet, float turn = 0)
	{
		// The muzzle sits 0.6 below the enemy's centre before any turn.
		Transform muzzle = Point("ShootPos", enemy, 0, -0.6f, turn);
		enemy.Add<NPCShoot>(s => { s.bulletName = bullet; s.shootPos = muzzle; s.minTime = 0.5f; s.maxTime = 2; });
	}

	static void Stage()
	{
		var hit = new AudioClip("hit", 0.2f);
		Camera();
		// BG2 starts 13 above BG1, which is one screenHeight.
		foreach (GameObject bg in new[] { Obj("BG1"), Obj("BG2", 0, 13) })
		{
			bg.Add<Renderer>();
			bg.Add<BGScorll>(b => b.screenHeight = 13);
		}

		GameObject ship = Obj("Player", 0, -3, null, "Player").Box(0.8f, 0.8f);
		ship.Add<AudioSource>();
		GameObject shield = Obj("Shield", 0, 0, ship.transform).Box(1.4f, 1.4f);
		shield.Add<Renderer>();
		shield.Add<AudioSource>();
		shield.Add<Shiled>(s => s.guard = new AudioClip("guard", 0.2f));
		Transform release = Point("ReleasePoint", ship, 0, 1.5f), muzzle = Point("Muzzle", ship, 0, 0.6f);
		PCShoot pcShoot = ship.Add<PCShoot>(s => { s.bulletName = new[] { "Bullet1", "Bullet2" }; s.pos = new[] { muzzle }; });
		// Off keeps every template under Prefabs inactive so none of their behaviours wake. The
		// pool receives them only as prefabs.
		GameObject prefabs = Off(Obj("Prefabs"));
		ship.Add<PCInfo>(p =>
		{
			p.PcImage = Obj("PcImage", 0, 0, ship.transform);
			p.PcImage.Add<Renderer>();
			p.Shadow = Obj("Shadow", 0, 0, ship.transform);
			p.Shadow.Add<Renderer>();
			p.sShadow = Obj("sShadow", 0, 0, ship.transform);
			p.sShadow.Add<Renderer>();
			p.shiled = shield;
			p.getItem = new AudioClip("getItem", 0.3f);
			p.releaseItemName = "Item";
			p.releaseItemPos = release;
			// This creates BigExplosion under Prefabs. The pool entry and Boss below find it by
			// name, so this setup must run before them.
			p.damageEff = Explosion(prefabs.transform, "BigExplosion", 1);
		});

		GameStarter starter = Obj("GameStarter").Add<GameStarter>(g => { g.index = 1; g.pcShoot = pcShoot; });
		GameObject manager = Obj("GameManager");
		manager.Add<AudioSource>();
		// Pause and play share one spot at z -1. Play starts hidden.
		GameObject pause = Obj("PauseButton", 3.6f, 5.9f, null, "Untagged", 0, -1).Box(0.6f, 0.6f);
		pause.Add<Send>(s => { s.Target = manager; s.MethodName = "Pause"; });
		GameObject play = Off(Obj("PlayButton", 3.6f, 5.9f, null, "Untagged", 0, -1).Box(0.6f, 0.6f));
		play.Add<Send>(s => { s.Target = manager; s.MethodName = "UnPause"; });
		manager.Add<GameManager>(g =>
		{
			g.pauseSound = new AudioClip("pause", 0.3f);
			g.play_button = play;
			g.pause_button = pause;
			g.pause_text = Off(Text("PauseText").gameObject);
			g.bonus_text = Off(Text("BonusText").gameObject);
			g.pauseTarget = ship;
		});
		Obj("ScoreManager").Add<ScoreManager>(s =>
		{
			s.scoreGUI = Text("Score");
			s.liveGUI = Text("Lives");
			s.scoreGUI_shadow = Text("ScoreShadow");
			s.liveGUI_shadow = Text("LivesShadow");
		});
		GameObject stageNum = Obj("StageNum", 0, 0, Obj("Black").transform);
		stageNum.Add<Renderer>();
		stageNum.Add<Fade>(f => { f.messageTarget = starter.transform; f.functionName = "StartGame"; });
		Off(Obj("Info", 0, 0, Obj("GUI").transform)).Add<GUIText>();
		GameObject triggers = Obj("Triggers");
		Off(Strip("AtkStarter", 5, triggers.transform));
		triggers.Add<AttackStarter>(a => a.atkTimer = 5);
		Strip("CloudTrigger", 4.5f);
		Strip("Check1", 3.5f);
		Strip("Finish", 3);
		Strip("Active", 2.5f);
		Strip("BatActive", 2);
		Strip("Check2", -1);
		Strip("AtkEnder", -3.5f);
		// The top and bottom walls at y ±7.5 have their inner edges at ±7, outside the camera's
		// ±6.4.
		Wall(8, 0, 7.5f, 10, 1, true, false);
		Wall(9, 0, -7.5f, 10, 1, false, true);
		Wall(10, -4.8f, 0, 1, 16, false, true);
		Wall(11, 4.8f, 0, 1, 16, false, true);

		Transform p = prefabs.transform;
		var pool = new List<Resource>();
		// Each name is the object's name, its resourceName and its pool key. PCShoot's bulletName
		// entries have to match them.
		foreach (string name in new[] { "Bullet1", "Bullet2" })
		{
			GameObject b = Obj(name, 0, 0, p, "Bullet").Box(0.2f, 0.5f);
			b.Add<BulletPlayer>(s => s.resourceName = name);
			pool.Add(Entry(name, b, 20));
		}
		foreach (BulletEnemy.BulletType type in new[] { BulletEnemy.BulletType.Type3D, BulletEnemy.BulletType.Type2D, BulletEnemy.BulletType.TypeLine,
		                                               BulletEnemy.BulletType.TypeLine2, BulletEnemy.BulletType.TypeSickle })
		{
			// The enum name serves as object name, resourceName and pool key. Shooter's bullet
			// strings, such as "TypeLine", must be one of these.
			GameObject b = Obj(type.ToString(), 0, 0, p, "EnemyBullet").Box(0.3f, 0.3f);
			b.Add<BulletEnemy>(s => { s.bulletType = type; s.resourceName = type.ToString(); s.ProjectileSpeed = 4; });
			pool.Add(Entry(type.ToString(), b, 5));
		}
		GameObject enemy1 = Enemy(p, "Enemy1");
		enemy1.Add<NPCMove>(n => { n.npcName = "Enemy1"; n.Fx = "Explosion"; n.FxPos = enemy1.transform.FindChild("FxPos"); n.moveSpeed = 2; });
		Shooter(enemy1, "TypeLine", 180);
		GameObject sin = Enemy(p, "EnemySin");
		sin.Add<NPCMoveSin>(n => { n.npcName = "EnemySin"; n.Fx = "Explosion"; n.FxPos = sin.transform.FindChild("FxPos"); n.moveSpeed = 2; });
		Shooter(sin, "TypeLine2");
		GameObject cos = Enemy(p, "EnemyCos");
		cos.Add<NPCMoveCos>(n => { n.npcName = "EnemyCos"; n.Fx = "Explosion"; n.FxPos = cos.transform.FindChild("FxPos"); n.moveSpeed = 2; });
		GameObject left = Enemy(p, "EnemyLeft");
		left.Add<NPCMoveLeft>(n => { n.npcName = "EnemyLeft"; n.Fx = "Explosion"; n.FxPos = left.transform.FindChild("FxPos"); });
		Shooter(left, "Type2D");
		GameObject right = Enemy(p, "EnemyRight");
		right.Add<NPCMoveRight>(n => { n.npcName = "EnemyRight"; n.Fx = "Explosion"; n.FxPos = right.transform.FindChild("FxPos"); n.hitSound = hit; n.moveSpeed = 2; });
		Shooter(right, "Type3D");
		GameObject cloud = Enemy(p, "Cloud");
		cloud.Add<NPCCloud>(n => { n.npcName = "Cloud"; n.hit = hit; n.amplitude = 1; });
		GameObject thief = Enemy(p, "Thief");
		Transform drop = Point("DropPos", thief, 0, 0);
		thief.Add<NPCThif1>(n => { n.npcName = "Thief"; n.Fx = "Explosion"; n.FxPos = thief.transform.FindChild("FxPos"); n.dropItemName = "Item"; n.dropItemPos = drop; n.moveSpeed = 1.5f; });
		Shooter(thief, "TypeSickle");
		GameObject carrier = Enemy(p, "Carrier");
		carrier.Add<NPCMove>(n => { n.npcName = "Carrier"; n.Fx = "Explosion"; n.FxPos = carrier.transform.FindChild("FxPos"); n.moveSpeed = 1.5f; });
		carrier.Add<Active>();
		GameObject fly = Off(Enemy(carrier.transform, "Enemy_fly"));
		fly.Add<NPCMove>(n => { n.npcName = "null"; n.Fx = "Explosion"; n.FxPos = fly.transform.FindChild("FxPos"); n.hp = 1; n.moveSpeed = 4; });
		// Pool keys come from e.name, which matches each npcName set above.
		foreach (GameObject e in new[] { enemy1, sin, cos, left, right, cloud, thief, carrier }) pool.Add(Entry(e.name, e, 3));
		pool.Add(Entry("Wave", Wave(p), 2));
		pool.Add(Entry("Explosion", Explosion(p, "Explosion", 0.5f), 5));
		pool.Add(Entry("BigExplosion", p.FindChild("BigExplosion").gameObject, 0));
		GameObject item = Obj("Item", 0, 0, p, "PowerItem").Box(0.6f, 0.6f);
		item.Add<Rigidbody2D>(r => r.gravityScale = 0.3f);
		item.Add<ItemMove>(i => { i.resourceName = "Item"; i.score = 100; i.yVector = 1; i.xPower = 50; });
		pool.Add(Entry("Item", item, 5));
		GameObject item1 = Obj("Item1", 0, 0, p).Box(0.6f, 0.6f);
		item1.Add<ItemMove1>(i => { i.resourceName = "Item1"; i.moveSpeed = 1; i.x = 1; i.y = 1; });
		pool.Add(Entry("Item1", item1, 2));
		pool.Add(Entry("Boss", Boss(p, hit), 1));
		// The pool sits at y 20, far above the view's top at 6.4.
		GameObject poolObject = Obj("ResourcePool", 0, 20);
		poolObject.Add<ResourcePool>(r => { r.freePos = poolObject.transform; r.parentPos = poolObject.transform; r.poolResources = pool.ToArray(); });

		GameObject spawner = Obj("Spawnner");
		var points = new Transform[6];
		// x = -3 + 1.5i gives -3, -1.5, 0, 1.5 and 3, at y 6.3, just inside the view's top. Index
		// 5 is the side point.
		for (int i = 0; i < 5; i++) points[i] = Point("SpawnPos" + i, spawner, -3 + 1.5f * i, 6.3f);
		points[5] = Point("SpawnPosSide", spawner, -3.5f, 4);
		spawner.Add<Spawner1st>(s =>
		{
			s.spawnPos = points;
			// The second argument indexes spawnPos, so it must lie in 0 to 5. Thief uses the side
			// point 5.
			s.spInfo = new[] { Spawn("Enemy1", 1, 2), Spawn("EnemySin", 0, 1.5f), Spawn("EnemyCos", 4, 1.5f), Spawn("EnemyLeft", 1, 1.5f),
			                   Spawn("EnemyRight", 3, 1.5f), Spawn("Cloud", 2, 1.5f), Spawn("Thief", 5, 1.5f), Spawn("Carrier", 2, 1.5f),
			                   Spawn("Wave", 2, 2), Spawn("Enemy1", 3, 1.5f), Spawn("Boss", 2, 3, true) };
		});
		GameObject bossPhase = Off(Obj("Boss", 0, 0, spawner.transform));
		bossPhase.Add<Spawner2nd>(s =>
		{
			s.spawnPos = points;
			s.spInfo = new[] { new SpawnInfo2 { enemy = "Enemy1", spawnPosMain = 0, spawnPosSub = 4, spawnTime = 3 },
			                   new SpawnInfo2 { enemy = "Cloud", random = true, spawnTime = 3 } };
		});
		GameObject thief2 = Obj("Thief2", 0, 0, p, "Enemy").Box();
		// Thief2 has no FxPos child, so its own transform serves for both the drop and the effect
		// position.
		thief2.Add<NPCThif2>(n => { n.dropItemName = "Item1"; n.dropItemPos = thief2.transform; n.Fx = "Explosion"; n.FxPos = thief2.transform; n.moveSpeed = 1; });
		Obj("SpawnerProto", -3.5f, 1).Add<SpawnerProto>(s => { s.enemies = new[] { thief2 }; s.spawnDelay = 12; s.spawnTime = 15; });
		GameObject late = Off(Obj("LateWave"));
		foreach (float x in new[] { -2f, 2f })
		{
			GameObject e = Enemy(late.transform, "LateEnemy");
			// Enemy places each one at 0, 0; this moves it to x ±2 at the spawn height 6.3.
			e.transform.localPosition = new Vector3(x, 6.3f, 0);
			e.Add<NPCMove>(n => { n.npcName = "null"; n.Fx = "Explosion"; n.FxPos = e.transform.FindChild("FxPos"); n.moveSpeed = 2; });
		}
		Obj("WaveTimer").Add<WaveTimer>(w => w.waveInfo = new[] { new WaveInfo { wave = late, timer = 10 } });
		Wake();
	}

	static SpawnInfo Spawn(string enemy, int point, float time, bool boss = false)
	{
		return new SpawnInfo { enemy = enemy, spawnPos = point, spawnTime = time, isBoss = boss };
	}

	static GameObject Explosion(Transform prefabs, string name, float lifeTime)
	{
		GameObject fx = Obj(name, 0, 0, prefabs);
		fx.Add<Renderer>();
		fx.Add<AnimateSprite>();
		fx.Add<Spin>(s => s.speed = 360);
		// poolName equals the object's name, which Stage also uses as the pool key.
		fx.Add<FXDestroyer>(f => { f.poolName = name; f.lifeTime = lifeTime; });
		return fx;
	}

	/// <summary>
	/// A wave of three "null" enemies that report their kills to it: two through Addcount, one
	/// through BonusScoreChecker.
	/// </summary>
	static GameObject Wave(Transform prefabs)
	{
		GameObject wave = Obj("Wave", 0, 0, prefabs);
		wave.Add<TimeDestroyer>(t => { t.poolName = "Wave"; t.bonusScore = 500; t.index = 3; t.lifeTime = 12; });
		for (int i = 0; i < 3; i++)
		{
			GameObject e = Enemy(wave.transform, "null");
			// This gives x -1.5, 0 and 1.5, with the middle enemy (i == 1) raised 0.8.
			e.transform.localPosition = new Vector3(-1.5f + 1.5f * i, i == 1 ? 0.8f : 0, 0);
			Transform fx = e.transform.FindChild("FxPos");
			if (i == 1)
			{
				e.Add<NPCMove>(n => { n.npcName = "null"; n.Fx = "Explosion"; n.FxPos = fx; n.hp = 1; n.moveSpeed = 2; });
				e.Add<BonusScoreChecker>(b => b.target = wave);
			}
			else e.Add<NPCMoveSin>(n => { n.npcName = "null"; n.Fx = "Explosion"; n.FxPos = fx; n.hp = 1; n.target = wave; n.moveSpeed = 2; });
		}
		return wave;
	}

	static GameObject Boss(Transform prefabs, AudioClip hit)
	{
		GameObject boss = Obj("Boss", 0, 0, prefabs, "BossSize").Box(2.5f, 1.2f);
		boss.Add<AudioSource>();
		Transform muzzle = Point("ShootPos", boss, 0, -1);
		// BigExplosion must already exist under prefabs, which Stage's PCInfo setup ensures before
		// Boss is called.
		boss.Add<BossMove1>(b => { b.hitSound = hit; b.score = 5000; b.hp = 20; b.moveSpeed2 = 2; b.damageEff = prefabs.FindChild("BigExplosion").gameObject; });
		boss.Add<BossShoot>(b => { b.bulletName = "Type2D"; b.shootPos = muzzle; });
		boss.Add<BoneSFX>(b => b.combine = new AudioClip("combine", 0.5f));
		boss.Add<TimeDestroyerBoss>(t => { t.poolName = "Boss"; t.damageEff = prefabs.FindChild("BigExplosion").gameObject; t.lifeTime = 40; });
		GameObject core = Obj("Core", 0, 0, boss.transform).Box(1, 0.5f);
		// The core's box reaches 1.05 below the boss centre, past the boss box's lower edge at
		// 0.6.
		core.transform.localPosition = new Vector3(0, -0.8f, 0);
		core.Add<AudioSource>();
		core.Add<BossHit>(h => { h.target = boss; h.hitSound = hit; });
		return boss;
	}
}

// Blank placeholder prefabs: each holds just the components the code fetches from it, with
// the tags and trigger flags the code checks. Registered for every Resources.Load path.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Prefabs
{
	// An asset named `name` holding the given components, its empty fields filled.
	public static GameObject Make(string name, params Type[] components)
	{
		return EngineHost.Prefab(name, g =>
		{
			foreach (Type t in components)
			{
				g.AddComponent(t);
			}
			Wiring.Fill(g);
		});
	}

	public static GameObject Leaf<T>(string name, params Type[] more) where T : Component
	{
		return Make(name, new[] { typeof(T) }.Concat(more).ToArray());
	}

	// A scroller cell: a RectTransform and the cell's view.
	public static T Cell<T>(string name) where T : Component
	{
		return Make(name, typeof(RectTransform), typeof(T)).GetComponent<T>();
	}

	public static ObjPool Pool()
	{
		ObjPool p = Wiring.Add<ObjPool>("Pool");
		p.prefab = new[] {
			null,
			Leaf<Text>("DamageText", typeof(Rigidbody2D)),
			Make("HitEff"),
			Leaf<Slider>("HPBar"),
			Make("Soul", typeof(SoulScript), typeof(Rigidbody2D)),
			Make("ShotBreakEff"),
			Make("DamageEff"),
			Make("AttackMark"),
			Make("PowerUpMark"),
		};
		return p;
	}

	static GameObject Player(string name)
	{
		return EngineHost.Prefab(name, g =>
		{
			g.tag = "Player";
			g.AddComponent<Animator>();
			g.AddComponent<Rigidbody2D>();
			g.AddComponent<SpriteRenderer>();
			g.AddComponent<CapsuleCollider2D>();
			PlayerScript p = g.AddComponent<PlayerScript>();
			p.isGroundCheker = Wiring.Add<IsGroundCheker>("isGroundCheker", g);
			p.isGroundCheker.body2d = g.GetComponent<Rigidbody2D>();
			p.weapon = Wiring.Add<SpriteRenderer>("weapon", g).gameObject;
			Wiring.Add<SpriteRenderer>("sprite", p.weapon);
			p.attackCollider = Enumerable.Range(0, 4).Select(i => Wiring.Add<PolygonCollider2D>("attackCollider" + i, g)).ToArray();
			foreach (PolygonCollider2D c in p.attackCollider)
			{
				c.isTrigger = true;
				c.gameObject.tag = "playerAttack";
				c.gameObject.SetActive(false);
			}
			p.skillObj = Enumerable.Range(0, 4).Select(i => Make("SkillObj" + i, typeof(SkillObj), typeof(BoxCollider2D))).ToArray();
			foreach (GameObject o in p.skillObj)
			{
				o.tag = "PlayerSkill";
				o.GetComponent<BoxCollider2D>().isTrigger = true;
			}
			Wiring.Fill(g);
		});
	}

	public static GameObject Enemy(GameObject parent, bool ranker, int enemyID, bool flyer)
	{
		GameObject g = new GameObject(ranker ? "Ranker" : "Enemy");
		g.transform.parent = parent.transform;
		g.tag = "Enemy";
		g.AddComponent<Animator>();
		g.AddComponent<Rigidbody2D>();
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<BoxCollider2D>();
		EnemyScript e = g.AddComponent<EnemyScript>();
		e.enemyID = enemyID;
		e.bossFlg = ranker || enemyID != -1;
		e.battleZoneEnemyFlg = ranker;
		if (flyer)
		{
			// no floor under it here (collisions are not simulated): a flying enemy, kinematic, without a ground checker
			g.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
		}
		else
		{
			// it stands on a floor when a contact says so (`touch Enemy ObjGrupe`), on top of its piece (a box
			// 1 high): above the arena's fallDownNum 0, under which only a ranker's jump back up runs
			g.transform.localPosition = new Vector3(0f, 0.5f, 0f);
			e.isGroundCheker = Wiring.Add<IsGroundCheker>("isGroundCheker", g);
			e.isGroundCheker.body2d = g.GetComponent<Rigidbody2D>();
		}
		e.attackCollider = Wiring.Add<BoxCollider2D>("attackCollider", g).gameObject;
		e.attackCollider.AddComponent<SpriteRenderer>();
		e.attackCollider.GetComponent<BoxCollider2D>().isTrigger = true;
		e.attackCollider.SetActive(false);
		e.enemyShotObj = Make("EnemyShot", typeof(EnemyShot), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(SpriteRenderer));
		e.enemyShotObj.tag = "EnemyShot";
		e.enemyShotObj.GetComponent<BoxCollider2D>().isTrigger = true;
		return g;
	}

	// A floor piece: ObjGrupe and, where asked, an enemy (-1: the stage's EnemyDataBuilder picks its id).
	static GameObject Floor(string path, bool enemy, bool ranker = false, string tag = null, int enemyID = -1)
	{
		GameObject piece = EngineHost.Prefab(path.Substring(path.LastIndexOf('/') + 1), g =>
		{
			g.AddComponent<ObjGrupe>();
			if (tag != null)
			{
				g.tag = tag;
				g.AddComponent<Animator>();
				g.AddComponent<BoxCollider2D>().isTrigger = true;
			}
			else
			{
				// the ground the player lands on (PlayerScript checks "Block")
				g.tag = "Block";
				g.AddComponent<BoxCollider2D>();
			}
			if (enemy)
			{
				Enemy(g, ranker, enemyID, !ranker);
			}
			Wiring.Fill(g);
		});
		EngineHost.RegisterPrefab(path, piece);
		return piece;
	}

	// Every path that Resources.Load builds.
	public static void Register()
	{
		for (int i = 0; i < 5; i++)
		{
			EngineHost.RegisterPrefab("Player/Player" + i, Player("Player" + i));
		}
		foreach (int w in Enumerable.Range(0, ItemData.ItemDatas.GetLength(0)).Where(w => ItemData.ItemDatas[w, 8] == 1))
		{
			EngineHost.RegisterPrefab("Player/ThrowWepon/Weapon_" + w, Make("Weapon_" + w, typeof(ThrowWeapon), typeof(Rigidbody2D), typeof(BoxCollider2D)));
			// A thrown weapon is a player's attack: its own body, a trigger.
			GameObject tw = (GameObject)Resources.Load("Player/ThrowWepon/Weapon_" + w);
			tw.tag = "playerAttack";
			tw.GetComponent<ThrowWeapon>().rigitBody = tw.GetComponent<Rigidbody2D>();
			tw.GetComponent<BoxCollider2D>().isTrigger = true;
		}
		foreach (int id in GameData.FloorID.Distinct())
		{
			for (int level = 0; level < 6; level++)
			{
				Floor("StageObj/Level" + level + "/Stage0/Ground0_0_" + id, true);
			}
		}
		Floor("StageObj/DefaltFloor_0", false);
		for (int boss = 0; boss < 4; boss++)
		{
			Floor("StageObj/GoalFloor_0_" + boss, boss > 0, false, "Goal", 11 + boss);
		}
		Floor("StageObj/BattleZone_DefaltFloor", false);
		for (int i = 0; i < 13; i++)
		{
			Floor("StageObj/BattleZone/BattleZone_Ground_" + i, i == 0, true);
		}
		foreach (string bg in new[] { "BattleBackBround0", "BackBround0_0", "BackBround0_1", "BackBround1_0", "BackBround1_1", "BackBround2_0", "BackBround2_1", "BackBround3_0", "BackBround3_1" })
		{
			EngineHost.RegisterPrefab("StageObj/BackGround/" + bg, Make(bg, typeof(BackgroundController)));
		}
	}
}

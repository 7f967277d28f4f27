// Parts that work wherever they are placed, and the gold-survive prototype.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartsTests
{
	// The prototype scene as the start loads it, for a player who has seen the first tutorial.
	static void Survive(float wait = 0f, bool thrownWeapon = false)
	{
		// Start resets the static state, GetState included, so the thrown-weapon save has to be
		// written after it or it would be reset.
		Play.Start();
		if (thrownWeapon)
		{
			// A save whose equipped weapon (item 1) is thrown.
			GetState.SetItemData(new[] { 1, 4, 0, 0, 250, 18, -1, -1, -1, -1, -1, -1, 0, 1, 0, 0 }, 0);
		}
		// This is set after Start and before Load so the scene sees the flag as it loads.
		PlayerPrefs.SetInt("TrainingTyutorealFlg1", 1);
		Play.Load("Battle_goldSrvive_test");
		// Callers pass a wait so that timed objects such as enemies and shots exist before the
		// test acts.
		Play.Wait(wait);
	}

	/// <summary>
	/// Get with no index looks up the first PlayerScript, named "PlayerScript#0".
	/// </summary>
	static GameObject Player => Play.Get<PlayerScript>().gameObject;

	// The last weapon the running player threw (charged or not).
	static ThrowWeapon Thrown(bool charged) => EngineHost.SceneObjects.Select(g => g.GetComponent<ThrowWeapon>()).Last(w => w != null && w.chageAttackFlg == charged);

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void SoundPlaysAtTheSEVolumeOnlyWhenSoundIsOn(bool soundOn)
	{
		Play.Start();
		// Before any SEVol is set, the first save's volume is 1.
		Assert.Equal(1f, Play.Get<SEControoler>().GetComponent<AudioSource>().volume, 3);	// the first save's SEVol
		PlayerPrefs.SetFloat("SEVol", 40f);
		Play.Load("Battle_goldSrvive_test");
		AudioSource se = Play.Get<SEControoler>().GetComponent<AudioSource>();
		Assert.Equal(0.4f, se.volume, 3);
		// The flag is set after Load, so it takes effect at play time rather than when the scene
		// is built.
		GlobalParam.audioFlg = soundOn;
		Play.Tap("SEControoler", "SEPlay");
		Play.Tap("SoundController", "SoundPlay", 11);
		AudioSource s11 = Play.Get<SoundController>().seList[11];
		Assert.Equal(soundOn, se.isPlaying);
		Assert.Equal(soundOn, s11.isPlaying);
		// Sound index 11 takes the SE volume of 0.4 only when sound is on; otherwise it keeps 1.
		Assert.Equal(soundOn ? 0.4f : 1f, s11.volume, 3);
		Play.NoErrors();
	}

	[Fact]
	public void ScreenShotWritesItsFileOnSpaceOnly()
	{
		Play.Start();
		Play.Load("Battle_goldSrvive_test");
		// The GUID gives each run its own directory, so checking that it does not exist proves
		// nothing was written.
		string dir = Path.Combine(Path.GetTempPath(), "shots" + System.Guid.NewGuid());
		// Pointing dataPath at the temporary directory makes the screenshot land there.
		Application.dataPath = dir;
		EngineHost.PressKey(KeyCode.A);
		EngineHost.Frame();
		Assert.False(Directory.Exists(dir));
		EngineHost.PressKey(KeyCode.Space);
		EngineHost.Frame();
		string shot = Directory.GetFiles(dir).Single();
		Assert.Matches(@"\d{4}-\d\d-\d\d-\d\d-\d\d-\d\d\.png$", shot);
		Directory.Delete(dir, true);
	}

	/// <summary>
	/// At a height of 1334, a width of 750 keeps a field of view of 60, while the narrower 600
	/// widens it to 67.5.
	/// </summary>
	[Theory]
	[InlineData(750, 1334, 60f)]
	[InlineData(600, 1334, 67.5f)]
	public void CameraRectWidensTheViewOnlyForANarrowerScreen(int width, int height, float fov)
	{
		Play.Start();
		// The screen size is set before Load so the scene's camera starts with it.
		Screen.width = width;
		Screen.height = height;
		Play.Load("Battle_goldSrvive_test");
		Assert.Equal(fov, Play.Get<Camera>().fieldOfView, 3);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void BetterOutlineAddsEightOutlineCopies(bool fancy)
	{
		Play.Start();
		Play.Load("Battle_goldSrvive_test");
		BetterOutline outline = Play.Get<BetterOutline>();
		outline.effectColor = new Color(1f, 0f, 0f, 1f);
		outline.effectDistance = new Vector2(2f, -2f);
		if (fancy)
		{
			outline.GetComponent<Text>().material = new Material { shader = Shader.Find("Text Effects/Fancy Text") };
		}
		// The six vertices are two triangles with x from 0 to 5 and y of 10, all white with uv1 of
		// (1,1).
		var quad = Enumerable.Range(0, 6).Select(i => new UIVertex { position = new Vector3(i, 10f, 0f), color = Color.white, uv1 = new Vector2(1f, 1f) }).ToList();
		var vh = new VertexHelper();
		vh.AddUIVertexTriangleStream(quad);
		outline.ModifyMesh(vh);
		var verts = new System.Collections.Generic.List<UIVertex>();
		vh.GetUIVertexStream(verts);
		// Nine copies of six vertices make 54: eight outline copies and the original last.
		Assert.Equal(54, verts.Count);
		// 0.707 ≈ 1/√2, so each diagonal copy is shifted by 1.414 on both axes.
		float d = 2f * 0.707f;
		float[,] offsets = { { -d, d }, { -d, -d }, { d, d }, { d, -d }, { -2, 0 }, { 2, 0 }, { 0, 2 }, { 0, -2 }, { 0, 0 } };
		for (int k = 0; k < 9; k++)
		{
			// Index k*6+1 is the second vertex of copy k, originally at (1,10); for k=0 the
			// expected position is (−0.414, 11.414).
			UIVertex v = verts[k * 6 + 1];
			Assert.Equal(1f + offsets[k, 0], v.position.x, 3);
			Assert.Equal(10f + offsets[k, 1], v.position.y, 3);
			// The red effect colour gives the outline copies a green of 0, and the original copy
			// stays at 255.
			Assert.Equal(k < 8 ? 0 : 255, v.color.g);
			// Only under the Fancy Text shader do the outline copies get a uv1.x of 0.
			Assert.Equal(k < 8 && fancy ? 0f : 1f, v.uv1.x);
		}
	}

	[Fact]
	public void TheWallSpeedsUpAt10_15_20And25Seconds()
	{
		Survive();
		Transform wall = Play.Get<BlockBleaker>().transform;
		float[] at = { 4f, 11f, 16f, 21f, 26f };
		float[] speed = { 0.01f, 0.02f, 0.025f, 0.033f, 0.042f };
		for (int i = 0; i < at.Length; i++)
		{
			// Each step waits until the sample time, for example 11 s, then measures the wall's x
			// change over one second to 2 decimals.
			Play.Wait(at[i] - Time.time);
			float wallX = wall.position.x;
			Play.Wait(1f);
			Assert.Equal(speed[i], wall.position.x - wallX, 2);
		}
		Play.NoErrors();
	}

	[Fact]
	public void TheWallKillsThePlayerAndRemovesEnemiesItTouches()
	{
		Survive(3f);
		GameObject enemy = GameObject.FindGameObjectWithTag("Enemy");
		Play.Touch("wall", "Enemy");
		// A destroyed Unity object compares equal to null through its overloaded ==, so == is used
		// here and not Assert.Null.
		Assert.True(enemy == null);
		Play.Touch("wall", "Player");
		Assert.True(Play.Get<PlayerScript>().deadFlg);
		// The game-over step is checked one second after the death.
		Play.Wait(1f);
		Assert.Equal(GlobalParam.STEP.GAMEOVER, GlobalParam.nowStep);
		Play.NoErrors();
	}

	[Fact]
	public void ObjDestroyerLaysFloorsByDistanceUpToTheGoal()
	{
		Survive(1f);
		int floors = GlobalParam.floorCount;
		Play.Wait(4f);
		Assert.True(GlobalParam.floorCount > floors);
		Play.Wait(20f);
		// By 25 s the builder has laid maxStageNum+1 floors and placed a goal.
		Assert.Equal(Play.Get<FloorBuilder>().maxStageNum + 1, GlobalParam.floorCount);
		Assert.NotNull(GameObject.FindGameObjectWithTag("Goal"));
		Play.NoErrors();
	}

	[Fact]
	public void FloorMoveMovesOnlyWhenTheWallTouchesIt()
	{
		Survive();
		Transform floor = Play.Get<FloorMove>().transform;
		Play.Touch("FloorMove", "Player");
		Assert.Equal(0f, floor.position.x);
		Play.Touch("FloorMove", "wall");
		Assert.Equal(Play.Get<FloorMove>().moveX, floor.position.x);
	}

	[Fact]
	public void FoolDownBlockMakesThePlayerAndAnEnemyFall()
	{
		Survive(3f);
		Play.Touch("FoolDownBlock", "Player");
		Assert.True(Play.Get<PlayerScript>().foolDownFlg);
		// The falling player is moved to layer 22.
		Assert.Equal(22, Player.layer);
		GameObject enemy = Program.Find("Enemy");
		Play.Touch("FoolDownBlock", "Enemy");
		Assert.True(enemy.GetComponent<Collider2D>().isTrigger);
		Play.NoErrors();
	}

	[Fact]
	public void JunpBoxTurnsItsColliderOnOnlyWithThePlayerAbove()
	{
		Survive();
		JunpBox box = Play.Get<JunpBox>();
		Assert.True(box.collider.enabled);
		box.transform.position = new Vector3(3f, 1f, 0f);
		EngineHost.Frame();
		// Moving the box to (3,1) leaves the player not above it, so its collider turns off.
		Assert.False(box.collider.enabled);
		Play.NoErrors();
	}

	[Fact]
	public void EnemyShotFliesAtThePlayerAndHitsHim()
	{
		Survive(2.5f);
		EnemyShot shot = Play.Get<EnemyShot>();
		// The expected x is 4 − 2.5 = 1.5, checked to one decimal place.
		Assert.Equal(4f - 2.5f, shot.transform.position.x, 1);
		Play.Touch("EnemyShot", "Player");
		Assert.True(shot == null);
		Assert.True(GlobalParam.playerHP < GlobalParam.playerMaxHP);
		// The HUD shows HP as "current / max".
		Assert.Contains(GlobalParam.playerHP + " / " + GlobalParam.playerMaxHP, Play.Texts());
		Play.NoErrors();
	}

	// A charged throw reflects a shot, which then hits an enemy; a shot with noCounterFlg breaks instead.
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AChargedThrowReflectsAShotUnlessItCantBe(bool noCounter)
	{
		Survive(2.5f, true);
		EnemyShot shot = Play.Get<EnemyShot>();
		shot.noCounterFlg = noCounter;
		// The charge flag makes the next throw a charged one, and the 0.2 s wait lets it be
		// thrown.
		Play.Get<PlayerScript>().chageAttackFlg = true;
		Play.Wait(0.2f);
		ThrowWeapon weapon = Thrown(true);
		// EngineHost.Touch is given the objects directly, because Play.Touch looks them up by
		// name.
		EngineHost.Touch(shot.gameObject, weapon.gameObject);
		EngineHost.Frame();
		Assert.False(weapon == null);	// チャージした武器は残る
		if (noCounter)
		{
			Assert.True(shot == null);
			return;
		}
		Assert.True(shot.moveChangeFlg);
		// A reflected shot moves in +x at 1.5.
		Assert.Equal(1.5f, shot.GetComponent<Rigidbody2D>().velocity.x);
		Play.Wait(0.2f);
		Play.Touch("EnemyShot", "Enemy");
		Assert.True(shot == null);
		Play.NoErrors();
	}

	[Fact]
	public void HormingShotFliesAndBreaksAnEnemyShot()
	{
		Survive();
		Transform homing = Play.Get<HormingShot>().transform;
		Play.Wait(0.3f);
		// After 0.3 s the homing shot is 1.1 to 1.2 units from the origin.
		Assert.InRange(System.Math.Sqrt(homing.position.x * homing.position.x + homing.position.y * homing.position.y), 1.1, 1.2);
		Play.Touch("HormingShot", "EnemyShot");
		Assert.True(homing == null);
		Assert.DoesNotContain(EngineHost.SceneObjects, g => g.GetComponent<EnemyShot>() != null);
		Play.NoErrors();
	}

	[Fact]
	public void AThrownWeaponFliesAndBreaks()
	{
		Survive(2.5f, true);
		ThrowWeapon weapon = Thrown(false);
		float weaponX = weapon.transform.position.x;
		Play.Wait(0.5f);
		// An uncharged weapon travels 1.5 units in 0.5 s.
		Assert.Equal(weaponX + 1.5f, weapon.transform.position.x, 1);
		// Unlike a charged throw, an uncharged weapon breaks when it hits a shot.
		EngineHost.Touch(weapon.gameObject, Play.Get<EnemyShot>().gameObject);
		EngineHost.Frame();
		Assert.True(weapon == null);
		Play.NoErrors();
	}
}

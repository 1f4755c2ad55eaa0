/*
 * Drives the game through Program.Line with the console's own commands and checks visibility,
 * logged lines, PlayerPrefs and component values. xUnit makes a new Jobs for each test, so each
 * test starts from cleared PlayerPrefs, an unpaid store, a freshly built menu and an empty log.
 * Waits are game seconds at 0.02 s a frame, and most timing tests bracket an event between two
 * waits.
 */
using System.Linq;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Jobs
{
	public Jobs()
	{
		// Cleared before Open so the rebuilt scene sees no values from an earlier test; the log is
		// cleared after Open so its scene-loaded line does not count.
		PlayerPrefs.DeleteAll();
		Store.paid = false;
		Program.Open();
		Debug.lines.Clear();
	}

	static void Do(params string[] lines) => lines.ToList().ForEach(Program.Line);
	static GameObject Get(string name) => GameObject.all.Find(g => g.name == name);
	static bool Shown(string name) => Get(name).activeInHierarchy;
	/// <summary>
	/// EndsWith, because Debug.Log puts the game time in front of each line.
	/// </summary>
	static bool Logged(string text) => Debug.lines.Any(l => l.EndsWith(text));
	/// <summary>
	/// The first wait runs Start on the newly shown level list; the second loads the queued
	/// GamePlay scene and starts its objects.
	/// </summary>
	static void Play(int level = 1) => Do("Menu OnPlay", "wait 0.02", "LevelList OnLevelSelect " + level, "wait 0.02");

	[Fact]
	public void MenuPlayBackAndNormalSpeed()
	{
		Do("Menu OnPlay");
		Assert.True(Shown("LevelList") && !Shown("Panel"));
		Do("Menu OnBack");
		Assert.True(Shown("Panel") && !Shown("LevelList"));
		Time.timeScale = 0;
		Program.Open();
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void StoreLinks()
	{
		Do("Menu OnRateUs", "Menu MoreApps");
		Assert.True(Logged("open market://details?id=" + Application.identifier));
		Assert.True(Logged("open https://play.google.com/store/apps/developer?id=Example+Studio"));
	}

	[Fact]
	public void RemoveAdsUnpaidGrantsNothingPaidRecords()
	{
		Do("Menu RemoveAds");
		Assert.Equal(0, PlayerPrefs.GetInt("removeads"));
		Assert.True(Logged("purchase of removeads refused: PaymentDeclined"));
		Store.paid = true;
		Do("Menu RemoveAds");
		Assert.Equal(1, PlayerPrefs.GetInt("removeads"));
	}

	[Fact]
	public void UnlockedLevelsOpen()
	{
		PlayerPrefs.SetInt("UnlockLevels", 2);
		Do("Menu OnPlay", "wait 0.02");
		Assert.True(Get("Level2").GetComponent<Button>().interactable && !Shown("Lock2"));
		// UnlockLevels 2 opens level 2 only: level 3 stays unplayable and locked.
		Assert.False(Get("Level3").GetComponent<Button>().interactable || !Shown("Lock3"));
	}

	[Fact]
	public void PickingLevelsGreysWhitensSavesAndLoads()
	{
		Do("Menu OnPlay", "wait 0.02", "LevelList OnLevelSelect 2", "LevelList OnLevelSelect 3");
		Assert.Equal(Color.white, Get("Level2").GetComponent<Image>().color);
		Assert.Equal(Color.grey, Get("Level3").GetComponent<Image>().color);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelNo"));
		Assert.True(Shown("Loading"));
		Do("wait 0.02");
		Assert.NotNull(Get("Player"));
	}

	[Fact]
	public void OverlaidLevelAndPlayWithNoPickLoadNothing()
	{
		// LevelList OnPlay with no level picked, then a pick on a level whose overlay is shown:
		// neither one loads the scene.
		Do("Menu OnPlay", "wait 0.02", "LevelList OnPlay");
		Get("Overlay2").SetActive(true);
		Do("LevelList OnLevelSelect 2", "wait 0.04");
		Assert.False(Shown("Loading"));
		Assert.Null(Get("Player"));
	}

	[Fact]
	public void ObjectiveShowsSavedLevelAndOkCloses()
	{
		Play(3);
		Assert.Equal("Survive", Get("ObjectiveText").GetComponent<Text>().text);
		Do("Objective Ok");
		Assert.False(Shown("Objective"));
	}

	[Fact]
	public void WalkingFollowsJoystick()
	{
		Play();
		Do("drag Joystick 1 0", "wait 0.02");
		Assert.Equal(1, Get("Player").GetComponent<Animator>().floats["walking"]);
	}

	[Fact]
	public void Punch()
	{
		Play();
		// Brackets the punch: the particle appears between 1.0 and 1.2 s and goes between 2.9 and
		// 3.1 s.
		Do("Player OnPunch", "wait 1");
		Assert.True(Logged("Player plays Punch") && !Shown("PunchParticle"));
		Do("wait 0.2");
		Assert.True(Shown("PunchParticle"));
		Do("wait 1.7");
		Assert.True(Shown("PunchParticle"));
		Do("wait 0.2");
		Assert.False(Shown("PunchParticle"));
	}

	[Fact]
	public void HurricaneKick()
	{
		Play();
		Do("Player OnKick", "wait 1.6");
		Assert.True(Logged("Player plays hurricanekick") && Shown("KickParticle"));
		Do("wait 0.2");
		Assert.False(Shown("KickParticle"));
	}

	[Fact]
	public void FlyingPunch()
	{
		Play();
		Do("Player OnFlyingPunch", "wait 1.5");
		// Between 1.5 and 1.7 s a copy of the ground particle appears beside the original; by 1.9
		// s the original is hidden and the copy stays.
		Assert.True(Logged("Player plays FlyingPunch") && Get("GroundParticle(Clone)") == null);
		Do("wait 0.2");
		Assert.True(Shown("GroundParticle(Clone)") && Shown("GroundParticle"));
		Do("wait 0.2");
		Assert.True(Shown("GroundParticle(Clone)") && !Shown("GroundParticle"));
	}

	[Fact]
	public void RobotToSharkWithRobotsHeading()
	{
		Play();
		// The robot is turned 90° about y first; after the change the shark's up axis must point
		// along world −z.
		Get("Player").transform.rotation = Quaternion.Euler(0, 90, 0);
		Do("Player OnShark", "wait 1.4");
		Assert.True(Logged("Player plays backs") && Shown("Robot") && !Shown("Shark"));
		Do("wait 0.2");
		Assert.True(!Shown("Robot") && Shown("Shark") && Logged("Shark plays sharks"));
		Assert.True((Get("Shark").transform.rotation * Vector3.up).z < -0.99f);
		Do("wait 5.8");
		Assert.False(Shown("AttackShark"));
		Do("wait 0.2");
		Assert.Equal(Get("AttackShark").transform.Find("eye"), Get("Enemy2").GetComponent<AICont>().eye);
	}

	[Fact]
	public void SharkToRobot()
	{
		Play();
		Do("Player OnShark", "wait 8", "Player OnTransform");
		Assert.False(Shown("AttackShark"));
		Do("wait 0.4");
		Assert.False(Shown("Robot"));
		Do("wait 0.2");
		Assert.True(Shown("Robot") && Logged("Player plays reverse"));
		Assert.Equal(Get("AttackShark").transform.position, Get("Player").transform.position);
		Assert.Equal(Get("Player").transform.Find("eye"), Get("Enemy2").GetComponent<AICont>().eye);
	}

	[Fact]
	public void AimOnAndOff()
	{
		Play();
		vThirdPersonCamera camera = Get("Camera").GetComponent<vThirdPersonCamera>();
		Do("Player OnCamera");
		Assert.True(Shown("CrossHair1") && Shown("Gun") && Shown("ShootMode") && !Shown("RobotControl"));
		Assert.Equal(new[] { 0.67f, 1.45f, 2.24f }, new[] { camera.rightOffset, camera.defaultDistance, camera.height });
		Do("Player OFFCamera");
		Assert.True(!Shown("CrossHair1") && !Shown("Gun") && !Shown("ShootMode") && Shown("RobotControl"));
		Assert.Equal(new[] { 0.4f, 2.5f, 1.4f }, new[] { camera.rightOffset, camera.defaultDistance, camera.height });
	}

	[Fact]
	public void EnemyWithinReachFacesEyeAndKills()
	{
		Play();
		Do("wait 1");
		Transform enemy = Get("Enemy1").transform, eye = Get("Player").transform.Find("eye");
		// The point that far along the enemy's forward must land on the eye, so the enemy faces
		// it.
		Vector3 sight = enemy.position + enemy.rotation * Vector3.forward * Vector3.Distance(enemy.position, eye.position);
		Assert.True(Vector3.Distance(sight, eye.position) < 0.01f);
		// Enemy1 stands 3 from the player, inside attackDistance 5, so after 1 s the bar has
		// dropped but not below 0.4.
		Assert.InRange(Get("HealthBar").GetComponent<Image>().fillAmount, 0.4f, 0.99f);
		Do("wait 20");
		Assert.True(Shown("LevelFail") && Logged("Player plays die"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void VideoContinues()
	{
		Play();
		PlayerHealth health = Get("Player").GetComponent<PlayerHealth>();
		// So small that one frame of damage fails the level.
		health.MaxHealth = 0.05f;
		Do("wait 0.02", "Player WatchVideoToContinue");
		Assert.True(Shown("LevelFail") && Time.timeScale == 0);
		// The ad stub's 0-second callback is held back only by the frame count: at timeScale 0
		// Time.time stands still, but its due time is already reached.
		Do("wait 0.02");
		Assert.True(!Shown("LevelFail") && Time.timeScale == 1 && health.MaxHealth == health.TotalHealth);
	}

	[Fact]
	public void ParticlesAndBulletsHurtEnemies()
	{
		Play();
		// Bullet and Enemy1 are solid, so that touch sends collision messages, while
		// GroundParticle is a trigger. Enemy1 takes two hits yet logs die once, since EnemyHealth
		// ignores hits after 0.
		Do("touch Bullet Enemy1", "touch GroundParticle Enemy1", "touch GroundParticle Enemy2", "wait 0.02");
		Assert.Equal(0, Get("Enemy1").GetComponent<EnemyHealth>().health);
		Assert.Equal(0, Get("Enemy2").GetComponent<EnemyHealth>().health);
		Assert.Single(Debug.lines, l => l.EndsWith("Enemy1 plays die"));
		Assert.Null(Get("Bullet"));
		Do("wait 1.8");
		// Destroy waits destroyTime of 2 s: at 1.82 s Enemy1 remains, and at 2.02 s it is gone.
		Assert.NotNull(Get("Enemy1"));
		Do("wait 0.2");
		Assert.Null(Get("Enemy1"));
	}

	[Fact]
	public void EnemiesPatrol()
	{
		Play();
		Transform enemy = Get("Enemy1").transform;
		Vector3 start = enemy.position;
		// Enemy1 stays put up to 1.9 s, moves by 2.5 s and reaches Point10 at (4, 0, −1) by 3.0 s.
		Do("wait 1.9");
		Assert.Equal(start, enemy.position);
		Do("wait 0.6");
		Assert.NotEqual(start, enemy.position);
		Do("wait 0.5");
		Assert.Equal(Get("Point10").transform.position, enemy.position);
	}

	[Fact]
	public void CameraFacesTarget()
	{
		Play();
		// From (0, 3, −6) toward the origin the pitch is atan(3/6) ≈ 26.57°.
		Assert.Equal(26.57f, Get("Camera").transform.eulerAngles.x, 0.01f);
	}

	[Fact]
	public void SharkSteersWithJoystickAndTouchpad()
	{
		Play();
		Do("Player OnShark", "wait 1.6", "drag Joystick 0.5 0", "drag Touchpad 0 1", "wait 0.02");
		// Compared as ToString text, so the stub's two-decimal Vector3 and euler-angle Quaternion
		// formats are part of the check.
		Assert.Equal("(1.00, 0.00, 1.00)", Get("Shark").GetComponent<Rigidbody>().velocity.ToString());
		Assert.Equal("(0.00, 2.00, 330.00)", Get("Shark").GetComponent<Rigidbody>().rotation.ToString());
	}

	[Fact]
	public void AttackSharkSwimsRisesTurnsAndStopsAtBuilding()
	{
		Play();
		Do("Player OnShark", "wait 8");
		Transform shark = Get("AttackShark").transform;
		Vector3 start = shark.position;
		Do("drag Joystick 1 1", "wait 1");
		// With the joystick held at (1, 1) for 1 s, the shark rises 5 and turns to a heading of
		// 120°.
		Assert.Equal(start.y + 5, shark.position.y, 0.1f);
		Assert.Equal(120, shark.eulerAngles.y, 0.5f);
		Do("drag Joystick 0 0", "touch AttackShark Building");
		start = shark.position;
		Do("wait 0.5");
		// While touching the building the shark does not move; after leaving it, it covers about
		// 10 in 1 s.
		Assert.Equal(start, shark.position);
		Do("leave AttackShark Building", "wait 1");
		Assert.Equal(10, Vector3.Distance(start, shark.position), 0.3f);
	}

	[Fact]
	public void WaterEffectWhileInWater()
	{
		Play();
		Do("touch Player Water");
		Assert.True(Shown("WaterEffect"));
		Do("leave Player Water");
		Assert.False(Shown("WaterEffect"));
	}
}

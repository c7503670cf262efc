/*
 * Tests single game behaviours in small scenes. Each test starts a scene with Host.Bare or
 * Host.Level and adds the behaviour under test through Host.Rig, together with any clip names that
 * Host.Playing later checks. It advances time with Engine.Frame, Engine.Run or Host.RunTo, then
 * reads positions, playing clips, recorded sounds, Time.timeScale and which objects exist or are
 * active. Many behaviours read or write static fields such as GameController.MAX_HEALTH,
 * FireButton.Playerhealth, FireButton.isHorse and LevelControl's level flags, so tests set these
 * before running frames. Tests that set controller.isIntro, controller.checkPoint or a strafer's
 * isLeft put them back in a finally block.
 */
using System;
using System.Linq;
using System.Reflection;
using Example;
using UnityEngine;
using Xunit;

/// <summary>The behaviours of the other scenes, on the few objects they look up, and FireButton's named handlers.</summary>
public class BehaviourTests
{
	/// <summary>
	/// Builds the target for the Ep arrow test: a capsule named ArcherPlayer whose center sits one
	/// unit above its origin, a shoot animation, and a FireButton that exists under _FireButton but
	/// is disabled.
	/// </summary>
	static GameObject Player()
	{
		GameObject player = new GameObject("ArcherPlayer");
		player.AddComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
		Scenes.Anim(player, "shoot");
		new GameObject("_FireButton").AddComponent<FireButton>().enabled = false;
		return player;
	}

	/// <summary>
	/// Places an Ep arrow at (x, 0, 0) with its camm camera at (cameraX, 0, 0). The two arrow tests
	/// differ in cameraX: 500 leaves the arrow in flight, while 100 makes it break within 0.3 s.
	/// </summary>
	static Ep EpArrow(float x, float cameraX)
	{
		Ep ep = Host.Rig<Ep>("ep");
		// With its own collider off, Physics.Colliders leaves the arrow out of every contact
		// check.
		ep.GetComponent<Collider>().enabled = false;
		ep.gameObject.AddComponent<Renderer>();
		// Without gravity, Physics.Step moves the arrow only by its own velocity; the break test
		// expects gravity to be back on once the arrow breaks.
		ep.gameObject.AddComponent<Rigidbody>().useGravity = false;
		ep.transform.position = new Vector3(x, 0, 0);
		ep.camm.transform.position = new Vector3(cameraX, 0, 0);
		return ep;
	}

	[Fact]
	public void EpArrowFliesAtTenAndCostsOneHealthOnAHit()
	{
		Host.Bare();
		PlayerPrefs.SetString("MusicOn", "True");
		Player();
		GameController.MAX_HEALTH = 3;
		Ep ep = EpArrow(8, 500);
		Engine.Run(0.3f);
		// (8 - 5) / 0.3 = 10 units a second toward the origin, checked to one decimal place.
		Assert.Equal(5, ep.transform.position.x, 1);
		Engine.Run(0.6f);
		// After 0.9 s in all, the arrow has passed x = 0 and gone through the capsule's default
		// 0.5 radius, and health drops from 3 to 2.
		Assert.Equal(2, GameController.MAX_HEALTH);
		Assert.Contains(Engine.sounds, s => s.clip.name == "arrowHitPlayer");
		Assert.True(Ep.playerHit);

		// A hit late in the arrow's four seconds is still undone when it goes.
		Ep late = EpArrow(38, 500);
		// At ten units a second, the arrow from x = 38 reaches the origin at 3.8 s, just before
		// this 3.9 s check. Ep.playerHit is static, though, and was already true from the first
		// arrow.
		Engine.Run(3.9f);
		Assert.True(Ep.playerHit);
		// 0.2 s more makes 4.1 s, past the four seconds, and late then converts to false as a
		// destroyed object.
		Engine.Run(0.2f);
		Assert.False(late);
		Assert.False(Ep.playerHit);
	}

	[Fact]
	public void EpArrowBreaksAndFallsNearItsCamera()
	{
		Host.Bare();
		Ep ep = EpArrow(8, 100);
		// With cameraX 100 instead of 500, the arrow is expected within 0.3 s to have disabled its
		// behaviour, set isDraw, turned gravity on and dropped below y = 0.
		Engine.Run(0.3f);
		Assert.False(ep.enabled);
		Assert.True(ep.isDraw);
		Assert.True(ep.GetComponent<Rigidbody>().useGravity);
		Assert.True(ep.transform.position.y < 0);
	}

	[Fact]
	public void DogCutsAwayInSlowMotionThenJumpsAttacksAndIdles()
	{
		Host.Bare();
		// The dog is rigged with the three clips the timetable below checks; the patrol behaviour
		// is added so the test can see the dog switch it off.
		DogControl dog = Host.Rig<DogControl>("dog", "Jump High", "Attack", "Fight Idle");
		dog.gameObject.AddComponent<PatrolBehaviornew>();
		dog.player.position = new Vector3(0, 0, 1);
		Host.RunTo(0.5);
		Assert.True(Host.Playing(dog, "Jump High"));
		Assert.False(dog.GetComponent<PatrolBehaviornew>().enabled);
		Host.RunTo(1.5);
		Assert.True(Host.Playing(dog, "Attack"));
		Host.RunTo(2.1);
		Assert.True(Host.Playing(dog, "Fight Idle"));
		Assert.Equal(0.2f, Time.timeScale);
		Assert.True(dog.myCam.activeSelf);
		Host.RunTo(2.9);
		Assert.False(dog.myCam.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void DogBiteKillsAtOnce()
	{
		Host.Level();
		Engine.ThrowErrors = false;
		DogAttack dog = Host.Rig<DogAttack>("dog");
		// A trigger on a kinematic body: Physics.Step does not move the dog, and any contact it
		// makes is sent as OnTriggerEnter.
		dog.GetComponent<Collider>().isTrigger = true;
		dog.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		dog.transform.position = new Vector3(0, 0, 0.8f);
		Engine.Frame();
		// One frame is enough for the bite, and health goes straight to -1 rather than down by
		// one.
		Assert.Equal(-1, GameController.MAX_HEALTH);
		Engine.Run(1.6f);
		Assert.NotNull(Host.Find("failPanel"));
	}

	[Fact]
	public void SwordsmanStartsSlowSwingsLeftRightAndItsThrustKills()
	{
		Host.Level();
		Engine.ThrowErrors = false;
		EnemyNormal10 swordsman = Host.Rig<EnemyNormal10>("swordsman", "ARCH_swing_left", "ARCH_swing_right", "ARCH_thrust");
		swordsman.gameObject.AddComponent<PatrolBehaviornew>();
		swordsman.player = Host.Find("Player").transform;
		swordsman.transform.position = new Vector3(0, 0, 1.5f);
		// Created so the test can see the swordsman's run remove an object of this name by 3.3 s.
		new GameObject("SwordmanCam");
		// Host.RunTo takes a time on Engine.time's clock, so each check is written as an offset
		// from the time when the rig is done.
		double start = Engine.time;
		Host.RunTo(start + 0.5);
		Assert.Equal(0.2f, Time.timeScale);
		Assert.False(GameController.isGUI);
		Assert.True(swordsman.sword.activeSelf);
		Assert.False(swordsman.bow.activeSelf);
		Assert.True(Host.Playing(swordsman, "ARCH_swing_left"));
		Host.RunTo(start + 1.5);
		Assert.True(Host.Playing(swordsman, "ARCH_swing_right"));
		// Health stays at 200 through both swings; only the thrust, by 2.1 s, sets it to -1.
		Assert.Equal(200, GameController.MAX_HEALTH);
		Host.RunTo(start + 2.1);
		Assert.True(Host.Playing(swordsman, "ARCH_thrust"));
		Assert.Equal(-1, GameController.MAX_HEALTH);
		Host.RunTo(start + 3.3);
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Host.Find("SwordmanCam"));
		Engine.Run(0.5f);
		Assert.NotNull(Host.Find("failPanel"));
	}

	[Theory]
	[InlineData(typeof(beari), "0.1 4LegsRoar,4.1 2LegsRoar,8.1 idle1,12.1 2LegsRoar", null)]
	[InlineData(typeof(boari), "0.1 idle1,4.1 attack3,7.1 idle1", null)]
	[InlineData(typeof(Elephanti), "0.1 idleLookAround,5.1 TuskComboAttack,7.1 idleLookAround", "Elesound")]
	[InlineData(typeof(EnemyNormal1), "0.1 ARCH_talking,1.1 ARCH_StandingFree,7.1 ARCH_looking_around,11.1 ARCH_talking", null)]
	[InlineData(typeof(EnemyNormal2), "0.1 ARCH_StandingFree,3.1 ARCH_looking_around,7.1 ARCH_talking,8.1 ARCH_StandingFree", null)]
	[InlineData(typeof(EnemyNormal9), "0.1 ARCH_talking,1.1 ARCH_StandingFree,4.1 ARCH_looking_around,8.1 ARCH_talking", null)]
	[InlineData(typeof(EnemyNormal4), "0.5 ARCH_parry,3 ARCH_parry", null)]
	[InlineData(typeof(EnemyNormal5), "0.5 ARCH_looking_around,3 ARCH_looking_around", null)]
	[InlineData(typeof(EnemyNormal6), "0.5 ARCH_aim,3 ARCH_aim", null)]
	[InlineData(typeof(EnemyNormal7), "0.5 ARCH_looking_around,3 ARCH_looking_around", null)]
	[InlineData(typeof(EnemyNormal8), "0.5 ARCH_aim,3 ARCH_aim", null)]
	public void AnimalsAndArchersKeepTheirAnimationTimetable(Type type, string timetable, string sound)
	{
		Host.Bare();
		// Each step is "seconds clip", so for beari "0.1 4LegsRoar,4.1 2LegsRoar" gives steps
		// [0.1, 4LegsRoar] and [4.1, 2LegsRoar].
		string[][] steps = timetable.Split(',').Select(s => s.Split(' ')).ToArray();
		// Distinct keeps a clip that recurs, such as idle1 for boari, from being passed twice.
		MonoBehaviour b = Host.Rig(type, "actor", steps.Select(s => s[1]).Distinct().ToArray());
		foreach (string[] step in steps)
		{
			// InvariantCulture keeps "4.1" a decimal number on machines whose culture uses a
			// comma.
			Host.RunTo(double.Parse(step[0], System.Globalization.CultureInfo.InvariantCulture));
			Assert.True(Host.Playing(b, step[1]), step[1] + " at " + step[0]);
		}
		// Only Elephanti names a sound; Elesound must have been recorded exactly twice by the last
		// check at 7.1 s.
		if (sound != null) Assert.Equal(2, Engine.sounds.Count(s => s.clip.name == sound));
	}

	[Theory]
	[InlineData(typeof(EnemyNormal1), false)]
	[InlineData(typeof(EnemyNormal2), false)]
	[InlineData(typeof(EnemyNormal3), false)]
	[InlineData(typeof(EnemyNormal4), false)]
	[InlineData(typeof(EnemyNormal5), false)]
	[InlineData(typeof(EnemyNormal7), true)]
	[InlineData(typeof(EnemyNormal8), true)]
	[InlineData(typeof(EnemyNormal9), true)]
	[InlineData(typeof(BowArrow), true)]
	public void ArchersShowOrHideTheirBows(Type type, bool shown)
	{
		Host.Bare();
		// At 12 the bows take their resting state; the watcher test below shows 11 is the value
		// that changes one of them.
		FireButton.Playerhealth = 12;
		MonoBehaviour b = Host.Rig(type, "archer");
		// bow and arrow are read by reflection because each archer type declares its own public
		// fields with those names.
		GameObject bow = (GameObject)type.GetField("bow").GetValue(b), arrow = (GameObject)type.GetField("arrow").GetValue(b);
		// The bow starts in the opposite state, so the single frame below must set it.
		bow.SetActive(!shown);
		Engine.Frame();
		Assert.Equal(shown, bow.activeSelf);
		Assert.Equal(shown, arrow.activeSelf);
	}

	[Fact]
	public void SwordArcherShowsItsSwordAndTheWatcherItsBowAtElevenShots()
	{
		Host.Bare();
		EnemyNormal4 parry = Host.Rig<EnemyNormal4>("parry");
		// The sword starts hidden, so the first frame must be the one that shows it.
		parry.Sword.SetActive(false);
		EnemyNormal5 watcher = Host.Rig<EnemyNormal5>("watcher");
		FireButton.Playerhealth = 12;
		Engine.Frame();
		Assert.True(parry.Sword.activeSelf);
		Assert.False(watcher.bow.activeSelf);
		FireButton.Playerhealth = 11;
		Engine.Frame();
		Assert.True(watcher.bow.activeSelf);
	}

	[Fact]
	public void ADyingArcherCallsArcherTenOnce()
	{
		Host.Bare();
		callEnemyArcher10 caller = Host.Rig<callEnemyArcher10>("archer9", "ARCH_Dying");
		caller.EnemyArcher10.SetActive(false);
		Engine.Frame();
		Assert.False(caller.EnemyArcher10.activeSelf);
		caller.GetComponent<Animation>().Play("ARCH_Dying");
		Engine.Frame();
		Assert.True(caller.EnemyArcher10.activeSelf);
		// Hiding the other archer again and running another frame shows that it is not activated
		// again on later frames.
		caller.EnemyArcher10.SetActive(false);
		Engine.Frame();
		Assert.False(caller.EnemyArcher10.activeSelf);
	}

	[Fact]
	public void ArrowInstantiateShowsTheArrowOfTheFirstTagAndBleedsWhileDying()
	{
		Host.Bare();
		PlayerPrefs.SetString("MusicOn", "True");
		new GameObject("hit").tag = "2";
		ArrowInstantiate deer = Host.Rig<ArrowInstantiate>("deer", "death");
		deer.issound = true;
		deer.arrow2.SetActive(false);
		Engine.Frame();
		Assert.False(deer.arrow2.activeSelf);
		deer.GetComponent<Animation>().Play("death");
		Engine.Run(0.1f);
		Assert.True(deer.arrow2.activeSelf);
		Assert.True(deer.arrow1.activeSelf);
		// Six blood clones appear within 0.1 s of dying, while the death sound is recorded once,
		// not once a frame.
		Assert.Equal(6, Engine.Scene().Count(g => g.name == "bloodPrefab(Clone)"));
		Assert.Single(Engine.sounds, s => s.clip.name == "deerDeathaudio");
	}

	[Theory]
	[InlineData(typeof(Translate1), 0.02f, 0, 0, true)]
	[InlineData(typeof(Translate17), 0.02f, 0, 0, true)]
	[InlineData(typeof(Translate18), 0.02f, 0, 0.001f, true)]
	[InlineData(typeof(Translate19), 0.02f, 0.001f, 0.001f, true)]
	[InlineData(typeof(Translate23), 0.008f, 0, 0.015f, false)]
	public void StrafersStepByTheirSharedFlag(Type type, float x, float y, float z, bool checks)
	{
		Host.Bare();
		MonoBehaviour b = Host.Rig(type, "strafer", "ARCH_Dying");
		// With a 90° yaw, the strafer's local x points along world -z, so Translate1's local step
		// (0.02, 0, 0) shows as (0, 0, -0.02) in world space; TransformDirection makes the
		// comparison in those terms.
		b.transform.localEulerAngles = new Vector3(0, 90, 0);
		FieldInfo left = type.GetField("isLeft");
		// isLeft is static and shared by every instance of the type, so it is set with no object
		// and reset in finally.
		left.SetValue(null, true);
		try
		{
			// A first frame runs before p is read, so the measured step comes from a frame after
			// setup.
			Engine.Frame();
			Vector3 p = b.transform.position;
			Engine.Frame();
			Assert.Equal(b.transform.TransformDirection(new Vector3(x, y, z)), b.transform.position - p);
			// p is read before both the half-speed frame and the dying frame, so checks being true
			// means the strafer moved in neither; Translate23 is expected to move across them.
			p = b.transform.position;
			Time.timeScale = 0.5f;
			Engine.Frame();
			Time.timeScale = 1;
			b.GetComponent<Animation>().Play("ARCH_Dying");
			Engine.Frame();
			Assert.Equal(checks, b.transform.position == p);
		}
		finally
		{
			left.SetValue(null, false);
		}
	}

	[Fact]
	public void ClimberArrowKeysJoystickAndPinnedPoseMove()
	{
		Host.Bare();
		Translate climber = Host.Rig<Translate>("climber");
		climber.speed = 0.1f;
		button_press keys = Host.Rig<button_press>("keys");
		HorizontalMovementScript turner = Host.Rig<HorizontalMovementScript>("turner");
		turner.rotateJoystick = new GameObject("stick").AddComponent<Joystick>();
		SpecificPosition pinned = Host.Rig<SpecificPosition>("pinned");
		pinned.transform.parent = new GameObject("hand").transform;
		FireButton.isHorse = true;
		Engine.Frame();
		Engine.Hold("up", true);
		Engine.Hold("right", true);
		// The first touch at (100, 100) falls inside the stick's 320-pixel zone and becomes its
		// start. Moving it to (260, 100) drags 160 px, which Joystick scales by 2 / 320 to 0.5 on
		// x and 0 on y.
		Engine.SetTouches(new Vector2(100, 100));
		Engine.Frame();
		Engine.SetTouches(new Vector2(260, 100));
		Engine.Run(1);
		Engine.Hold("up", false);
		Engine.Hold("right", false);
		Engine.SetTouches();
		// Positions are read after the keys and touch are released but before another frame runs,
		// so they hold what the second of input produced.
		Assert.Equal(6.2f, climber.transform.position.y, 3);
		Assert.Equal(new Vector3(12.2f, 0, 12.2f), keys.transform.position);
		Assert.InRange(turner.transform.eulerAngles.y, 49, 50.01f);
		Assert.Equal(new Vector3(-0.06932616f, -0.08220129f, 0.1363435f), pinned.transform.localPosition);
		// The collider center follows FireButton.isHorse: 1.74 while it is true and 0.74 one frame
		// after it turns false.
		Assert.Equal(1.74f, pinned.GetComponent<CapsuleCollider>().center.y);
		FireButton.isHorse = false;
		Engine.Frame();
		Assert.Equal(0.74f, pinned.GetComponent<CapsuleCollider>().center.y);
	}

	[Fact]
	public void IntroCameraLooksAtArchersTwoFiveThenThreeInSlowMotion()
	{
		Host.Bare();
		controller.isIntro = true;
		try
		{
			camlooking look = Host.Rig<camlooking>("introCam");
			// Each archer sits ten units out on its own axis, so a forward of right, forward or
			// -right shows that archer 2, 5 or 3 is being looked at.
			look.EnemyArcher2.transform.position = new Vector3(10, 0, 0);
			look.EnemyArcher5.transform.position = new Vector3(0, 0, 10);
			look.EnemyArcher3.transform.position = new Vector3(-10, 0, 0);
			Host.RunTo(0.5);
			Assert.Equal(Vector3.right, look.transform.forward);
			Host.RunTo(1.1);
			Assert.Equal(0.2f, Time.timeScale);
			Host.RunTo(1.7);
			Assert.Equal(1, Time.timeScale);
			Host.RunTo(6.7);
			Assert.Equal(0.5f, Time.timeScale);
			Host.RunTo(7.7);
			Assert.Equal(1.5f, Time.timeScale);
			Host.RunTo(9.1);
			Assert.Equal(Vector3.forward, look.transform.forward);
			Assert.Equal(0.7f, Time.timeScale);
			Host.RunTo(10.1);
			Assert.Equal(-Vector3.right, look.transform.forward);
		}
		finally
		{
			controller.isIntro = false;
		}
	}

	[Fact]
	public void KillCameraLooksAtTheKill()
	{
		Host.Bare();
		cam look = Host.Rig<cam>("killCam");
		FireButton.transformBlood = new GameObject("killed").transform;
		// The kill sits five units behind the origin, so looking at it from there gives a forward
		// of -z.
		FireButton.transformBlood.position = new Vector3(0, 0, -5);
		Engine.Frame();
		Assert.Equal(-Vector3.forward, look.transform.forward);
	}

	[Fact]
	public void AmbientLoopAndHorseVoiceFollowMusicOn()
	{
		Host.Bare();
		PlayerPrefs.SetString("MusicOn", "True");
		Sounds ambient = Host.Rig<Sounds>("ambient");
		HorseRun horse = Host.Rig<HorseRun>("horse", "ARCH_Run");
		// The horse's source starts disabled. The test expects it to stay so until ARCH_Run plays,
		// and then to be enabled with the horsVoice clip.
		horse.GetComponent<AudioSource>().enabled = false;
		Engine.Frame();
		// Engine.sounds records each Play and PlayOneShot, so after one frame only the ambient
		// loop, at volume 0.2, has been played.
		Assert.Equal(new[] { "airSound" }, Engine.sounds.Select(s => s.clip.name));
		Assert.Equal(0.2f, Engine.sounds[0].volume);
		Assert.False(horse.GetComponent<AudioSource>().enabled);
		horse.GetComponent<Animation>().Play("ARCH_Run");
		Engine.Run(8);
		// After 8 s the rabbit and fox sounds follow, in that order. horsVoice is not among them,
		// so the horse is checked by its source's enabled flag and clip instead.
		Assert.Equal(new[] { "airSound", "RabbitSound", "foxSound" }, Engine.sounds.Select(s => s.clip.name));
		Assert.True(horse.GetComponent<AudioSource>().enabled);
		Assert.Equal("horsVoice", horse.GetComponent<AudioSource>().clip.name);
		PlayerPrefs.SetString("MusicOn", "False");
		Engine.Frame();
		Assert.False(ambient.GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void LevelControlShowsTheLevelsObjectsAndCountsItsStags()
	{
		Host.Bare();
		// LevelControl's level flags are static; they are set before the rig so that its first
		// frame sees level one.
		LevelControl.levelFirst = true;
		LevelControl.LevelSecond = false;
		LevelControl level = Host.Rig<LevelControl>("level");
		Engine.Frame();
		Assert.True(level.FirstLevelStags.activeSelf);
		Assert.False(level.secondPatrolpoits.activeSelf);
		// The stag count follows the level: 10 for the first, and 15 once LevelSecond is set.
		Assert.Equal(10, LevelControl.numOfStags);
		LevelControl.LevelSecond = true;
		Engine.Frame();
		Assert.False(level.FirstArcherPlayer.activeSelf);
		Assert.True(level.secondLevelStags.activeSelf);
		Assert.Equal(15, LevelControl.numOfStags);
	}

	[Fact]
	public void FireEffectsGrowOnlyAtCheckpointFive()
	{
		Host.Bare();
		FireArrow fire = Host.Rig<FireArrow>("fire");
		ParticleSystem flames = fire.gameObject.AddComponent<ParticleSystem>();
		PlayerFireArrow player = Host.Rig<PlayerFireArrow>("playerFire");
		ParticleSystem playerFlames = player.gameObject.AddComponent<ParticleSystem>();
		try
		{
			Engine.Frame();
			Assert.False(flames.enableEmission);
			// controller.checkPoint is static and read by both behaviours each frame; 5 turns the
			// flames on, and 4 turns them off again one frame later.
			controller.checkPoint = 5;
			Engine.Run(0.5f);
			Assert.Equal(0.6f, flames.startSize, 3);
			Assert.Equal(0.3f, playerFlames.startSize);
			Assert.True(flames.enableEmission);
			controller.checkPoint = 4;
			Engine.Frame();
			Assert.False(flames.enableEmission);
			Assert.Equal(0, playerFlames.startSize);
		}
		finally
		{
			controller.checkPoint = 0;
		}
	}

	[Fact]
	public void WaypointGizmosMarkEachPointAndJoinThemInOrder()
	{
		Host.Bare();
		DrawWaypointGizmos_Script path = Host.Rig<DrawWaypointGizmos_Script>("path");
		GameObject a = new GameObject("a"), b = new GameObject("b");
		a.transform.parent = path.transform;
		b.transform.parent = path.transform;
		a.transform.localPosition = new Vector3(1, 0, 0);
		b.transform.localPosition = new Vector3(1, 0, 1);
		Engine.Frame();
		Engine.DrawGizmos();
		// Engine.spheres holds the centers passed to Gizmos.DrawSphere: the path's own position at
		// the origin first, then a and b in child order.
		Assert.Equal(new[] { Vector3.zero, a.transform.position, b.transform.position }, Engine.spheres);
		// The first recorded line is skipped. The next two end at a and b, and the third starts at
		// a, so the points are joined in order.
		Assert.Equal(new[] { a.transform.position, b.transform.position }, Engine.lines.Skip(1).Select(l => l[1]));
		Assert.Equal(a.transform.position, Engine.lines[2][0]);
	}
}

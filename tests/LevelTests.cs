/*
 * Drives the horseback level through the test engine and checks both what the player sees and what
 * static game state records. Most tests start with Host.Level, which resets the engine and the ad
 * and share flags, registers the scenes and loads level 2. Many assertions read static fields such
 * as GameController.MAX_HEALTH or HorsePlayerControl.noOfDeath, which carry over between tests, so
 * the assembly-wide setting that turns off parallel test runs keeps tests from seeing each other's
 * values. Time moves only through Engine.Run, Engine.Frame, Host.RunTo and Wait.Until, and input
 * comes from Engine.Press, Engine.Click and PanelButton.Press.
 */
using System.Linq;
using Example;
using firearrows;
using UnityEngine;
using Xunit;

/// <summary>Scene 2, the horseback level, as the engine runs it.</summary>
public class LevelTests
{
	/// <summary>
	/// Its speed and normalizedTime show how far the draw has gone and which way the clip is
	/// playing.
	/// </summary>
	static AnimationState Shoot() { return Host.Find("ArcherPlayer").GetComponent<Animation>()["idleHorseBowShoot"]; }
	/// <summary>
	/// Collects the ArrowLogic of each scene object that has one, so a test can count fired arrows
	/// or single one out.
	/// </summary>
	static ArrowLogic[] Arrows() { return Engine.Scene().Select(g => g.GetComponent<ArrowLogic>()).Where(a => a != null).ToArray(); }
	static GameController Controller() { return Host.Find("GameController").GetComponent<GameController>(); }

	[Fact]
	public void DrawHoldsAtFullDrawAndTheLooseFiresOneArrowOntoTheAimPoint()
	{
		Host.Level();
		Engine.Run(2);
		Engine.Press("t");
		Engine.Run(1);
		// At full draw the clip is frozen, with speed 0 and past 70 percent, and it holds there
		// while the key stays down.
		Assert.Equal(0, Shoot().speed);
		Assert.True(Shoot().normalizedTime > 0.7f);
		Assert.Equal("false", PlayerPrefs.GetString("General"));
		Assert.Equal(12, FireButton.Playerhealth);
		Assert.Equal(Host.Find("Bip01 R Hand").transform.position, Host.Find("bowStringHand").transform.position);
		RaycastHit aim;
		// The ray through this fixed viewport point has to hit something, because its hit point is
		// where the arrow is expected to land.
		Assert.True(Physics.Raycast(Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.766f, 0)), out aim));

		// The second press looses the arrow: Playerhealth drops by one, from 12 to 11, and General
		// reads "true" until a second later.
		Engine.Press("t");
		Assert.Equal(11, FireButton.Playerhealth);
		Assert.Equal("true", PlayerPrefs.GetString("General"));
		Engine.Run(1);
		Assert.Equal("false", PlayerPrefs.GetString("General"));
		Assert.True(Vector3.Distance(Arrows().Single().transform.position, aim.point) < 0.6f);
	}

	[Fact]
	public void YDuringTheDrawPlaysItBackwardsWithoutAShot()
	{
		Host.Level();
		Engine.Run(2);
		Engine.Press("t");
		Engine.Run(0.5f);
		// Records how far the draw got after half a second, so the reversal can be measured
		// against it.
		float drawn = Shoot().normalizedTime;
		Engine.Press("y");
		Assert.Equal(-1, Shoot().speed);
		Engine.Run(0.2f);
		// Playing at speed -1 for 0.2 seconds takes the clip back by more than 0.15 of its
		// normalized length.
		Assert.True(Shoot().normalizedTime < drawn - 0.15f);
		Engine.Run(1.5f);
		// Undrawing fires nothing: Playerhealth stays at 12 and no arrow exists.
		Assert.Equal(12, FireButton.Playerhealth);
		Assert.Empty(Arrows());
	}

	[Fact]
	public void KeysPickTheArrowAndSwitchBurstingForArrowsSpawnedAfter()
	{
		Host.Level();
		FPSArrowLauncher launcher = Host.Find("ArcherPlayer").GetComponent<FPSArrowLauncher>();
		// Each of the keys 0, 2, 3 and 1 selects one launcher prefab, and the regular fire arrow
		// bursts on impact by default.
		Engine.Press("0");
		Assert.Same(launcher.firelessArrow, launcher.arrow);
		Engine.Press("2");
		Assert.Same(launcher.blueFireArrow, launcher.arrow);
		Engine.Press("3");
		Assert.Same(launcher.greenFireArrow, launcher.arrow);
		Engine.Press("1");
		Assert.Same(launcher.regularFireArrow, launcher.arrow);
		ArrowLogic prefab = launcher.arrow.GetComponent<ArrowLogic>();
		Assert.True(prefab.boomArrow);

		// B and L change the flags on the prefab itself, so only arrows spawned afterwards carry
		// them.
		Engine.Press("b");
		Engine.Press("l");
		Engine.Frame();
		Assert.False(prefab.boomArrow);
		Assert.True(prefab.boomOnFlameout);
		Host.Find("Wave1").SetActive(false);
		Engine.Run(1);
		Host.Loose();
		Engine.Run(1);
		ArrowLogic arrow = Arrows().Single();
		Assert.True(arrow.boomOnFlameout);
		// With boomOnFlameout set, the burst waits: there is none a second after the loose, and
		// there is one within three more seconds.
		Assert.Null(Host.Find("explosion(Clone)"));
		Engine.Run(3);
		Assert.NotNull(Host.Find("explosion(Clone)"));
	}

	[Fact]
	public void ArrowsBurstOnImpactByDefault()
	{
		Host.Level();
		Engine.Run(2);
		Host.Loose();
		Engine.Run(0.2f);
		// By default there is no explosion 0.2 seconds after the loose, but there is one by 0.7
		// seconds.
		Assert.Null(Host.Find("explosion(Clone)"));
		Engine.Run(0.5f);
		Assert.NotNull(Host.Find("explosion(Clone)"));
	}

	[Fact]
	public void AfterPALooseFiresStraightAhead()
	{
		Host.Level();
		Engine.Run(2);
		// After P the arrow flies along world forward, within 0.01, whatever the crosshair covers.
		Engine.Press("p");
		Host.Loose();
		Engine.Frame();
		ArrowLogic arrow = Arrows().Single();
		Assert.True(Vector3.Distance(arrow.transform.forward, Vector3.forward) < 0.01f);
	}

	[Fact]
	public void ATargetOutOfReachIsShotAtFortyFiveDegrees()
	{
		Host.Level();
		// With force cut to 5 the launcher pitches up to 45 degrees, so forward.y is sin 45, about
		// 0.7071, to two decimals.
		Host.Find("ArcherPlayer").GetComponent<FPSArrowLauncher>().force = 5;
		Engine.Run(2);
		Host.Loose();
		Engine.Frame();
		Assert.Equal(0.7071f, Arrows().Single().transform.forward.y, 2);
	}

	[Fact]
	public void AnArcherUnderTheCrosshairDiesForTenCoinsAndAlternateKillsGetTheKillCamera()
	{
		Host.Level();
		Engine.Run(2);
		GameObject archer = Host.Find("EnemyArcher1");
		Host.Loose();
		Engine.Run(0.5f);
		Assert.True(Host.Playing(archer.transform, "ARCH_Dying"));
		Assert.Equal(10, GameController.coinsTotal);
		Assert.Equal(1, HorsePlayerControl.noOfDeath);
		// The kill camera slows time to 0.15, and the "10" coin text stays hidden until it ends.
		Assert.Equal(0.15f, Time.timeScale);
		Assert.DoesNotContain("10", Engine.Texts());
		// Dividing by 0.15 undoes the slow-motion factor, so about 1.1 seconds pass at the slowed
		// rate (1.1 / 0.15 is roughly 7.33).
		Engine.Run(1.1f / 0.15f);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("10", Engine.Texts());
		Assert.True(archer);
		Engine.Run(4);
		// Once the slow motion ends, the dead archer is destroyed within the next four seconds.
		Assert.False(archer);

		// The second kill hits exactly one Wave2 archer and brings the coins to 20, with no slow
		// motion.
		Engine.Run(1);
		Host.Loose();
		Engine.Run(0.5f);
		Assert.Single(Host.Find("Wave2").GetComponentsInChildren(typeof(ArcherEnemyAI)), a => Host.Playing(a, "ARCH_Dying"));
		Assert.Equal(20, GameController.coinsTotal);
		Assert.Equal(1, Time.timeScale);
	}

	/// <summary>
	/// Tags the object, places it ten units ahead at z 10, gives it a capsule raised by one unit
	/// unless it has one already, looses, and waits half a second so the hit has resolved.
	/// </summary>
	static GameObject Target(GameObject g, string tag)
	{
		g.tag = tag;
		g.transform.position = new Vector3(0, 0, 10);
		if (g.GetComponent<CapsuleCollider>() == null) g.AddComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
		Host.Loose();
		Engine.Run(0.5f);
		return g;
	}

	[Fact]
	public void OtherHitsRunOffKillTheDogSoundObjectsAndCountPractice()
	{
		Host.Level();
		Engine.Run(2);
		Host.Find("Wave1").SetActive(false);
		GameObject horse = new GameObject("horseTarget");
		horse.AddComponent<PatrolBehaviornew>().enabled = false;
		// A Horse-tagged hit turns its patrol back on, plays the horse clip, and the horse is gone
		// within five seconds.
		Target(horse, "Horse");
		Assert.True(horse.GetComponent<PatrolBehaviornew>().enabled);
		Assert.Contains(Engine.sounds, s => s.clip.name == "horse");
		Engine.Run(5);
		Assert.False(horse);

		// Rig supplies the Death01 clip, an audio source and a capsule; player is set to the
		// Player transform here.
		DogControl dog = Host.Rig<DogControl>("dogTarget", "Death01");
		dog.player = Host.Find("Player").transform;
		dog.gameObject.AddComponent<DogAttack>();
		dog.gameObject.AddComponent<PatrolBehaviornew>();
		Target(dog.gameObject, "Dog");
		// A Dog-tagged hit plays Death01, disables DogControl and DogAttack, and destroys the dog
		// within eight seconds.
		Assert.True(Host.Playing(dog, "Death01"));
		Assert.False(dog.enabled);
		Assert.False(dog.GetComponent<DogAttack>().enabled);
		Engine.Run(8);
		Assert.False(dog);

		// The rock is removed right after its hit, before the board is placed at the same spot.
		Object.Destroy(Target(new GameObject("rock"), "ENVobj"));
		Assert.Contains(Engine.sounds, s => s.clip.name.StartsWith("object"));

		Engine.Run(1);
		Target(new GameObject("board"), "practice");
		Assert.Equal(1, GameController.arrowHitted);
	}

	[Fact]
	public void ArchersInRangeWalkUpStopAndShootThePlayer()
	{
		Host.Level();
		Engine.Run(0.1f);
		ArcherEnemyAI archer = Host.Find("EnemyArcher1").GetComponent<ArcherEnemyAI>();
		// The archer starts at z 29 with a two-second attack clip.
		archer.transform.position = new Vector3(0, 0, 29);
		archer.GetComponent<Animation>()["ARCH_Attack"].length = 2;
		Engine.Run(1);
		// One second later it is near z 24, so it walks about five units per second.
		Assert.InRange(archer.transform.position.z, 23.5f, 24.5f);
		Assert.True(Host.Playing(archer, "ARCH_Walk"));
		Engine.Run(1.5f);
		// At that pace another 1.5 seconds would take it to z 16.5, but it stops near 20 and
		// attacks instead.
		Assert.InRange(archer.transform.position.z, 19.9f, 20.1f);
		Assert.True(Host.Playing(archer, "ARCH_Attack"));
		Wait.Until(() => GameController.MAX_HEALTH < 200, 6);
		// Health starts at 200, and the first enemy arrow takes 50 off, with a hit sound and a
		// blood effect.
		Assert.Equal(150, GameController.MAX_HEALTH);
		Assert.Contains(Engine.sounds, s => s.clip.name == "arrowHitPlayer");
		Assert.NotNull(Host.Find("playerBlood(Clone)"));
	}

	[Fact]
	public void ArchersShootAtMostEveryOneAndAHalfSecondsAndOnlyWithinRange()
	{
		Host.Level();
		Engine.Run(0.1f);
		ArcherEnemyAI archer = Host.Find("EnemyArcher1").GetComponent<ArcherEnemyAI>();
		archer.GetComponent<Animation>()["ARCH_Attack"].length = 0.5f;
		Engine.Run(3.9f);
		// In 3.9 seconds the archer fires 2 or 3 arrows, which fits at most one shot per 1.5
		// seconds (3.9 / 1.5 = 2.6, depending on where the timing falls).
		Assert.InRange(Engine.Scene().Count(g => g.name == "ArrowEnemy(Clone)"), 2, 3);

		archer.transform.position = new Vector3(0, 0, 40);
		Engine.Run(1);
		// At z 40 the archer neither walks nor shoots, and its rigidbody is fully frozen.
		Assert.Equal(40, archer.transform.position.z);
		Assert.Equal(RigidbodyConstraints.FreezeAll, archer.GetComponent<Rigidbody>().constraints);
	}

	[Fact]
	public void ClearedWavesGiveWayUntilTheSeventhCompletesTheMission()
	{
		Host.Level();
		Engine.Run(2);
		Assert.Contains("WAVE : 1/7", Engine.Texts());
		Host.Loose();
		// One loose clears Wave1's only archer; EnemyCollectionActive then counts the cleared
		// wave.
		Wait.Until(() => EnemyWaypointsActivation.EnemyCollectionActive == 1, 20);
		Assert.NotNull(Host.Find("EnemyArcher2"));
		Assert.NotNull(Host.Find("fade"));
		Engine.Run(1);
		// The fade object appears, and a second later the FadeInOut alpha is above 0.9.
		Assert.True(Host.Find("EnemyWaypoints").GetComponent<FadeInOut>().alpha > 0.9f);
		Engine.Run(1.5f);
		Assert.NotNull(Host.Find("wavePanel"));
		Assert.Equal("1", Host.Find("waveText").GetComponent<UnityEngine.UI.Text>().text);
		// The wave panel shows "1" at 2.5 seconds; by 6.6 seconds the panel and the fade are gone,
		// alpha is back to 0, and the text reads wave 2 of 7.
		Engine.Run(4.1f);
		Assert.Null(Host.Find("wavePanel"));
		Assert.Null(Host.Find("fade"));
		Assert.Equal(0, Host.Find("EnemyWaypoints").GetComponent<FadeInOut>().alpha);
		Assert.Contains("WAVE : 2/7", Engine.Texts());
		Assert.DoesNotContain(Engine.log, l => l.StartsWith("Error"));

		// A restart begins again at wave 1, with its archer walking up.
		Engine.Press("escape");
		// Escape opened the pause panel, and its restart button resets the level to wave 1.
		Assert.True(PanelButton.Press("restart"));
		Engine.Run(0.05f);
		Assert.Contains("WAVE : 1/7", Engine.Texts());
		Wait.Until(() => Host.Find("EnemyArcher1") && Host.Playing(Host.Find("EnemyArcher1").transform, "ARCH_Walk"), 0.5f);
		Engine.Run(2);
		Host.Loose();
		Wait.Until(() => EnemyWaypointsActivation.EnemyCollectionActive == 1, 20);

		// Each destroyed wave advances the counter; after the seventh, missionComplete can be set
		// instead, so the wait accepts either.
		for (int wave = 2; wave <= 7; wave++)
		{
			foreach (Component archer in Host.Find("Wave" + wave).GetComponentsInChildren(typeof(ArcherEnemyAI)))
				Object.Destroy(archer.gameObject);
			Wait.Until(() => EnemyWaypointsActivation.EnemyCollectionActive == wave || GameController.missionComplete, 10);
		}
		Engine.Frame();
		Assert.NotNull(Host.Find("levelComPanel"));
		// The level-complete panel stops time, and this click leads back to the menu, level 1.
		Assert.Equal(0, Time.timeScale);
		Engine.Click(800, 470);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void HudShowsCrosshairCoinsWaveHealthAndPauseScaledToTheScreen()
	{
		Host.Level();
		GameController control = Controller();
		Engine.Frame();
		// At the starting screen size the 25 by 25 crosshair sits at x 627.5, so its centre is at
		// x 640, and the health bar is 224 wide at full health (200).
		Assert.Equal(new Rect(627.5f, 180.75f, 25, 25), Engine.DrawnTexture(control.targetPointer).rect);
		Assert.Equal(224, Engine.DrawnTexture(control.clockFG).rect.width);
		Assert.Equal(new[] { "0", "WAVE : 1/7" }, Engine.Texts());
		// The pause button's texture covers 1200 to 1251 across and 30 to 90 down; the pause test
		// clicks inside it.
		Assert.Equal(new Rect(1200, 30, 51, 60), Engine.DrawnTexture(control.texPause).rect);

		// A mounted rider's hidden horse is shown again; on foot, the horse goes and the crosshair drops.
		GameObject horse = Host.Find("horse");
		// While mounted, a hidden horse is shown again within 0.1 seconds, and horseIs reads
		// "true".
		horse.SetActive(false);
		Engine.Run(0.1f);
		Assert.True(horse.activeSelf);
		Assert.Equal("true", PlayerPrefs.GetString("horseIs"));
		GameController.MAX_HEALTH = 100;
		FireButton.isHorse = false;
		Engine.Run(0.1f);
		Assert.False(horse.activeSelf);
		// Half health, 100 of 200, halves the bar: 224 becomes 112.
		Assert.Equal(112, Engine.DrawnTexture(control.clockFG).rect.width);
		Assert.Equal(new Rect(627.5f, 386.5f, 25, 25), Engine.DrawnTexture(control.targetPointer).rect);

		Screen.width = 1920;
		Screen.height = 1200;
		Engine.Frame();
		// At 1920 wide the crosshair grows to 37.5, which is 1.5 times 25, and its centre moves to
		// 941.25 + 18.75 = 960, half the width.
		Assert.Equal(new Rect(941.25f, 579.75f, 37.5f, 37.5f), Engine.DrawnTexture(control.targetPointer).rect);
	}

	[Fact]
	public void FieldOfViewEasesToTheShotSniperOrDeath()
	{
		Host.Level();
		Engine.Run(2);
		// Compared to whole degrees: 65 at rest, 35 after drawing, 20 in sniper view, and 100
		// within 1.4 seconds of death.
		Assert.Equal(65, Camera.main.fieldOfView, 0);
		Engine.Press("t");
		Engine.Run(2);
		Assert.Equal(35, Camera.main.fieldOfView, 0);
		GameController.isSnipper = true;
		Engine.Run(2);
		Assert.Equal(20, Camera.main.fieldOfView, 0);
		GameController.MAX_HEALTH = 0;
		Engine.Run(1.4f);
		Assert.Equal(100, Camera.main.fieldOfView, 0);
	}

	[Fact]
	public void BlinkingFlipsEveryHalfSecondWhileTwoShotsOrFewerRemain()
	{
		Host.Level();
		FireButton.Playerhealth = 2;
		GameController.blink = false;
		// With two shots left and blink cleared, the blinking message flips blink at once, then
		// again every half second.
		Host.Find("GameController").SendMessage("blinking");
		Assert.True(GameController.blink);
		Engine.Run(0.5f);
		Assert.False(GameController.blink);
		Engine.Run(0.5f);
		Assert.True(GameController.blink);
		FireButton.Playerhealth = 3;
		Engine.Run(1);
		// With three left, this only checks that blink is true a second later.
		Assert.True(GameController.blink);
	}

	[Fact]
	public void PauseStopsTimeAndItsButtonsResumeRestartOrLeave()
	{
		Host.Level();
		Engine.Run(1);
		// This point is inside the pause texture drawn at 1200, 30, sized 51 by 60.
		Engine.Click(1220, 50);
		Assert.Equal(0, Time.timeScale);
		// Pausing stops time, mutes the listener, opens the panel and shows the native ad; resume
		// undoes each of these.
		Assert.Equal(0, AudioListener.volume);
		Assert.NotNull(Host.Find("pausePanel"));
		Assert.True(Ads.nativeShown);

		Assert.True(PanelButton.Press("resume"));
		Engine.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.Null(Host.Find("pausePanel"));
		Assert.False(Ads.nativeShown);

		// Escape toggles the pause on and off without the panel buttons.
		Engine.Press("escape");
		Assert.Equal(0, Time.timeScale);
		Engine.Press("escape");
		Assert.Equal(1, Time.timeScale);
		// After Escape resumes, the pause button still opens the panel.
		Engine.Click(1220, 50);
		Assert.NotNull(Host.Find("pausePanel"));
		Assert.True(PanelButton.Press("resume"));
		Engine.Frame();

		GameController before = Controller();
		Engine.Press("escape");
		Assert.True(PanelButton.Press("restart"));
		Engine.Frame();
		Assert.Equal(2, Application.loadedLevel);
		// The restart reloads level 2, so the old controller is destroyed and compares false.
		Assert.False(before);
		Assert.Equal(1, Time.timeScale);

		Engine.Frame();
		Engine.Press("escape");
		Assert.True(PanelButton.Press("menu"));
		Engine.Frame();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void SalaLeavesForTheMenuClearingMovAndOkStopsTime()
	{
		Host.Level();
		// okbuttonfunc stops time; sala sets mov to "no" and loads the menu.
		Host.Find("GameController").SendMessage("okbuttonfunc");
		Assert.Equal(0, Time.timeScale);
		PlayerPrefs.SetString("mov", "yes");
		Host.Find("GameController").SendMessage("sala");
		Engine.Frame();
		Assert.Equal("no", PlayerPrefs.GetString("mov"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void AtNoHealthTheRiderDiesAndTheFailPanelOffersRetryOrMenu()
	{
		Host.Level();
		Engine.Run(1);
		GameController.MAX_HEALTH = 0;
		// Within half a second of health reaching 0 the rider plays die1, a ragdoll appears and
		// the bow is hidden.
		Engine.Run(0.5f);
		Assert.True(Host.Playing(Host.Find("ArcherPlayer").transform, "die1"));
		Assert.NotNull(Host.Find("playerRagdoll"));
		Assert.False(Host.Find("bow").GetComponent<Renderer>().enabled);
		Engine.Run(0.9f);
		// The fail panel appears between 1.4 and 1.6 seconds after death, with time stopped and
		// the native ad shown.
		Assert.Null(Host.Find("failPanel"));
		Engine.Run(0.2f);
		Assert.NotNull(Host.Find("failPanel"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(Ads.nativeShown);

		Assert.True(PanelButton.Press("retry"));
		Engine.Frame();
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Engine.Frame();
		// Retry reloads the level, and a frame later health is back to 200.
		Assert.Equal(200, GameController.MAX_HEALTH);

		// Health below zero also kills, and the fail panel's quit button leads to the menu.
		GameController.MAX_HEALTH = -1;
		Engine.Run(2);
		Assert.True(PanelButton.Press("quit"));
		Engine.Frame();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void TheRiderMountsRearsWalksRunsAndStopsBeforeHandingControl()
	{
		Host.Level();
		Engine.Run(0.1f);
		GameObject horse = Host.Find("Horse"), rider = Host.Find("archerPlayer1"), wave = Host.Find("Wave1");
		// Wave1 stays off until the ride ends; the checks below show it active again by 15.1
		// seconds.
		wave.SetActive(false);
		Host.RunTo(0.5);
		Assert.True(Host.Playing(rider.transform, "archerHorseGetOn"));
		Host.RunTo(1.5);
		Assert.True(Host.Playing(rider.transform, "archerHorseTwoLegs"));
		Assert.True(Host.Playing(horse.transform, "horseTwoLegs"));
		Assert.Contains(Engine.sounds, s => s.clip.name == "horseTwoLegs");
		Host.RunTo(2.1);
		float z = horse.transform.position.z;
		Host.RunTo(3.1);
		// Walking covers about three units in the second from 2.1 to 3.1.
		Assert.Equal(3, horse.transform.position.z - z, 1);
		Assert.True(Host.Playing(horse.transform, "horseWalk"));
		Assert.Contains(Engine.sounds, s => s.clip.name == "hoofWalk");
		Host.RunTo(5.1);
		z = horse.transform.position.z;
		Host.RunTo(6.1);
		// Running covers about five units in the second from 5.1 to 6.1.
		Assert.Equal(5, horse.transform.position.z - z, 1);
		Assert.True(Host.Playing(horse.transform, "horseRun"));
		Host.RunTo(13.1);
		Assert.True(Host.Playing(rider.transform, "walkHorseBow"));
		Host.RunTo(14.9);
		Assert.False(wave.activeSelf);
		Host.RunTo(15.1);
		Assert.True(Host.Playing(rider.transform, "idleHorseBow"));
		Assert.True(Host.Playing(horse.transform, "horseIdleShake"));
		Assert.True(wave.activeSelf);
		Assert.Equal(0, horse.transform.position.y);
		Terrain.activeTerrain.height = 20;
		Engine.Frame();
		// When standing, the horse follows the terrain: with the terrain height at 20, it sits at
		// y 3.5 one frame later.
		Assert.Equal(3.5f, horse.transform.position.y);
	}

	[Fact]
	public void WithTenKillsTheHorseKeepsRunning()
	{
		Host.Level();
		// With ten kills already counted, the rider at 13.1 seconds plays runHorseBow instead of
		// walkHorseBow.
		HorsePlayerControl.noOfDeath = 10;
		Host.RunTo(13.1);
		Assert.True(Host.Playing(Host.Find("archerPlayer1").transform, "runHorseBow"));
	}

	[Fact]
	public void TheLevelSkipsTheIntroAndAnIntroCameraShowsForSevenSeconds()
	{
		Host.Level();
		Engine.Run(0.1f);
		// The level starts with isSkip set, so the intro objects are absent and the main camera is
		// used.
		Assert.True(HorsePlayerControl.isSkip);
		Assert.Null(Host.Find("fakeCam"));
		Assert.Null(Host.Find("introCam"));
		Assert.Null(Host.Find("fakeArcherHorse"));
		Assert.NotNull(Host.Find("RealArcherHorse"));
		Assert.Equal("Main Camera", Camera.main.name);

		HorsePlayerControl.isSkip = false;
		// A non-skipped archer with intro fields set takes over the main camera within 0.1 seconds
		// and hides the fire button.
		ArcherEnemyAI archer = Scenes.Archer("introArcher", null, new Vector3(5, 0, 40), Host.Find("Player").transform, null);
		archer.mycamera = new GameObject("introCam2");
		archer.mycamera.tag = "MainCamera";
		archer.mycamera.AddComponent<Camera>();
		archer.fireButton = Host.Find("fireButton");
		archer.mainCamera = Host.Find("Main Camera");
		archer.fakeArcherHorse = new GameObject("fake");
		Engine.Run(0.1f);
		Assert.Equal("introCam2", Camera.main.name);
		Assert.Null(Host.Find("fireButton"));
		Engine.Run(6.8f);
		Assert.Equal("introCam2", Camera.main.name);
		Engine.Run(0.2f);
		// The intro camera is still active at 6.9 seconds and has handed back by 7.1 seconds, so
		// it lasts seven seconds.
		Assert.Equal("Main Camera", Camera.main.name);
		Assert.NotNull(Host.Find("fireButton"));
	}

	[Fact]
	public void TwentyKillsGetTheRiderOffToTheTriggerThenTheLastWaveMovesTheHorse()
	{
		Host.Level();
		GameObject rider = Host.Find("archerPlayer1");
		// Each kill as a player makes it: a moment after the last, out of slow motion, at an archer that has walked up.
		void Kill(int kill)
		{
			Engine.Run(1);
			Wait.Until(() => Time.timeScale == 1 && Engine.Scene().Any(g => g.activeInHierarchy && g.GetComponent<ArcherEnemyAI>() != null && Host.Playing(g.transform, "ARCH_Attack")), 30);
			Host.Loose();
			Wait.Until(() => HorsePlayerControl.noOfDeath == kill, 5);
		}
		// The kill count then drives the rider: after twenty kills it gets off the horse, is
		// unparented, walks, runs and crouches.
		for (int kill = 1; kill <= 20; kill++) Kill(kill);
		Engine.Frame();
		// The twentieth kill gets the kill camera, though alternate kills skip it.
		Assert.Equal(0.15f, Time.timeScale);
		Assert.Equal(5, EnemyWaypointsActivation.EnemyCollectionActive);
		Assert.True(Host.Playing(rider.transform, "archerHorseGetOff"));
		Assert.Null(rider.transform.parent);
		Wait.Until(() => Host.Playing(rider.transform, "walkBow"), 10);
		Wait.Until(() => Host.Playing(rider.transform, "runBow"), 15);
		Wait.Until(() => Host.Playing(rider.transform, "crouchBow"), 10);
		double crouched = Engine.time;
		Assert.Contains(Engine.sounds, s => s.clip.name == "riderSteps");
		Wait.Until(() => PlayerMove.isLastWave, 5);
		// isLastWave comes about two seconds after the crouch; the rider is then hidden and the
		// horse is moved to LastPointCube.
		Assert.Equal(2, Engine.time - crouched, 1);
		Engine.Frame();
		Assert.False(rider.activeSelf);
		Assert.Equal(Host.Find("LastPointCube").transform.position, Host.Find("RealArcherHorse").transform.position);
		Assert.Equal(6, EnemyWaypointsActivation.EnemyCollectionActive);
		Assert.False(GameController.missionComplete);
		Assert.DoesNotContain(Engine.log, l => l.StartsWith("Error"));

		// The last wave's archer walks up to the horse there, and its kill completes the mission.
		Kill(21);
		Wait.Until(() => GameController.missionComplete, 20);
	}

	[Fact]
	public void LastArrowPutsTheProjectileAndEveryArrowBackInTheQuiverAfterASecond()
	{
		Host.Level();
		Engine.Frame();
		GameObject quiver = Host.Find("quiver"), first = Host.Find("arrow1"), second = Host.Find("arrow2");
		Vector3 firstPose = first.transform.localPosition, secondPose = second.transform.localPosition;
		Transform hand = Host.Find("Bip01 R Hand").transform;
		// Both arrows are moved onto the hand first, so their return to the quiver can be seen.
		first.transform.parent = hand;
		first.transform.localPosition = Vector3.zero;
		second.transform.parent = hand;
		second.transform.localPosition = Vector3.zero;
		Host.Find("_FireButton").SendMessage("lastArrow");
		Engine.Run(0.9f);
		Assert.Same(hand, first.transform.parent);
		// Still in the hand at 0.9 seconds; by 1.1 seconds both are back under the quiver at their
		// saved local positions.
		Engine.Run(0.2f);
		Assert.Same(quiver.transform, first.transform.parent);
		Assert.Equal(firstPose, first.transform.localPosition);
		Assert.Same(quiver.transform, second.transform.parent);
		Assert.Equal(secondPose, second.transform.localPosition);
	}

	[Fact]
	public void GetHitSettingTurnsThePatrollingAnimalOnThePlayer()
	{
		Host.Level();
		Engine.Run(0.1f);
		Host.Find("Wave1").SetActive(false);
		wolfAI wolf = Host.Rig<wolfAI>("wolf", "bite");
		wolf.player = null;
		wolf.attackAnim = Scenes.AnimClip("bite", 1);
		wolf.enabled = false;
		// The wolf starts ten units ahead with its AI off; at field of view 36 the crosshair ray
		// lands on it as hit1.
		wolf.transform.position = new Vector3(0, 0, 10);
		PatrolBehaviornew patrol = wolf.gameObject.AddComponent<PatrolBehaviornew>();
		wolf.gameObject.AddComponent<PatrolToplayer>().enabled = false;
		Camera.main.fieldOfView = 36;
		Engine.Frame();
		Assert.Same(wolf.gameObject, FireButton.hit1.collider.gameObject);
		FireButton.isHitOne = true;
		// getHitSetting swaps the patrol for PatrolToplayer, enables wolfAI and clears isHitOne.
		Host.Find("_FireButton").SendMessage("getHitSetting");
		Assert.False(patrol.enabled);
		Assert.True(wolf.enabled);
		Assert.True(wolf.GetComponent<PatrolToplayer>().enabled);
		Assert.False(FireButton.isHitOne);
		Engine.Run(1);
		// It closes about three units per second, from z 10 to 7, without biting yet.
		Assert.Equal(7, wolf.transform.position.z, 1);
		Assert.False(Host.Playing(wolf, "bite"));
		Engine.Run(2);
		// It stops at z 1.5, inside wolfAI's reach of 2, turns to face along negative z and bites.
		Assert.Equal(1.5f, wolf.transform.position.z, 1);
		Assert.Equal(-Vector3.forward, wolf.transform.forward);
		Assert.True(Host.Playing(wolf, "bite"));
	}

	[Fact]
	public void PatrolWalksTheWaypointsInOrderFacingAhead()
	{
		// No level is loaded; the scene holds only the walker and its waypoints.
		Host.Bare();
		PatrolBehaviornew patrol = new GameObject("walker").AddComponent<PatrolBehaviornew>();
		patrol.waypoints = new GameObject("waypoints").transform;
		foreach (Vector3 p in new[] { new Vector3(0, 0, 2), new Vector3(2, 0, 2) })
		{
			Transform point = new GameObject("point").transform;
			point.parent = patrol.waypoints;
			point.position = p;
		}
		Engine.Run(0.5f);
		// Half a second in, it is halfway to the first waypoint at z 2, so it moves two units per
		// second.
		Assert.Equal(new Vector3(0, 0, 1), patrol.transform.position);
		Assert.Equal(Vector3.forward, patrol.transform.forward);
		Engine.Run(1);
		// It then turns toward the second waypoint along x; a second later it faces back along
		// negative x toward the first.
		Assert.True(Vector3.Distance(Vector3.right, patrol.transform.forward) < 0.1f);
		Engine.Run(1);
		Assert.True(Vector3.Distance(-Vector3.right, patrol.transform.forward) < 0.1f);
	}

	[Fact]
	public void ZoominLeavesSniperViewForTwoAndAHalfSeconds()
	{
		Host.Level();
		GameController.isSnipper = true;
		Host.Find("_FireButton").SendMessage("zoomin");
		Assert.False(GameController.isSnipper);
		// zoomin clears sniper view for 2.5 seconds: still off at 2.4, back on by 2.6.
		Engine.Run(2.4f);
		Assert.False(GameController.isSnipper);
		Engine.Run(0.2f);
		Assert.True(GameController.isSnipper);
	}
}

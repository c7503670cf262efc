using System.Linq;
using Example;
using firearrows;
using UnityEngine;
using Xunit;

/// <summary>Scene 2, the horseback level, as the engine runs it.</summary>
public class LevelTests
{
	static AnimationState Shoot() { return Host.Find("ArcherPlayer").GetComponent<Animation>()["idleHorseBowShoot"]; }
	static ArrowLogic[] Arrows() { return Engine.Scene().Select(g => g.GetComponent<ArrowLogic>()).Where(a => a != null).ToArray(); }
	static GameController Controller() { return Host.Find("GameController").GetComponent<GameController>(); }

	[Fact]
	public void DrawHoldsAtFullDrawAndTheLooseFiresOneArrowOntoTheAimPoint()
	{
		Host.Level();
		Engine.Run(2);
		Engine.Press("t");
		Engine.Run(1);
		Assert.Equal(0, Shoot().speed);
		Assert.True(Shoot().normalizedTime > 0.7f);
		Assert.Equal("false", PlayerPrefs.GetString("General"));
		Assert.Equal(12, FireButton.Playerhealth);
		RaycastHit aim;
		Assert.True(Physics.Raycast(Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.766f, 0)), out aim));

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
		float drawn = Shoot().normalizedTime;
		Engine.Press("y");
		Assert.Equal(-1, Shoot().speed);
		Engine.Run(0.2f);
		Assert.True(Shoot().normalizedTime < drawn - 0.15f);
		Engine.Run(1.5f);
		Assert.Equal(12, FireButton.Playerhealth);
		Assert.Empty(Arrows());
	}

	[Fact]
	public void KeysPickTheArrowAndSwitchBurstingForArrowsSpawnedAfter()
	{
		Host.Level();
		FPSArrowLauncher launcher = Host.Find("ArcherPlayer").GetComponent<FPSArrowLauncher>();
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
		Assert.Null(Host.Find("explosion(Clone)"));
		Engine.Run(0.5f);
		Assert.NotNull(Host.Find("explosion(Clone)"));
	}

	[Fact]
	public void AfterPALooseFiresStraightAhead()
	{
		Host.Level();
		Engine.Run(2);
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
		Assert.Equal(0.15f, Time.timeScale);
		Assert.DoesNotContain("10", Engine.Texts());
		Engine.Run(1.1f / 0.15f);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("10", Engine.Texts());
		Assert.True(archer);
		Engine.Run(4);
		Assert.False(archer);

		Engine.Run(1);
		Host.Loose();
		Engine.Run(0.5f);
		Assert.True(Host.Playing(Host.Find("EnemyArcher2").transform, "ARCH_Dying"));
		Assert.Equal(20, GameController.coinsTotal);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheTwentiethKillAlwaysGetsTheKillCamera()
	{
		Host.Level();
		HorsePlayerControl.noOfDeath = 19;
		HorsePlayerControl.isActive = true;
		Engine.Run(2);
		Host.Loose();
		Engine.Run(0.5f);
		Assert.Equal(20, HorsePlayerControl.noOfDeath);
		Assert.Equal(0.15f, Time.timeScale);
	}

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
		Target(horse, "Horse");
		Assert.True(horse.GetComponent<PatrolBehaviornew>().enabled);
		Assert.Contains(Engine.sounds, s => s.clip.name == "horse");
		Engine.Run(5);
		Assert.False(horse);

		DogControl dog = Host.Rig<DogControl>("dogTarget", "Death01");
		dog.player = Host.Find("Player").transform;
		dog.gameObject.AddComponent<DogAttack>();
		dog.gameObject.AddComponent<PatrolBehaviornew>();
		Target(dog.gameObject, "Dog");
		Assert.True(Host.Playing(dog, "Death01"));
		Assert.False(dog.enabled);
		Assert.False(dog.GetComponent<DogAttack>().enabled);
		Engine.Run(8);
		Assert.False(dog);

		Object.Destroy(Target(new GameObject("rock"), "ENVobj"));
		Assert.Contains(Engine.sounds, s => s.clip.name.StartsWith("object"));

		Engine.Run(1);
		Target(new GameObject("board"), "practice");
		Assert.Equal(1, GameController.arrowHitted);
	}
}

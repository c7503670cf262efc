/*
 * Builds the menu and the horseback level as trees of named, tagged objects carrying the game's
 * own scripts, and Register hands the two builders to Engine.scenes under indices 1 and 2. Small
 * helpers create objects, colliders, clips and skins. Panel records each panel in a list that
 * Common replaces per scene, and Program reads that list to report which panels are shown. Button
 * attaches a PanelButton, so the input line "button NAME" can find the button by name and send its
 * handler to the script it belongs to. Several lookups depend on build order, such as finding
 * "Player" only after the rider exists.
 */
using System.Collections.Generic;
using System.Linq;
using firearrows;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>A panel button of the engine's UI: pressing it calls the handler the scene wires to it.</summary>
	public class PanelButton : MonoBehaviour
	{
		/// <summary>
		/// The object that receives the message, and the name of the method it should call.
		/// </summary>
		public GameObject target;
		public string handler;

		/// <summary>
		/// Returns false when no object has this name or the object carries no PanelButton;
		/// otherwise it sends the handler and returns true.
		/// </summary>
		public static bool Press(string name)
		{
			GameObject g = GameObject.Find(name);
			PanelButton b = g == null ? null : g.GetComponent<PanelButton>();
			if (b == null) return false;
			b.target.SendMessage(b.handler);
			return true;
		}
	}

	/// <summary>
	/// Builds the two scenes the scripts load by index from the real scripts, with objects named and tagged as
	/// the scripts look them up: 1, the menu, and 2, the horseback level. Art is placeholders.
	/// </summary>
	public static class Scenes
	{
		/// <summary>The panels of the scene just built, for the host to report which are shown.</summary>
		public static List<GameObject> panels = new List<GameObject>();

		/// <summary>
		/// These indices match Engine.LoadLevel(1) in Program and the level numbers the scripts
		/// load.
		/// </summary>
		public static void Register()
		{
			Engine.scenes[1] = Menu;
			Engine.scenes[2] = Level;
		}

		/// <summary>
		/// The parent is set before localPosition, so the coordinates are relative to the parent;
		/// with a null parent they are world coordinates.
		/// </summary>
		static GameObject Obj(string name, Transform parent, float x, float y, float z)
		{
			GameObject g = new GameObject(name);
			if (parent != null) g.transform.parent = parent;
			g.transform.localPosition = new Vector3(x, y, z);
			return g;
		}

		static GameObject Obj(string name, Transform parent) { return Obj(name, parent, 0, 0, 0); }

		/// <summary>
		/// Returns the same object so it can wrap Obj inline.
		/// </summary>
		static GameObject Inactive(GameObject g) { g.SetActive(false); return g; }

		/// <summary>
		/// Panels start hidden, and are listed so a report can tell when one is switched on.
		/// </summary>
		static GameObject Panel(string name, Transform parent)
		{
			GameObject g = Inactive(Obj(name, parent));
			panels.Add(g);
			return g;
		}

		/// <summary>
		/// The button's object name is what "button NAME" looks up, so a name such as "yes" or
		/// "quit" is the handle for pressing it.
		/// </summary>
		static void Button(string name, Transform parent, GameObject target, string handler)
		{
			PanelButton b = Obj(name, parent).AddComponent<PanelButton>();
			b.target = target;
			b.handler = handler;
		}

		static AudioClip Clip(string name) { return new AudioClip(name); }
		static Texture2D Tex(int width, int height) { return new Texture2D(width, height); }

		public static AnimationClip AnimClip(string name, float length) { return new AnimationClip(name, length); }
		/// <summary>
		/// A 1 s clip with Loop wrap. In Animation.Advance a Loop state keeps running past its
		/// length, whereas a Once or Default state stops there.
		/// </summary>
		static AnimationClip Loop(string name) { AnimationClip c = AnimClip(name, 1); c.wrapMode = WrapMode.Loop; return c; }

		/// <summary>An Animation holding one state per clip; a name alone gets a 1 s clip.</summary>
		public static Animation Anim(GameObject g, params object[] clips)
		{
			// An existing Animation is reused, so a second call adds states to it; archerPlayer is
			// built this way with two calls.
			Animation a = g.GetComponent<Animation>() ?? g.AddComponent<Animation>();
			foreach (object c in clips)
			{
				// A string becomes a 1 s clip of that name; any argument that is neither a clip
				// nor a string throws InvalidCastException at this cast.
				AnimationClip clip = c as AnimationClip ?? AnimClip((string)c, 1);
				a.AddClip(clip, clip.name);
			}
			return a;
		}

		static GUISkin Skin()
		{
			GUISkin skin = new GUISkin();
			// Gives customStyles ten separate empty styles, at indices 0 to 9.
			skin.customStyles = Enumerable.Range(0, 10).Select(i => new GUIStyle()).ToArray();
			return skin;
		}

		static CapsuleCollider Capsule(GameObject g, float radius, float height)
		{
			CapsuleCollider c = g.AddComponent<CapsuleCollider>();
			c.radius = radius;
			c.height = height;
			// The center is raised by half the height so the capsule's base sits at the object's
			// origin; a height of 2 puts the center at y 1 and spans y 0 to 2.
			c.center = new Vector3(0, height / 2, 0);
			return c;
		}

		static BoxCollider Box(GameObject g, Vector3 size, bool trigger)
		{
			BoxCollider b = g.AddComponent<BoxCollider>();
			b.size = size;
			b.isTrigger = trigger;
			return b;
		}

		// ---------------------------------------------------------------- scene 1, the menu

		/// <summary>What every scene has: no panels yet, the "Ads" object and the game's music.</summary>
		static void Common(string music)
		{
			// A new list is assigned rather than the old one cleared, so after a load the list
			// holds only this scene's panels.
			panels = new List<GameObject>();
			Obj("Ads", null).AddComponent<Ads>();
			GameObject player = Obj("GameMusic", null);
			player.AddComponent<AudioSource>().clip = Clip(music);
			player.AddComponent<GameMusic>();
		}

		public static void Menu()
		{
			// The menu's buttons all share this one click clip, made once here.
			Common("menuMusic");

			GameObject menuObject = Obj("MainMenu", null);
			menuObject.AddComponent<AudioSource>();
			MainMenu menu = menuObject.AddComponent<MainMenu>();
			AudioClip click = Clip("buttonClick");
			menu.buttonClick = click;
			menu.mySkin = Skin();
			menu.mainMenu = Obj("mainMenu", null);
			menu.title = Obj("title", null);
			menu.backimage = Obj("backimage", null);

			GameObject play = Obj("Playbutton", null);
			play.AddComponent<AudioSource>();
			play.AddComponent<Playbtn>().buttonClick = click;
			menu.playbtn = play;
			GameObject share = Obj("Sharebutton", null);
			share.AddComponent<AudioSource>();
			share.AddComponent<Sharebtn>().buttonClick = click;
			menu.sharebtn = share;
			GameObject more = Obj("MGbuttons", null);
			more.AddComponent<AudioSource>();
			more.AddComponent<MGbtn>().buttonClick = click;
			menu.MGbtn = more;

			// The "on" button starts shown and the "off" button hidden. Both scripts get
			// references to both objects, so whichever is pressed can swap them.
			GameObject soundOn = Obj("Soundbutton", null), soundOff = Inactive(Obj("Soundbuttonoff", null));
			soundOn.AddComponent<AudioSource>();
			Soundbtn on = soundOn.AddComponent<Soundbtn>();
			on.buttonClick = click; on.soundBtnOn = soundOn; on.soundBtnOff = soundOff;
			soundOff.AddComponent<AudioSource>();
			SoundOff off = soundOff.AddComponent<SoundOff>();
			off.buttonClick = click; off.soundBtnOn = soundOn; off.soundBtnOff = soundOff;
			menu.soundbtn = soundOn;
			menu.soundbtnoff = soundOff;

			// The quit and policy panels start hidden, and their buttons send yes, no and noPolicy
			// to the MainMenu object.
			menu.quitPanel = Panel("quitPanel", null);
			Button("yes", menu.quitPanel.transform, menuObject, "yes");
			Button("no", menu.quitPanel.transform, menuObject, "no");
			menu.policy = Panel("policy", null);
			Button("back", menu.policy.transform, menuObject, "noPolicy");
			// policyBtn is a plain object rather than a Panel, so it is active from the start and
			// never appears in the panel report.
			menu.policyBtn = Obj("policyBtn", null);
			Button("privacy", menu.policyBtn.transform, menuObject, "showPolicy");
		}

		// ---------------------------------------------------------------- scene 2, the horseback level

		/// <summary>Where the level's archers stand: ahead of the rider, under the crosshair once the bow is drawn.</summary>
		public static readonly Vector3 archerSpot = new Vector3(0, 0, 20.5f);

		public static void Level()
		{
			Common("levelMusic");
			GameObject ground = Obj("Terrain", null);
			// The box is 400 by 400 and 1 deep, centered at y -0.5, so its top face is the ground
			// plane at y 0.
			ground.AddComponent<Terrain>().height = 16.5f;
			Box(ground, new Vector3(400, 1, 400), false).center = new Vector3(0, -0.5f, 0);

			// The rider on the real horse, with the camera, the launcher and the bow.
			GameObject realHorse = Obj("RealArcherHorse", null);
			GameObject horseModel = Obj("horse", realHorse.transform);
			Obj("Player", realHorse.transform);
			// The archer's body sits 1.5 above the horse's origin; the camera, the bow and the
			// hand are placed around it.
			GameObject archerPlayer = Obj("ArcherPlayer", realHorse.transform, 0, 1.5f, 0);
			CapsuleCollider body = archerPlayer.AddComponent<CapsuleCollider>();
			body.radius = 0.4f;
			body.height = 1.8f;
			AnimationClip die = AnimClip("die1", 1.5f);
			// The order of these eight names fixes the indices read below: 0 and 1 are unarmed
			// attacks, 2 and 3 sword attacks, 4 and 5 bow attacks, 6 standing and 7 the horse
			// attack.
			AnimationClip[] attacks = new[] { "attack1", "attack2", "swordAttack1", "swordAttack2", "bowAttack", "playerBowAttack", "standing", "horseAttack" }.Select(n => AnimClip(n, 1)).ToArray();
			Animation playerAnim = Anim(archerPlayer, "shoot", "idleHorseBowShoot", die, "hit1", "strafeLBow", "strafeRBow", "runHorseSword");
			Anim(archerPlayer, attacks);
			Obj("archer", archerPlayer.transform).AddComponent<Renderer>();
			GameObject quiver = Obj("quiver", archerPlayer.transform, -0.2f, 0.3f, -0.2f);
			// Three quiver arrows named arrow1 to arrow3, spaced 0.02 apart in x (0.02, 0.04,
			// 0.06).
			GameObject[] arrows = Enumerable.Range(1, 3).Select(i => Obj("arrow" + i, quiver.transform, 0.02f * i, 0, 0)).ToArray();
			foreach (GameObject a in arrows) a.AddComponent<Renderer>();
			GameObject hand = Obj("Bip01 R Hand", archerPlayer.transform, 0.3f, 0.2f, 0.3f);
			GameObject bow = Obj("bow", archerPlayer.transform, -0.3f, 0.2f, 0.4f);
			bow.AddComponent<Renderer>();
			stickTo bowString = Obj("bowStringHand", archerPlayer.transform, -0.3f, 0.2f, 0.3f).AddComponent<stickTo>();
			bowString.hand = hand.transform;
			// The bowstring starts detached from the hand.
			bowString.disabled = true;
			Obj("RayPoint", archerPlayer.transform, 0, 0, 0.5f);

			GameObject mainCamera = Obj("Main Camera", realHorse.transform, 0, 3, -1.5f);
			mainCamera.tag = "MainCamera";
			mainCamera.transform.localEulerAngles = new Vector3(16.1f, 0, 0);
			mainCamera.AddComponent<Camera>();
			ZoomCamera zoom = mainCamera.AddComponent<ZoomCamera>();

			FPSArrowLauncher launcher = archerPlayer.AddComponent<FPSArrowLauncher>();
			launcher.force = 40;
			launcher.whoosh = Clip("whoosh");
			launcher.firelessArrow = PlayerArrow("firelessArrow");
			launcher.regularFireArrow = PlayerArrow("fireArrow");
			launcher.blueFireArrow = PlayerArrow("blueFireArrow");
			launcher.greenFireArrow = PlayerArrow("greenFireArrow");
			// The launcher starts with the regular fire arrow out of the four prefabs.
			launcher.arrow = launcher.regularFireArrow;

			// The HUD objects that the scripts switch on and off.
			GameObject touchpad = Obj("_Single_TouchPad", null);
			GameObject joystickObject = Obj("joystick", null);
			joystickObject.AddComponent<Joystick>();
			GameObject roundTex = Obj("roundTex", null);
			GameObject fireButtonHud = Obj("fireButton", null);

			GameObject fireObject = Obj("_FireButton", null);
			FireButton fire = fireObject.AddComponent<FireButton>();
			fire.Horse = horseModel;
			fire.animcheck = playerAnim;
			fire.attackPlayerWithoutWeaponAnim1 = attacks[0];
			fire.attackPlayerWithoutWeaponAnim2 = attacks[1];
			fire.attackPlayerWithSwordAnim1 = attacks[2];
			fire.attackPlayerWithSwordAnim2 = attacks[3];
			fire.attackPlayerWithBowAnim = attacks[4];
			fire.PlayerAttackWithBowAnim = attacks[5];
			fire.tempStandingAnim = attacks[6];
			fire.tempHorseAttackAnim = attacks[7];
			fire.arrows = arrows;
			fire.quiver = quiver.transform;
			fire.rightHand = hand.transform;
			fire.bow = bow.transform;
			fire.MainCamera = mainCamera;
			fire.touchpad = touchpad;
			fire.joystick = joystickObject;
			fire.zoomScript = zoom;
			fire.muzzelFlash = Obj("muzzelFlash", null);
			// Only arrow1 carries a projectile, so only it records a quiver place it can return
			// to.
			fire.projectileScript = arrows[0].AddComponent<projectile>();
			fire.prefebBlood = Engine.Prefab(Obj("blood", null));
			fire.prefebBlood.AddComponent<ParticleSystem>();
			fire.Actioncam = KillCamera();
			fire.ArcherDeathSound = Clip("archerDeath");
			fire.HorseSound = Clip("horse");
			fire.DogSound = Clip("dog");
			fire.objectSound = new[] { Clip("object1"), Clip("object2") };

			GameObject controlObject = Obj("GameController", null);
			controlObject.AddComponent<AudioSource>();
			GameController control = controlObject.AddComponent<GameController>();
			control.dieAnim = die;
			control.targetPointer = Tex(50, 50);
			control.texPause = Tex(34, 40);
			control.FireTexture = Tex(180, 200);
			control.FireTextureHover = Tex(180, 200);
			control.CoinsTexture = Tex(80, 78);
			control.clockBG = Tex(260, 34);
			control.clockFG = Tex(224, 18);
			control.guiSkin = Skin();
			control.fnt = new GUIStyle();
			control.buttonClick = Clip("buttonClick");
			control.joystick = joystickObject;
			control.touchpad = touchpad;
			control.roundTex = roundTex;
			control.fireButton = fireButtonHud;
			// The ragdoll starts hidden and is not a Panel, so the report does not list it.
			control.playerRagdoll = Inactive(Obj("playerRagdoll", null));
			control.pausePanel = Panel("pausePanel", null);
			Button("resume", control.pausePanel.transform, controlObject, "resumeAtPause");
			Button("restart", control.pausePanel.transform, controlObject, "restartAtPause");
			Button("menu", control.pausePanel.transform, controlObject, "menuAtPause");
			control.failPanel = Panel("failPanel", null);
			Button("retry", control.failPanel.transform, controlObject, "restartAtOver");
			Button("quit", control.failPanel.transform, controlObject, "resumeAtOver");
			// The level-complete panel gets no buttons, so no "button" line can press anything on
			// it.
			control.levelComPanel = Panel("levelComPanel", null);

			// The intro's fake rider and cameras, and the ride of the fake horse beside the field.
			GameObject fakeArcherHorse = Obj("fakeArcherHorse", null, -20, 0, 0);
			GameObject fakeArcher = Obj("fakeArcher", null, -20, 0, 0);
			Anim(fakeArcher, Loop("idleBow"));
			GameObject fakeCam = Obj("fakeCam", null, -20, 3, -5);
			fakeCam.AddComponent<Camera>();
			GameObject fakeCamPlayer = Obj("fakeCamPlayer", null, 60, 3, -5);
			fakeCamPlayer.AddComponent<Camera>();
			GameObject triggerCube = Obj("TriggerCube", null, 60, 1, 65);
			// The trigger box is 10 wide, 2 high and 4 deep, at x 60, the same lane as the fake
			// horse Ride puts at x 60.
			Box(triggerCube, new Vector3(10, 2, 4), true);
			GameObject lastPoint = Obj("LastPointCube", null, 0, 0, -5);
			GameObject midPoint = Obj("midPointCube", null, -20, 0, 10);
			// Ride is called after the intro objects exist and before the waves, so it only adds
			// the horse and its rider.
			Ride();

			// Seven waves, lined up to walk to the same spot under the crosshair: twenty archers in the first six,
			// so the twentieth kill's dismount comes before the last wave, which has one; the first archer has
			// the intro camera.
			GameObject wavesObject = Obj("EnemyWaypoints", null);
			wavesObject.AddComponent<AudioSource>();
			wavesObject.AddComponent<FadeInOut>().overlay = Tex(1280, 800);
			EnemyWaypointsActivation waves = wavesObject.AddComponent<EnemyWaypointsActivation>();
			// This finds the Player child made under RealArcherHorse above, so the rider must be
			// built before this line.
			Transform player = GameObject.Find("Player").transform;
			GameObject enemyArrow = EnemyArrow();
			waves.EnemyCollection = new GameObject[7];
			ArcherEnemyAI first = null;
			int[] archersInWave = { 1, 3, 4, 4, 4, 4, 1 };
			for (int i = 0; i < 7; i++)
			{
				waves.EnemyCollection[i] = Inactive(Obj("Wave" + (i + 1), null));
				for (int k = 0; k < archersInWave[i]; k++)
				{
					// Names run EnemyArcher1 for wave 1, then EnemyArcher2, EnemyArcher2_1 and
					// EnemyArcher2_2 for wave 2, and so on.
					string name = "EnemyArcher" + (i + 1) + (k == 0 ? "" : "_" + k);
					// Each further archer in a wave stands 2.5 farther along z: k from 0 to 3
					// gives z 20.5, 23, 25.5 and 28.
					ArcherEnemyAI archer = Archer(name, waves.EnemyCollection[i].transform, archerSpot + new Vector3(0, 0, 2.5f * k), player, enemyArrow);
					// The first archer built is EnemyArcher1 in Wave1, the only one given the
					// intro camera and HUD references.
					if (first == null) first = archer;
				}
			}
			// The intro camera starts hidden at (0, 3, 10) and, like the rider's camera, carries
			// the MainCamera tag.
			first.mycamera = Inactive(Obj("introCam", null, 0, 3, 10));
			first.mycamera.tag = "MainCamera";
			first.mycamera.AddComponent<Camera>();
			first.fireButton = fireButtonHud;
			first.mainCamera = mainCamera;
			first.fakeArcherHorse = fakeArcherHorse;
			// The wave panel starts hidden and holds the Text the waves script writes to.
			waves.wavePanel = Panel("wavePanel", null);
			waves.waveText = Obj("waveText", waves.wavePanel.transform).AddComponent<Text>();
			waves.fade = Inactive(Obj("fade", null));
			waves.player = player.gameObject;
			waves.horse = horseModel;
			waves.mainCamera = mainCamera;

			GameObject horseControl = Obj("HorsePlayerControl", null);
			HorsePlayerControl hpc = horseControl.AddComponent<HorsePlayerControl>();
			// HorsePlayerControl is wired to the same first archer that holds the intro camera.
			hpc.archerEnemyAI = first;
			hpc.mySkin = Skin();
			hpc.TriggerCube = triggerCube;
			hpc.LastPointCube = lastPoint;
			hpc.midPointCube = midPoint;
			hpc.fakeArcherHorse = fakeArcherHorse;
			hpc.fakeArcher = fakeArcher;
			hpc.RealArcherHorse = realHorse;
			hpc.fakeCam = fakeCam;
			hpc.fakeCamPlayer = fakeCamPlayer;
			hpc.Rquiver = quiver;
			hpc.Rbow = bow;
			hpc.RfireButton = fireButtonHud;
		}

		/// <summary>An arrow prefab for the launcher: it flies by its Rigidbody and bursts into an explosion.</summary>
		static GameObject PlayerArrow(string name)
		{
			GameObject arrow = Obj(name, null);
			// The box is long along z, the direction ArrowLogic turns the arrow to face along its
			// flight.
			Box(arrow, new Vector3(0.05f, 0.05f, 0.8f), false);
			// With a Rigidbody present, ArrowLogic lets physics fly the arc and only reads the
			// velocity back each frame.
			arrow.AddComponent<Rigidbody>();
			ArrowLogic logic = arrow.AddComponent<ArrowLogic>();
			logic.hitSound = Clip("arrowHit");
			// Each arrow type gets its own explosion prefab.
			logic.explosion = Engine.Prefab(Obj("explosion", null));
			logic.explosion.AddComponent<ParticleSystem>();
			return Engine.Prefab(arrow);
		}

		/// <summary>The slow-motion camera on a killed archer, made anew for each kill.</summary>
		static GameObject KillCamera()
		{
			// The kill camera is placed at (0, 3, 5) when it is built.
			GameObject cam = Obj("Actioncam", null, 0, 3, 5);
			cam.AddComponent<Camera>();
			cam.AddComponent<camSet>();
			cam.AddComponent<cam>();
			return Engine.Prefab(cam);
		}

		/// <summary>An enemy archer's arrow: flies along its local -X; its collider comes on 0.5 s after it is loosed.</summary>
		static GameObject EnemyArrow()
		{
			GameObject arrow = Obj("ArrowEnemy", null);
			arrow.AddComponent<Renderer>();
			arrow.AddComponent<AudioSource>();
			// The box is long along x to match an arrow that flies along its local X, and it
			// starts disabled.
			Box(arrow, new Vector3(0.8f, 0.05f, 0.05f), false).enabled = false;
			// Gravity is off, so whatever velocity the arrow is given carries it in a straight
			// line.
			arrow.AddComponent<Rigidbody>().useGravity = false;
			EnemyProjectile p = arrow.AddComponent<EnemyProjectile>();
			p.bloodPrefab = Engine.Prefab(Obj("playerBlood", null));
			p.arrowHitPlayer = Clip("arrowHitPlayer");
			p.arrowHitPlayer1 = Clip("arrowHitPlayer1");
			p.playerDeath = Clip("playerDeath");
			return Engine.Prefab(arrow);
		}

		/// <summary>An enemy archer tagged "EnemyArcher1", with its hit box inside its capsule.</summary>
		public static ArcherEnemyAI Archer(string name, Transform parent, Vector3 position, Transform player, GameObject arrowPrefab)
		{
			// The wave parents sit at the origin, so this local position is also the archer's
			// world position.
			GameObject g = Obj(name, parent, position.x, position.y, position.z);
			g.tag = "EnemyArcher1";
			// The archer turns to face the player's position, tilting if their heights differ.
			g.transform.rotation = Quaternion.LookRotation(player.position - position);
			// The capsule has radius 0.5 and height 2, spanning y 0 to 2.
			Capsule(g, 0.5f, 2);
			// The body is kinematic, so hits do not push the archer about.
			g.AddComponent<Rigidbody>().isKinematic = true;
			g.AddComponent<AudioSource>();
			GameObject hitBox = Obj("hitbox", g.transform);
			// Both the capsule and the hit box carry the tag ArrowLogic checks, so an arrow stuck
			// in either sets "ArcherEnemyDeath".
			hitBox.tag = "EnemyArcher1";
			// The box is 0.4 by 1.2 by 0.4 centered at y 1, so it spans y 0.4 to 1.6, inside the
			// capsule.
			Box(hitBox, new Vector3(0.4f, 1.2f, 0.4f), false).center = new Vector3(0, 1, 0);
			ArcherEnemyAI ai = g.AddComponent<ArcherEnemyAI>();
			ai.attackDist = 20;
			ai.model = g.transform;
			ai.enemyForDist = g.transform;
			ai.playerForDist = player;
			// The archer is given an empty array here.
			ai.arrows = new Transform[0];
			ai.moveAnim = AnimClip("ARCH_Walk", 1);
			// A slow draw: its first, turned arrow misses, and a player who shoots steadily clears a wave of four
			// before the second lands.
			ai.attackAnim1 = AnimClip("ARCH_Attack", 8);
			ai.attackAnim2 = AnimClip("ARCH_Attack2", 2);
			ai.attackAnim3 = AnimClip("ARCH_Attack3", 2);
			ai.idleAnim = AnimClip("ARCH_Idle", 1);
			// The same clip objects assigned to the AI become its states, under their own names,
			// alongside the extra death and hit clips.
			Anim(g, ai.moveAnim, ai.attackAnim1, ai.attackAnim2, ai.attackAnim3, ai.idleAnim, AnimClip("ARCH_Dying", 1.5f), "hit1", "fallBack", "fallToFace");
			ai.walkSound = Clip("footStep");
			ai.deathSound = Clip("archerDying");
			ai.arrowEnemyhand = Obj("handArrow", g.transform, 0.3f, 1.4f, 0.3f);
			ai.arrowEnemyhand.AddComponent<Renderer>();
			ai.arrowEnemy = Obj("arrowSpawn", g.transform, 0, 1.4f, 0.8f);
			// A turn of 90 about y maps local +X onto the archer's back (-Z), so an arrow flying
			// along local -X from here heads along the archer's forward direction.
			ai.arrowEnemy.transform.localEulerAngles = new Vector3(0, 90, 0);
			ai.arrowEnemyPrefab = arrowPrefab;
			return ai;
		}

		/// <summary>The rider "archerPlayer1" on the fake horse, riding up the lane beside the field.</summary>
		static void Ride()
		{
			GameObject horse = Obj("Horse", null, 60, 0, 0);
			Anim(horse, "horseGetOn", "horseTwoLegs", Loop("horseWalk"), Loop("horseRun"), Loop("horseIdleShake"));
			horse.AddComponent<AudioSource>();
			// The horse's capsule is a trigger, so it reports contacts without blocking anything.
			Capsule(horse, 0.8f, 2).isTrigger = true;
			GameObject spine = Obj("HorseSpine", horse.transform, 0, 1.5f, 0);
			// The rider is a child of HorseSpine, 1.5 up, so it moves with the horse.
			GameObject rider = Obj("archerPlayer1", spine.transform);
			Anim(rider, "archerHorseGetOn", "archerHorseTwoLegs", Loop("walkHorseBow"), Loop("runHorseBow"), Loop("idleHorseBow"), "archerHorseGetOff", Loop("walkBow"), Loop("runBow"), Loop("crouchBow"), "shoot");
			rider.AddComponent<AudioSource>().clip = Clip("riderSteps");
			Capsule(rider, 0.3f, 1.8f);
			// PlayerMove and HorseSetting each get a reference to the other side: the move script
			// to the horse, and the horse to the move script and the spine.
			PlayerMove move = rider.AddComponent<PlayerMove>();
			move.Horse = horse;
			move.soundrun = Clip("riderRun");
			HorseSetting setting = horse.AddComponent<HorseSetting>();
			setting.playermove = move;
			setting.fakeHorseSpine = spine.transform;
			setting.soundTwoLegs = Clip("horseTwoLegs");
			setting.soundWalk = Clip("hoofWalk");
			setting.soundrun = Clip("hoofRun");
		}
	}
}

// The host part's scenes: what the Unity editor would have saved for the menu and level01 scenes
// and their prefabs. Only the objects, tags, components and field values that the game's scripts
// look up or bind. Art and sound are blank placeholders.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Program.Start calls this before Host.Load("menu"), so "menu" is registered by the time it is
	/// asked for. Menu and Level are passed as methods; they are not run here.
	/// </summary>
	public static void Register()
	{
		Host.Scene("menu", Menu);
		Host.Scene("level01", Level);
	}

	/// <summary>
	/// Builds a bare object at (x, 0, z). The y stays 0 because the stub physics treats the world
	/// as flat ground at y 0 and measures colliders on the x-z plane.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, string tag = "Untagged", float x = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, 0, z);
		return go;
	}

	/// <summary>
	/// Sets active to false and hands the same object back, so it can wrap Make in one expression.
	/// </summary>
	static GameObject Inactive(GameObject go)
	{
		go.active = false;
		return go;
	}

	/// <summary>A 60 x 60 button centred on (x, y) in screen pixels.</summary>
	static GUIQuadObj Quad(string name, Transform parent, float x, float y, string tag = "Untagged")
	{
		// Rect takes the lower-left corner, so the centre is moved back by half of the 60 size.
		// Quad at (240, 100) gives Rect(210, 70, 60, 60), whose center is (240, 100) again, the
		// point Program's "tap NAME" touches.
		GUIQuadObj quad = Make(name, parent, tag).AddComponent<GUIQuadObj>();
		quad.rect = new Rect(x - 30, y - 30, 60, 60);
		return quad;
	}

	static SpriteText Text(GameObject go)
	{
		// Adds the SpriteText to an existing object rather than to a new one, so the script that
		// writes it and the text share that object.
		return go.AddComponent<SpriteText>();
	}

	static void Menu()
	{
		Make("CheckMode").AddComponent<CheckMode>();
		GameObject openFeint = Make("OpenFeint");
		openFeint.AddComponent<OpenFeintController>();
		openFeint.AddComponent<OpenFeintCaller>();
		GameObject music = Make("Music");
		music.AddComponent<AudioSource>();
		Random_music songs = music.AddComponent<Random_music>();
		songs.song01 = new AudioClip("song01", 180);
		songs.song02 = new AudioClip("song02", 180);
		songs.song03 = new AudioClip("song03", 180);
		songs.song04 = new AudioClip("song04", 180);
		Make("Quit").AddComponent<Quit>();

		// The credits and the how-to page come before the menu they open, so their Update sees a
		// touch before the menu does.
		GameObject credits = Make("CreditText");
		credits.AddComponent<Renderer>().enabled = false;
		credit scroll = credits.AddComponent<credit>();
		scroll.mySpriteText = Text(credits);
		howToB howTo = Make("HowTo").AddComponent<howToB>();
		// MainMenu starts inactive. The credit and how-to scripts and the Play button all get it
		// as their GUI field.
		GameObject mainMenu = Inactive(Make("MainMenu"));
		mainMenu.AddComponent<GUIQuadMgr>();
		scroll.GUI = howTo.GUI = mainMenu;
		howTo.ship = Inactive(Make("Ship"));
		GameObject highscore = Make("HighscoreScore");
		highscore.AddComponent<Renderer>().enabled = false;

		GameObject modeMenu = Make("ModeMenu");
		GameObject citySelect = Inactive(Make("CitySelect"));
		GameObject loading = Inactive(Make("Loading"));
		UIPanel cityPanel = citySelect.AddComponent<UIPanel>();
		citySelect.AddComponent<GUIQuadMgr>();
		// The City button is a child of the inactive CitySelect. It gets the inactive Loading
		// object as Load and CitySelect itself as GUIoff.
		start city = Quad("City", citySelect.transform, 240, 100).gameObject.AddComponent<start>();
		city.Load = loading;
		city.GUIoff = citySelect;

		ChooseModeB play = Quad("Play", mainMenu.transform, 240, 160).gameObject.AddComponent<ChooseModeB>();
		creditB creditButton = Quad("Credits", mainMenu.transform, 400, 60).gameObject.AddComponent<creditB>();
		creditButton.creditTXT = credits;
		creditButton.GUI = mainMenu;
		highscoreB highscoreButton = Quad("Highscore", mainMenu.transform, 80, 60).gameObject.AddComponent<highscoreB>();
		highscoreButton.score = highscore;
		highscoreButton.GUI = mainMenu;
		// BuyNow gets its script with no fields set.
		Quad("BuyNow", mainMenu.transform, 240, 60).gameObject.AddComponent<Buy_NowB>();

		// The mode buttons lie above the main menu's, so the tap on Play presses nothing here.
		play.ModeMenu = modeMenu.AddComponent<GUIQuadMgr>();
		play.War = Quad("Warrior", modeMenu.transform, 100, 260);
		play.Ber = Quad("Berserker", modeMenu.transform, 240, 260);
		play.Goo = Quad("God", modeMenu.transform, 380, 260);
		// Each lock quad shares its centre with the button it covers. BerserkerLock and Berserker
		// both get Rect(210, 230, 60, 60), and GodLock and God both get Rect(350, 230, 60, 60).
		play.BerskerLocked = Quad("BerserkerLock", modeMenu.transform, 240, 260);
		play.GodLocked = Quad("GodLock", modeMenu.transform, 380, 260);
		play.BerserkGuiText = Inactive(Make("BerserkerLockText", modeMenu.transform));
		play.GodGuiText = Inactive(Make("GodLockText", modeMenu.transform));
		play.GUI = mainMenu;
		play.Open = cityPanel;
		play.BerskerLocked.gameObject.AddComponent<Mode_Be_Lo>().thisQuad = play.BerskerLocked;
		play.GodLocked.gameObject.AddComponent<Mode_Go_Lo>().thisQuad = play.GodLocked;
		// The mode scripts get different lock texts. Warrior gets both BerserkGuiText and
		// GodGuiText, Berserker gets only GodGuiText, and God gets none. All three get the city
		// panel as CitySelect.
		Mode_Wa warrior = play.War.gameObject.AddComponent<Mode_Wa>();
		warrior.menu = modeMenu;
		warrior.BerSco = play.BerserkGuiText;
		warrior.GodSco = play.GodGuiText;
		warrior.CitySelect = cityPanel;
		Mode_Be berserker = play.Ber.gameObject.AddComponent<Mode_Be>();
		berserker.menu = modeMenu;
		berserker.thisQuad = play.Ber;
		berserker.GodSco = play.GodGuiText;
		berserker.CitySelect = cityPanel;
		Mode_Go god = play.Goo.gameObject.AddComponent<Mode_Go>();
		god.menu = modeMenu;
		god.thisQuad = play.Goo;
		god.CitySelect = cityPanel;
	}

	/// <summary>
	/// In the stub, indexing a clip name that does not exist yet creates its state, so this both
	/// defines and sets up the clip. With WrapMode.Once the stub's IsPlaying turns false after
	/// length seconds.
	/// </summary>
	static void Clip(Animation animation, string name, float length, WrapMode mode = WrapMode.Once)
	{
		animation[name].length = length;
		animation[name].wrapMode = mode;
	}

	/// <summary>Something the Viking picks up by walking into it.</summary>
	static GameObject Item(Component kind)
	{
		// A trigger of radius 1. The stub physics sends OnTriggerEnter when it overlaps a collider
		// whose object has a Rigidbody or CharacterController, as the Viking's object does.
		Collider touch = kind.gameObject.AddComponent<Collider>();
		touch.radius = 1;
		touch.isTrigger = true;
		// Returns what Host.Prefab gives back for the object; callers hand that on as a bonus.
		return Host.Prefab(kind.gameObject);
	}

	static void SpriteAnimation(string path, bool loop)
	{
		// The name is the part of the path after the first slash, so "spriteAnimations/blood"
		// gives "blood". A path without a slash keeps its whole text, since IndexOf gives -1 and
		// -1 + 1 is 0.
		GameObject go = Make(path.Substring(path.IndexOf('/') + 1));
		go.AddComponent<Renderer>();
		spriteAnimationPlayLoop frames = go.AddComponent<spriteAnimationPlayLoop>();
		frames.objSpriteRender = go;
		// Frames 1 to 8 at a rate of 20. Of the two callers, only the house fire passes loop as
		// true.
		frames.AnimationMin = 1;
		frames.AnimationMax = 8;
		frames.animationFrameRate = 20;
		frames.loop = loop;
		Host.Prefab(go, path);
	}

	static SimpleAiMunk Enemy(string path, string mesh, float points, float health, GameObject skull)
	{
		// Named the same way as in SpriteAnimation and tagged "Enemy". The mesh is a separate
		// child object that carries the Renderer.
		GameObject go = Make(path.Substring(path.IndexOf('/') + 1), null, "Enemy");
		Make(mesh, go.transform).AddComponent<Renderer>();
		Animation animation = go.AddComponent<Animation>();
		Clip(animation, "walk", 1, WrapMode.Loop);
		Clip(animation, "escape", 1, WrapMode.Loop);
		Clip(animation, "idle", 1, WrapMode.Loop);
		// Attack, hurt and the four deaths use Once; walk, escape and idle loop.
		Clip(animation, "attack", 1);
		Clip(animation, "hurt", 0.5f);
		foreach (string death in new string[] { "death01", "death02", "death03", "death04" })
			Clip(animation, death, 2);
		// Gravity is off, so the stub's Physics.Step moves the body only by the velocity it is
		// given.
		go.AddComponent<Rigidbody>().useGravity = false;
		go.AddComponent<Collider>().radius = 1.2f;
		SimpleAiMunk ai = go.AddComponent<SimpleAiMunk>();
		ai.audioSourceVoice = go.AddComponent<AudioSource>();
		ai.audioSourceWeapon = go.AddComponent<AudioSource>();
		// All six scream fields point at the same clip.
		ai.aghhh = ai.aghhh2 = ai.aghhh3 = ai.aghhh4 = ai.aghhh5 = ai.aghhh6 = new AudioClip("aghhh", 0.5f);
		ai.hit = new AudioClip("hit", 0.3f);
		ai.points = points;
		ai.health = health;
		ai.bonus = skull;
		Host.Prefab(go, path);
		// Returned so that Level can set the attack kind and other extras on each enemy.
		return ai;
	}

	static void Level()
	{
		// Prefabs first: they are assets, never live, so ResourceLoader stays the first object.
		Host.Prefab(Make("BloodSplat"), "ParticleFX/BloodSplat");
		Host.Prefab(Make("BloodSplatSmall"), "ParticleFX/BloodSplatSmall");
		Host.Prefab(Make("EnemyDeath").AddComponent<ragdollDisapear>().gameObject, "ParticleFX/EnemyDeath");
		SpriteAnimation("spriteAnimations/blood", false);
		SpriteAnimation("spriteAnimations/fire animation house", true);
		// The skull is the bonus of every enemy made through Enemy; the health item below becomes
		// the cow's bonus.
		GameObject skull = Item(Make("skull").AddComponent<skullItem>());
		GameObject health = Item(Make("healthItem").AddComponent<healthItem>());

		GameObject arrow = Make("arrow");
		arrow.AddComponent<Arrow>();
		// The arrow's trigger has radius 0.3. The archer receives the arrow's Rigidbody, not its
		// object, as projectile.
		Collider arrowTip = arrow.AddComponent<Collider>();
		arrowTip.radius = 0.3f;
		arrowTip.isTrigger = true;
		Rigidbody arrowBody = arrow.AddComponent<Rigidbody>();
		Host.Prefab(arrow);

		Enemy("Enemies/peasantAttacker", "munk", 100, 40, skull).AttackMunk = true;
		SimpleAiMunk knight = Enemy("Enemies/knight", "knight", 300, 80, skull);
		knight.AttackKnight = knight.canCharge = true;
		SimpleAiMunk archer = Enemy("Enemies/archer", "archer", 200, 40, skull);
		archer.AttackArcher = true;
		archer.projectile = arrowBody;
		// The bow is made as a child of the archer before it is passed to Host.Prefab, then placed
		// at (0.5, 1.5, 0.5) relative to the archer.
		archer.bow = Host.Prefab(Make("bow", archer.transform)).transform;
		archer.bow.localPosition = new Vector3(0.5f, 1.5f, 0.5f);
		// Points and health by kind: peasant 100 and 40, archer 200 and 40, knight 300 and 80,
		// Fenris 1000 and 150.
		Enemy("Enemies/fenris", "fenrisulv01", 1000, 150, skull).fenris = true;

		// The cow is built without Enemy, so it has no Animation or audio, and its Rigidbody keeps
		// gravity. In the stub's Physics.Step a body at y 0 gets a velocity y of -9.81 × dt, so
		// its next position falls below 0. It is then put back at y 0, with its whole velocity, x
		// and z included, set to zero.
		GameObject cow = Make("cow", null, "Enemy");
		cow.AddComponent<Rigidbody>();
		cow.AddComponent<Collider>().radius = 1.2f;
		SimpleAiMunk cowAi = cow.AddComponent<SimpleAiMunk>();
		cowAi.isCow = true;
		cowAi.points = 50;
		cowAi.bonus = health;
		Host.Prefab(cow);

		// One breakable box per power, with the enum name in the names. Sword gives the object
		// "powerSword" and the box path "Props/box01Sword_obstacle". Each box is tagged "Enemy"
		// and has its power item as bonus.
		foreach (SpecialPower.powerType power in new SpecialPower.powerType[] { SpecialPower.powerType.Sword, SpecialPower.powerType.Hammer, SpecialPower.powerType.Tramble, SpecialPower.powerType.Axe })
		{
			SpecialPower bonus = Make("power" + power).AddComponent<SpecialPower>();
			bonus.chosenPower = power;
			GameObject box = Make("box01" + power + "_obstacle", null, "Enemy");
			box.AddComponent<Rigidbody>();
			box.AddComponent<Collider>().radius = 1;
			SimpleAiMunk boxAi = box.AddComponent<SimpleAiMunk>();
			boxAi.isBox = true;
			boxAi.bonus = Item(bonus);
			Host.Prefab(box, "Props/box01" + power + "_obstacle");
		}

		GameObject playerDeath = Host.Prefab(Make("parPlayerDeath").AddComponent<vikingDisapear>().gameObject);
		GameObject hammerBang = Make("HammerBang");
		hammerBang.AddComponent<ParticleEmitter>();
		ParticleHammer bang = hammerBang.AddComponent<ParticleHammer>();
		bang.waitTime = 1;
		// The child emitter starts with emit off, while the parent's emitter keeps the default of
		// on.
		bang.boom01 = Make("boom01", hammerBang.transform).AddComponent<ParticleEmitter>();
		bang.boom01.emit = false;
		Host.Prefab(hammerBang);
		GameObject tramble = Host.Prefab(Make("Tramble"));

		// The scene itself.
		Make("ResourceLoader").AddComponent<ResourceLoader>().Cow = cow;
		Make("killCow").AddComponent<killCow>().Cow = cow;

		GameObject score = Make("score", null, "score");
		ScoreScript scoreScript = score.AddComponent<ScoreScript>();
		scoreScript.ScoreWrite = Text(score);
		// With its defaults the controller spawns a cow every 15 seconds, the first at 15 seconds,
		// and spawns none while its count is at 2 or more.
		score.AddComponent<CowSpawnPointController>().cow = cow;

		Joystick joystick = Make("Joystick").AddComponent<Joystick>();
		// The joystick takes the 120 by 120 square in the bottom-left corner of the stub's 480 by
		// 320 screen.
		joystick.rect = new Rect(0, 0, 120, 120);
		Camera levelCamera = Make("Main Camera").AddComponent<Camera>();

		// Tagged "Viking" because AttackButton and CowSpawnPointController find him with
		// FindWithTag. His CharacterController makes him a moving collider, so item triggers fire
		// on him.
		GameObject viking = Make("Viking", null, "Viking");
		CharacterController body = viking.AddComponent<CharacterController>();
		body.radius = 1;
		Animation moves = viking.AddComponent<Animation>();
		Clip(moves, "idle", 1, WrapMode.Loop);
		Clip(moves, "walk", 1, WrapMode.Loop);
		Clip(moves, "melee", 0.5f);
		// These lengths equal the animationTime given to the HUD buttons below: roar 1, melee 0.5,
		// round 2.5, hammer 1.6, tramble 5.
		Clip(moves, "round", 2.5f);
		Clip(moves, "roar", 1);
		Clip(moves, "hammer", 1.6f);
		Clip(moves, "tramble", 5);
		VikingJoystickControle control = viking.AddComponent<VikingJoystickControle>();
		control.speed = 8;
		control.moveJoystick = joystick;
		control.cameraTransform = levelCamera.transform;
		control.Cam = levelCamera;
		control.thisTransform = viking.transform;
		control.character = body;
		control.parPlayerDeath = playerDeath;
		control.HammerBang = hammerBang;
		control.Tramble = tramble;
		// The axe starts active; the other weapons and the fire effects start inactive.
		control.Axe = Make("VikingAxe", viking.transform);
		control.Hammer = Inactive(Make("VikingHammer", viking.transform));
		control.BigSword = Inactive(Make("VikingBigSword", viking.transform));
		control.Flame = Inactive(Make("VikingFlame", viking.transform));
		control.Fire = Inactive(Make("VikingFire", viking.transform));
		control.FireTrail = Inactive(Make("VikingFireTrail", viking.transform));

		GameObject hud = Make("HUD");
		hud.AddComponent<GUIQuadMgr>();
		// Roar at (350, 50) covers Rect(320, 20, 60, 60). The roar quad carries both an
		// AttackButton and a RoarCoolDown, which share thisObj.
		AttackButton roar = Button(hud, "Roar", "GuiRoar", 350, 50, "roar", 1);
		RoarCoolDown coolDown = roar.gameObject.AddComponent<RoarCoolDown>();
		coolDown.thisObj = roar.thisObj;
		coolDown.counter = Text(Make("RoarCounter", hud.transform));
		Button(hud, "Melee", "GuiMelee", 430, 50, "melee", 0.5f);
		Button(hud, "SpinAxe", "GuiRoundAxe", 430, 130, "round", 2.5f);
		Button(hud, "Hammer", "GuiHammer", 350, 130, "hammer", 1.6f);
		Button(hud, "Tramble", "GuiTramble", 270, 50, "tramble", 5);

		// Both overlays start hidden. GuiBlood.Hit enables a renderer while health is below its
		// showBelow, so health 45 shows Blood60 only and health 20 shows both.
		Make("health", null, "health").AddComponent<HealthScript>();
		GameObject blood = Make("Blood60", null, "blood");
		blood.AddComponent<Renderer>().enabled = false;
		blood.AddComponent<GuiBlood>().showBelow = 60;
		blood = Make("Blood30", null, "blood");
		blood.AddComponent<Renderer>().enabled = false;
		blood.AddComponent<GuiBlood>().showBelow = 30;
		GameObject combo = Make("ComboCounter");
		combo.AddComponent<ComboCounter>().counterText = Text(combo);

		// Enemies come in at spawn points between the Viking and the woods at the level's edge,
		// where they leave through the escape points.
		for (int i = 0; i < 6; i++)
			Make("SpawnPoint", null, "Untagged", 25 * Sin(60 * i + 30), 25 * Cos(60 * i + 30)).AddComponent<SpawnPoint>();
		// The six enemy spawn points above sit at radius 25 and angles 30, 90 and so on to 330
		// degrees, the first at about (12.5, 0, 21.65). The three cow points lie at radius 15 and
		// angles 0, 120 and 240 degrees, the first at (0, 0, 15).
		for (int i = 0; i < 3; i++)
			Make("CowSpawnPoint", null, "Untagged", 15 * Sin(120 * i), 15 * Cos(120 * i)).AddComponent<CowSpawnPoint>();
		for (int i = 0; i < 7; i++)
		{
			// Seven woods triggers of radius 5 sit at radius 40, 360/7 degrees (about 51.4) apart.
			// Each holds a child escape marker at its own position, named and tagged Escape01 to
			// Escape07.
			GameObject woods = Make("woods", null, "woods", 40 * Sin(360f / 7 * i), 40 * Cos(360f / 7 * i));
			Collider edge = woods.AddComponent<Collider>();
			edge.radius = 5;
			edge.isTrigger = true;
			Make("Escape0" + (i + 1), woods.transform, "Escape0" + (i + 1), woods.transform.position.x, woods.transform.position.z);
		}
		// Bare objects with only a name and a tag.
		Make("bloodplane", null, "bloodplane");
		Make("Pause", null, "Pause");

		GameObject endCamera = Make("EndCam", null, "EndCam");
		// The end camera starts disabled. EndCam.ChangCam turns the level camera off and this one
		// on, and it activates the inactive death screen.
		endCamera.AddComponent<Camera>().enabled = false;
		EndCam end = endCamera.AddComponent<EndCam>();
		end.levelCamera = levelCamera;
		GameObject deathScreen = Inactive(Make("YouDied"));
		end.youDied = deathScreen.AddComponent<YouDied>();
		// DeathText starts inactive, yet the SpriteText on it is YouDied's mySpriteText.
		end.youDied.mySpriteText01 = Inactive(Make("DeathText", deathScreen.transform));
		end.youDied.mySpriteText = Text(end.youDied.mySpriteText01);
		ToMenu toMenu = deathScreen.AddComponent<ToMenu>();
		toMenu.GUI = hud;
		toMenu.youDied = deathScreen;
		Make("Highscore_endcam", null, "Highscore_endcam");
	}

	/// <summary>
	/// Makes a HUD quad with the given tag and an AttackButton that, when touched, passes attack
	/// and time to the Viking's Attack.
	/// </summary>
	static AttackButton Button(GameObject hud, string name, string tag, float x, float y, string attack, float time)
	{
		GUIQuadObj quad = Quad(name, hud.transform, x, y, tag);
		AttackButton button = quad.gameObject.AddComponent<AttackButton>();
		button.thisObj = quad;
		button.attackName = attack;
		button.animationTime = time;
		return button;
	}

	/// <summary>
	/// Converts degrees to radians first, so Sin(30) is sin(π/6), which is 0.5.
	/// </summary>
	static float Sin(float degrees) { return (float)System.Math.Sin(degrees * System.Math.PI / 180); }
	static float Cos(float degrees) { return (float)System.Math.Cos(degrees * System.Math.PI / 180); }
}

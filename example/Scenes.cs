/*
 * Builds each scene in code when the engine asks for it by name. Every scene starts with a tagged
 * orthographic main camera that carries the global state manager. The helpers below make
 * positioned objects, boxes with a sized collider, text labels, prefabs kept out of the scene, and
 * named clips, textures and materials. Scene-specific methods wire these into the game components'
 * fields. A clip's length sets how long an AudioSource counts as playing after Play.
 */
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public static void Build(string name)
	{
		Debug.Log("-- scene " + name + " --");
		// The camera sits 50 units up and looks down. With orthographicSize 6 on the default
		// 1280x768 screen, one pixel is 12/768 = 0.015625 units, so the view is about 20 units
		// wide and 12 deep.
		var camera = Make("Main Camera", 0f, 50f, 0f);
		// Camera.main finds the camera through this tag, and Look in Program depends on it.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = 6f;
		camera.AddComponent<GlobalGameStateManager>();
		// "level_Selection_ep2" yields episode 2 from the characters after the first 18. Any other
		// name is a level whose number follows the first six characters, so "level_7" gives 7. A
		// name that does not fit throws FormatException from int.Parse.
		if (name == "MainMenu")
			MainMenu();
		else if (name == "WorldSelection")
			WorldSelection();
		else if (name.StartsWith("level_Selection_ep"))
			LevelSelection(int.Parse(name.Substring(18)));
		else
			Level(int.Parse(name.Substring(6)));
	}

	static void MainMenu()
	{
		var menu = Make("Menu", 0f, 0f, 0f);
		menu.AddComponent<AudioSource>();
		menu.AddComponent<MenuController>().tap = Clip("tap", 0.3f);
		// Box takes a position, then the collider's width, height and depth.
		Label(Box("Button_1", 0f, 1f, 0f, 4f, 1f, 1.5f), "Play");
		Label(Box("Button_2", 0f, 1f, -2.5f, 4f, 1f, 1.5f), "Quit");
		// The spawner gets the Crow prefab with a 2x4 tile sheet and its matching explosion.
		var spawner = Make("CrowSpawner", 0f, 8f, 0f).AddComponent<NPCSpawner>();
		spawner.objectToSpawn = Creature("Crow", 2, 4);
		spawner.explosionFx = Explosion("CrowExplosion");
	}

	static void WorldSelection()
	{
		var worlds = Make("Worlds", 0f, 0f, 0f).AddComponent<WorldsManager>();
		var strip = Make("Strip", 0f, 0f, 0f);
		var mover = strip.AddComponent<MainMover>();
		// There are six slots for buttons, locks and medal labels. The loop runs seven times, and
		// the seventh pass adds the "Coming Soon" label.
		worlds.worldButtons = new GameObject[6];
		worlds.worldLocks = new GameObject[6];
		worlds.medalTextLable = new GameObject[6];
		for (int i = 0; i < 7; i++)
		{
			if (i < 6)
			{
				// Slots are 9 units apart along x on the strip. At 0.015625 units per pixel, x 9
				// lands at screen x 1216 and x 18 lands off screen while the strip stays at the
				// origin.
				worlds.worldButtons[i] = Box("ep_" + (i + 1) + "_button", 9f * i, 1f, 0f, 1f, 1f, 1f, strip.transform);
				worlds.worldButtons[i].transform.localScale = new Vector3(6f, 0.01f, 6f);
				worlds.medalTextLable[i] = Label(Make("medals_" + (i + 1), 9f * i, 3f, -3.5f, strip.transform), "");
			}
			else
				Label(Make("coming_soon", 9f * i, 1f, 0f, strip.transform), "Coming Soon...");
			// Locks start at the second slot, so worldLocks[0] is lock_2 and worldLocks[5] is
			// lock_7, which covers the Coming Soon slot.
			if (i > 0)
				worlds.worldLocks[i - 1] = Box("lock_" + (i + 1), 9f * i, 2f, 0f, 6f, 1f, 6f, strip.transform);
		}
		mover.bulb = Box("Bulb", 0f, 1f, -5f, 0.5f, 0.1f, 0.5f);
		mover.bulb.GetComponent<Collider>().enabled = false;
		// There are seven bulb positions, one for each slot on the strip, including Coming Soon.
		mover.bulbPositions = new[] { -3f, -2f, -1f, 0f, 1f, 2f, 3f };
		mover.levelTitle = Label(Make("LevelTitle", 0f, 1f, 4.5f), "");
		var clicker = Make("Clicker", 0f, 0f, 0f);
		clicker.AddComponent<AudioSource>();
		clicker.AddComponent<WorldSelectionButtons>().clickSfx = Clip("click", 0.3f);
		Label(Make("MedalTotal", 7f, 1f, 5f), "").AddComponent<MedalCounter>();
		Label(Make("PlayTime", -6f, 1f, 5f), "").AddComponent<GameTimePassed>();
	}

	static void LevelSelection(int episode)
	{
		var levels = Make("Levels", 0f, 0f, 0f);
		levels.AddComponent<AudioSource>();
		levels.AddComponent<LevelButtonManager>().clickSfx = Clip("click", 0.3f);
		// All five buttons share these two materials.
		Material on = Mat("medalOn"), off = Mat("medalOff");
		for (int i = 0; i < 5; i++)
		{
			// Each episode holds five levels: in episode 2, i = 0 gives level 6 and i = 4 gives
			// level 10.
			int level = 5 * (episode - 1) + i + 1;
			// Buttons run from x -8 to x 8 in steps of 4, which is screen x 128 to 1152.
			var button = Box("__button_" + level, -8f + 4f * i, 1f, 0f, 2f, 0.1f, 2f);
			// Only the middle button, at x 0, is left without FixButtonPositionOnAllResolutions.
			if (i != 2)
				button.AddComponent<FixButtonPositionOnAllResolutions>();
			var state = button.AddComponent<ButtonStateSelector>();
			state.buttonIndex = level;
			state.buttonTapObject = button;
			state.buttonTextObject = Label(Make("text_" + level, 0f, 0.5f, 0.3f, button.transform), level.ToString());
			// The medal child has only a Renderer and no collider, so it is not a Box.
			state.medalTrophy = Make("medal_" + level, 0.6f, 0.5f, -0.6f, button.transform);
			state.medalTrophy.AddComponent<Renderer>();
			state.medalOnMat = on;
			state.medalOffMat = off;
		}
	}

	static void Level(int number)
	{
		// The bomb is a prefab outside the scene. Its collider is a thin 0.8 by 0.8 slab raised
		// 3.2 units above its origin.
		var bomb = Prefab("Bomb");
		bomb.AddComponent<Renderer>();
		bomb.AddComponent<AudioSource>();
		var bombCollider = bomb.AddComponent<Collider>();
		bombCollider.center = new Vector3(0f, 3.2f, 0f);
		bombCollider.size = new Vector3(0.8f, 0.2f, 0.8f);
		// The bomb and the TNT crate below share this one particle prefab.
		var explosion = Particles("Explosion");
		bomb.AddComponent<BombScript>().explosionFX = explosion;
		var manager = Make("GameManager", 0f, 8f, 0f).AddComponent<gameManager>();
		manager.bombObject = bomb;
		manager.checkerBoard = Make("checkerBoard", 0f, 6f, 0f);
		manager.checkerBoard.AddComponent<Renderer>();
		manager.bombBtnObject = Box("_bomb", 5.75f, 1f, -3.8f, 1.2f, 1f, 1.2f);
		// The tag lets code find the counter label without holding a field for it.
		Label(Make("bombCounter", 6.6f, 1.6f, -4.5f), "").tag = "bombCounterText";
		Box("_tnt", 8f, 1f, -3.8f, 1.2f, 1f, 1.2f);
		manager.npc = new[] { Creature("Crow", 2, 4), Creature("Fly", 2, 1), Creature("Alien", 1, 1), Creature("Candy", 6, 3) };
		manager.explosionFx = new[] { Explosion("CrowExplosion"), Explosion("FlyExplosion"), Explosion("CandyExplosion"), Explosion("AlienExplosion") };

		// The sidebar's child boxes are placed relative to this point, which sits at screen x
		// 105.6.
		var sidebar = Make("Sidebar", -8.35f, 5f, 0f);
		manager.pauseManager = sidebar;
		var hud = sidebar.AddComponent<HudManagaer>();
		hud.pausePlane = Make("pausePlane", 0f, 4f, 0f);
		hud.pausePlane.AddComponent<Renderer>();
		// Index 0 is the sound-on texture and index 1 the sound-off one.
		hud.soundBtnTextures = new[] { Tex("soundOn"), Tex("soundOff") };
		Box("_pauseHUD", 1f, 0f, 4.8f, 1.2f, 0.5f, 1.2f, sidebar.transform);
		Box("_replay", -2.5f, 0f, 2f, 1.5f, 0.5f, 1.5f, sidebar.transform);
		hud.soundButton = Box("_sound", -2.5f, 0f, 0f, 1.5f, 0.5f, 1.5f, sidebar.transform);
		Box("_menu", -2.5f, 0f, -2f, 1.5f, 0.5f, 1.5f, sidebar.transform);
		Label(Make("LevelNumber", 4f, 1f, 5.2f), "").AddComponent<HUDlevelObjectives>().iconIndex = 1;
		Label(Make("BombsForMedal", 6f, 1f, 5.2f), "").AddComponent<HUDlevelObjectives>().iconIndex = 2;

		// At z -13, the win plane's screen y is -13 / 0.015625 + 384 = -448, so Look does not list
		// it while it stays here.
		var winPlane = Make("WinPlane", 0f, 9f, -13f);
		winPlane.AddComponent<Renderer>();
		winPlane.AddComponent<AudioSource>();
		winPlane.AddComponent<NextLevelButton>();
		var win = winPlane.AddComponent<WinLevelPlane>();
		win.medal = Make("medal", 0f, 0.5f, 2f, winPlane.transform);
		win.medal.AddComponent<Renderer>();
		win.boomFx = Clip("boom", 1f);
		win.particleFx = Particles("MedalParticles");
		Label(Box("nextLevelBtn", 3f, 1f, -2f, 2f, 0.2f, 1.2f, winPlane.transform), "Next");
		Label(Box("chooseLevelBtn", 0f, 1f, -2f, 2f, 0.2f, 1.2f, winPlane.transform), "Levels");
		Label(Box("reloadBtn", -3f, 1f, -2f, 2f, 0.2f, 1.2f, winPlane.transform), "Again");
		var gameOver = Make("GameOver", 0f, 9f, 0f).AddComponent<GameOverText>();
		gameOver.backTrail = Make("backTrail", 0f, 0f, 0f, gameOver.transform);
		gameOver.backTrail.AddComponent<Renderer>();
		gameOver.loseText = Label(Make("loseText", 0f, 0.5f, 0f, gameOver.transform), "");
		// At y 20 the fader sits above every other object, closer to the camera at 50.
		Make("StartFader", 0f, 20f, 0f).AddComponent<Renderer>().gameObject.AddComponent<StartFaderPlane>();

		// The water and every creature AI share this single splash prefab.
		var splash = Prefab("WaterSplash");
		splash.AddComponent<Renderer>();
		splash.AddComponent<WaterSplash>();
		// The water is a 20-unit-wide trigger strip along the near edge at z -5.6.
		var water = Box("Water", 0f, 1f, -5.6f, 20f, 4f, 0.8f);
		water.tag = "waterLevel";
		water.GetComponent<Collider>().isTrigger = true;
		water.AddComponent<WaterLevel>().waterSplash = splash;
		// Index 0 is calm and index 1 alarmed. The bad guy, its face and the good guy all share
		// this array.
		var attitudes = new[] { Tex("calm"), Tex("alarmed") };

		var badguy = Body("Badguy", -3f, 0f, "monster");
		var badguyAI = Monster(badguy, splash);
		badguy.AddComponent<ScareTextureManager>().attitudeTextures = attitudes;
		// Sfx kind 0 turns on the pech flag, on top of the ouch effect that Monster already gave
		// this AI.
		badguyAI.pechSfxObj = Sfx("PechSfx", 0);
		var face = Make("BadguyFace", 0f, 0.6f, 0f, badguy.transform);
		face.AddComponent<Renderer>();
		face.AddComponent<BreathAnimation>().attitudeTextures = attitudes;
		// The shadow is a separate root object, not a child. It is linked to the bad guy only
		// through FollowParent and a fixed offset.
		var follower = Make("BadguyShadow", 0f, 0f, 0f).AddComponent<FollowParent>();
		follower.gameObject.AddComponent<Renderer>();
		follower.targetToFollow = badguy;
		follower.offset = new Vector3(0f, 0.5f, 1.2f);

		Monster(Body("Patroller", -1f, 1.5f, "monster"), splash).gameObject.AddComponent<MonsterMovement>();
		// Direction changers stand at x -2.6 and x 0.6 on the patroller's row, z 1.5, on either
		// side of its start at x -1.
		foreach (float x in new[] { -2.6f, 0.6f })
		{
			var changer = Box("dirChanger", x, 1f, 1.5f, 0.2f, 4f, 1f);
			changer.tag = "dirChanger";
			changer.GetComponent<Collider>().isTrigger = true;
		}
		var gas = Body("GasMonster", -2f, -1.6f, "monster");
		gas.AddComponent<BadGuy_Gas>().gasPower = 5f;
		// A mass of 5 / 9.81 ≈ 0.51 gives a weight of 0.51 × 9.81 = 5, equal to gasPower.
		gas.GetComponent<Rigidbody>().mass = 5f / 9.81f;
		var bigMouth = Body("BigMouth", -0.5f, -1.2f, "monster");
		// Only the AI's side effects are needed here, so the returned BadguyAI is not kept.
		Monster(bigMouth, splash);
		var sleeping = Make("BigMouthSleep", 0f, 0.6f, 0f, bigMouth.transform);
		sleeping.AddComponent<Renderer>();
		bigMouth.AddComponent<BigMouthScareManager>().childTexture = sleeping;

		var crate = Body("TntCrate", 0.6f, -0.4f, "Untagged");
		crate.AddComponent<ForceSleep>();
		crate.AddComponent<TntCrate>().explosionFX = explosion;
		var box = Body("Box", 2.6f, 1.2f, "dropable");
		box.AddComponent<ForceSleep>();
		box.AddComponent<BoxRandomMaterial>().boxMaterials = new[] { Mat("wood"), Mat("metal") };
		box.AddComponent<OutOfLevelBoundsDestroyer>();
		var stand = Body("RotatorStand", 4.5f, -1.5f, "Untagged");
		stand.AddComponent<RotatorStand>();
		// The stand is its own pivot.
		stand.AddComponent<AutomaticRotator>().pivot = stand;

		var goodguy = Body("Goodguy", 6f, 2.5f, "goodguy");
		var goodguyAI = goodguy.AddComponent<GoodguyAI>();
		goodguyAI.startSleep = true;
		goodguyAI.attitudeTextures = attitudes;
		goodguyAI.deathSfxObj = Sfx("DeathSfx", 2);
		goodguyAI.waterSplash = splash;
		var eyes = Make("GoodguyEyes", 0f, 0.6f, 0.2f, goodguy.transform);
		eyes.AddComponent<Renderer>();
		var blink = eyes.AddComponent<AnimatedAtlasWithDelay>();
		// A 4 by 2 atlas holds eight frames.
		blink.uvAnimationTileX = 4;
		blink.uvAnimationTileY = 2;
		Make("Spinner", 7f, 1f, 4f).AddComponent<Renderer>().gameObject.AddComponent<SpinnerRotator>();

		// The tutorial pieces exist only in level 1.
		if (number == 1)
		{
			var tutorial = Make("Tutorial", 7.12f, 3f, -2.49f).AddComponent<TutorialManager>();
			tutorial.arrow = Make("arrow", 0.5f, 0f, 0.5f, tutorial.transform);
			tutorial.circle = Make("circle", -1.37f, 0f, -1.31f, tutorial.transform);
			tutorial.finger = Make("finger", 0f, 0f, 0f, tutorial.transform);
			tutorial.finger2 = Make("finger2", 0.38f, 0f, -0.81f, tutorial.transform);
			tutorial.bombIcon = Make("bombIcon", -1.37f, 0.1f, -1.31f, tutorial.transform);
			foreach (var part in new[] { tutorial.arrow, tutorial.circle, tutorial.finger, tutorial.finger2, tutorial.bombIcon })
				part.AddComponent<Renderer>();
		}
	}

	/// <summary>
	/// A body is a 1x2x1 box at height 1, placed at x and z on the board, with the given tag and a
	/// Rigidbody.
	/// </summary>
	static GameObject Body(string name, float x, float z, string tag)
	{
		var body = Box(name, x, 1f, z, 1f, 2f, 1f);
		body.tag = tag;
		body.AddComponent<Rigidbody>();
		return body;
	}

	/// <summary>
	/// Each call builds a new OuchSfx prefab, so no two monsters share one.
	/// </summary>
	static BadguyAI Monster(GameObject body, GameObject splash)
	{
		var ai = body.AddComponent<BadguyAI>();
		ai.startSleep = true;
		ai.ouchSfxObj = Sfx("OuchSfx", 1);
		ai.waterSplash = splash;
		return ai;
	}

	/// <summary>
	/// Kinds 0, 1 and 2 turn on pech, ouch or death respectively; any other kind turns none on. All
	/// three clip arrays are filled whatever the kind.
	/// </summary>
	static GameObject Sfx(string name, int kind)
	{
		var sfx = Prefab(name);
		sfx.AddComponent<AudioSource>();
		var manager = sfx.AddComponent<SfxManager>();
		manager.playPech = kind == 0;
		manager.playOuch = kind == 1;
		manager.playDeath = kind == 2;
		manager.pechSfx = new[] { Clip("pech", 0.5f) };
		manager.ouchSfx = new[] { Clip("ouch", 0.6f) };
		manager.deathSfx = new[] { Clip("death", 0.8f) };
		return sfx;
	}

	static GameObject Creature(string name, int tileX, int tileY)
	{
		var creature = Prefab(name);
		// The texture is named after the creature. The collider's size is left as it is, unlike
		// Box.
		creature.AddComponent<Renderer>().material.mainTexture = Tex(name);
		creature.AddComponent<Collider>();
		var animator = creature.AddComponent<NPCAnimator>();
		animator.tileX = tileX;
		animator.tileY = tileY;
		return creature;
	}

	static GameObject Explosion(string name)
	{
		var explosion = Prefab(name);
		explosion.AddComponent<Renderer>();
		var animation = explosion.AddComponent<NPCExplosion>();
		animation.tileX = 4;
		animation.tileY = 2;
		return explosion;
	}

	static GameObject Particles(string name)
	{
		var particles = Prefab(name);
		particles.AddComponent<Renderer>();
		particles.AddComponent<ParticleDestroyer>();
		return particles;
	}

	/// <summary>
	/// The new object first registers in the scene, then Engine.Prefab removes it and its children.
	/// It therefore gets no messages and Look never lists it.
	/// </summary>
	static GameObject Prefab(string name) => Engine.Prefab(new GameObject(name));

	static GameObject Make(string name, float x, float y, float z, Transform parent = null)
	{
		var go = new GameObject(name);
		// The parent is set before the position, so x, y and z are local to the parent when one is
		// given.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Box(string name, float x, float y, float z, float width, float height, float depth, Transform parent = null)
	{
		var go = Make(name, x, y, z, parent);
		go.AddComponent<Renderer>();
		go.AddComponent<Collider>().size = new Vector3(width, height, depth);
		return go;
	}

	static GameObject Label(GameObject go, string text)
	{
		go.AddComponent<TextMesh>().text = text;
		// A Renderer is added only when none exists, so a Box keeps its single one.
		if (go.GetComponent<Renderer>() == null)
			go.AddComponent<Renderer>();
		return go;
	}

	/// <summary>
	/// The length decides how long an AudioSource counts as playing after Play.
	/// </summary>
	static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };
	static Texture2D Tex(string name) => new Texture2D { name = name };
	static Material Mat(string name) => new Material { name = name };
}

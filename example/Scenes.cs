/*
 * Fills Host.Scenes with one builder per scene name, so loading a name runs the matching method,
 * which creates that scene's objects by name. The builders are made of small helpers: Obj and
 * Prefab place an object at an offset from its parent's position, Sprite, Text, Box and Button add
 * components, and Child picks Prefab or Obj depending on the parent. Level and Resistenza both
 * start with PlayScene, which adds the Timer, camera, pause controls, player and body fragments,
 * and then add their own pieces. Whatever the scripts need later, such as frames, clips and prefab
 * references, is set on public fields of the components added here.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds, in code, the objects of each scene that the scripts look up by name, with their
/// components, fields, children and prefabs. Art is a blank placeholder: sprites and clips only
/// have names.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Sets how many Level_n scenes are registered, and Level sends the last of them back to the
	/// Menu.
	/// </summary>
	public const int LevelCount = 30;

	/// <summary>Registers every scene for Application.LoadLevel; rankUrl is the score server's address.</summary>
	public static void Register(string rankUrl)
	{
		Host.Scenes["Menu"] = Menu;
		Host.Scenes["Level_Selection"] = LevelSelection;
		for (int n = 1; n <= LevelCount; n++)
		{
			// A for loop has one variable shared by all its iterations, so capturing n itself
			// would make every lambda build Level(31); this copy gives each lambda its own number.
			int level = n;
			Host.Scenes["Level_" + n] = () => Level(level);
		}
		Host.Scenes["Resistenza"] = Resistenza;
		Host.Scenes["Punteggi_Online"] = () => PunteggiOnline(rankUrl);
	}

	// ---- helpers ----

	static GameObject Obj(string name, float x, float y, GameObject parent = null, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		// The offset is added to the parent's world position, so Obj("pausa", 16, 8, cam, 10)
		// under the camera at (0, 0, -10) lands at (16, 8, 0).
		go.transform.position = (parent == null ? Vector3.zero : parent.transform.position) + new Vector3(x, y, z);
		return go;
	}

	static GameObject Prefab(string name, float x = 0, float y = 0, GameObject parent = null)
	{
		GameObject go = Host.Prefab(name, parent);
		// Uses the same offset rule as Obj, but Host.Prefab both creates the object and attaches
		// it to the parent.
		go.transform.position = (parent == null ? Vector3.zero : parent.transform.position) + new Vector3(x, y, 0);
		return go;
	}

	static SpriteRenderer Sprite(GameObject go, string sprite, bool enabled = true)
	{
		SpriteRenderer r = go.AddComponent<SpriteRenderer>();
		r.sprite = new Sprite(sprite);
		r.enabled = enabled;
		return r;
	}

	static TextMesh Text(GameObject go, string text, bool enabled = true)
	{
		TextMesh t = go.AddComponent<TextMesh>();
		t.text = text;
		// The MeshRenderer's enabled flag decides visibility: Commands.Show lists a text only when
		// its renderer is enabled and the text is not empty, so Credits starts hidden.
		go.AddComponent<MeshRenderer>().enabled = enabled;
		return t;
	}

	/// <summary>A screen button: a text with a box that the camera's rays hit.</summary>
	static GameObject Button(string name, string text, float x, float y, float width = 6)
	{
		GameObject go = Obj(name, x, y);
		Text(go, text);
		// A 3D BoxCollider, width by 2 units; Commands' click command aims at the centre of this
		// box.
		go.AddComponent<BoxCollider>().size = new Vector3(width, 2, 1);
		return go;
	}

	static BoxCollider2D Box(GameObject go, bool trigger, float width = 1, float height = 1)
	{
		BoxCollider2D c = go.AddComponent<BoxCollider2D>();
		c.isTrigger = trigger;
		c.size = new Vector2(width, height);
		return c;
	}

	static GameObject Sensor(string name, float x, float y, GameObject parent = null, int verso = 0)
	{
		GameObject go = Child(name, x, y, parent);
		// Every sensor is a 2×6 trigger; a non-zero verso also adds Script_Uscita_Cat with that
		// direction.
		Box(go, true, 2, 6);
		if (verso != 0) go.AddComponent<Script_Uscita_Cat>().verso = verso;
		return go;
	}

	/// <summary>A child of a prefab is part of that prefab; any other object is in the scene.</summary>
	static GameObject Child(string name, float x, float y, GameObject parent)
	{
		// Children of a prefab must be prefabs too, so the pieces nested in cat_to_cat or a moving
		// block stay with their prefab.
		return parent != null && Host.IsPrefab(parent) ? Prefab(name, x, y, parent) : Obj(name, x, y, parent);
	}

	static List<Sprite> Frames(string name, int count)
	{
		// Numbers the frames from 1: Frames("player_corsa", 6) gives player_corsa_1 to
		// player_corsa_6.
		return Enumerable.Range(1, count).Select(i => new Sprite(name + "_" + i)).ToList();
	}

	static GameObject Camera()
	{
		GameObject cam = Obj("Main_Camera", 0, 0, null, -10);
		// The tag is what lets Camera.main find this camera; with orthographicSize 10 the view is
		// 20 units tall.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>().orthographicSize = 10;
		return cam;
	}

	/// <summary>The black screen used by every fade, starting opaque; it follows the camera.</summary>
	static void Transition(GameObject camera)
	{
		GameObject t = Obj("transition", 0, 0, camera, 9);
		Sprite(t, "nero").color = Color.black;
		// At 40×24 it covers the whole view: 24 is more than the 20-unit height, and 40 is more
		// than the 16:9 width of about 35.6.
		t.transform.localScale = new Vector3(40, 24, 1);
	}

	/// <summary>
	/// The Timer with the music (looping) and effects sources and the clips; the first scene's
	/// Timer survives loads and later ones remove themselves in Awake, so that script goes last.
	/// </summary>
	static void Timer()
	{
		GameObject timer = Obj("Timer", 0, 0);
		timer.AddComponent<AudioSource>();
		// The first source does not loop, the second does, and they stay in the order they were
		// added.
		timer.AddComponent<AudioSource>().loop = true;
		Audio audio = timer.AddComponent<Audio>();
		audio.pulsante = new AudioClip("pulsante");
		audio.tastiera = new AudioClip("tastiera");
		audio.salto = new AudioClip("salto");
		audio.rotolamento = new AudioClip("rotolamento");
		audio.stone1 = new AudioClip("stone1");
		audio.stone2 = new AudioClip("stone2");
		audio.morte = new AudioClip("morte");
		audio.cat = new AudioClip("cat");
		audio.bandiera = new AudioClip("bandiera");
		audio.cambioGravita = new AudioClip("cambioGravita");
		// RankLabel looks up "Timer" and asks its Timer_Tempo_Gioco for a request number, so any
		// scene that uses RankLabel needs this object.
		timer.AddComponent<Timer_Tempo_Gioco>();
	}

	// ---- Menu ----

	public static void Menu()
	{
		GameObject cam = Camera();
		cam.AddComponent<script_camera_menu>();
		Transition(cam);
		Button("First_Button", "PLAY", 0, 4, 8);
		Button("Second_Button", "SETTINGS", 0, 0, 8);
		Button("Third_Button", "QUIT", 0, -4, 8);
		GameObject facebook = Obj("Facebook", 15, -8);
		Sprite(facebook, "facebook");
		facebook.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
		Text(Obj("Credits", 10, 4), "Credits\nCode and art: the team", false);

		// The runner of the background, on its ground, with obstacles sliding toward it.
		GameObject player = Obj("Player", -10, -6);
		Sprite(player, "player_corsa_1");
		player.AddComponent<Rigidbody2D>();
		Box(player, false, 1, 1.8f);
		// The player's feet (y -6 minus half of 1.8) sit at -6.9, which is the top of the ground
		// added below.
		player.AddComponent<Gravita>().gravita = -170;
		script_player_menu runner = player.AddComponent<script_player_menu>();
		runner.spritesCorsa = Frames("player_corsa", 6);
		runner.spritesRoll = Frames("player_roll", 8);
		runner.spritesFrontFlip = Frames("player_flip", 8);
		// The ground is 60 wide and centred at x -10, so it reaches from -40 to 20.
		Box(Obj("terra", -10, -7.4f), false, 60, 1);
		// Each sensor sits 4 units before its obstacle, so the one for the obstacle at x 10 is at
		// x 6.
		MenuObstacle("ostacolo_salto", 10, "sensore_capriola");
		MenuObstacle("ostacolo_rotola", 40, "sensore_roll");
		Timer();
	}

	static void MenuObstacle(string name, float x, string sensor)
	{
		GameObject ostacolo = Obj(name, x, -6);
		Sprite(ostacolo, "spina");
		ostacolo.AddComponent<Rigidbody2D>();
		ostacolo.AddComponent<Script_Distruzione_Ostacoli>();
		Box(Obj(sensor, -4, 0, ostacolo), true, 1, 4);
	}

	// ---- Level selection ----

	public static void LevelSelection()
	{
		GameObject cam = Camera();
		Transition(cam);
		GameObject icon = Prefab("Level");
		Sprite(icon, "livello_bloccato");
		icon.AddComponent<BoxCollider>().size = new Vector3(3, 3, 1);
		icon.AddComponent<script_Icon_Level>();
		// The icon is a prefab, so its number label is made as a prefab child and not as a scene
		// object.
		GameObject number = Prefab("Numero", 0, 0, icon);
		number.AddComponent<TextMesh>();
		number.AddComponent<MeshRenderer>();
		script_camera_level_selection selection = cam.AddComponent<script_camera_level_selection>();
		selection.Prefab_Level = icon;
		selection.levelUnlocked = new Sprite("livello_sbloccato");
		GameObject esci = Obj("Esci", 14, 7, null, 5);
		Sprite(esci, "esci");
		esci.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
		Timer();
	}

	// ---- Play scenes: the parts that a level and the endless mode share ----

	static GameObject PlayScene(string target)
	{
		Timer();
		GameObject cam = Camera();
		StateManagerCamera manager = cam.AddComponent<StateManagerCamera>();
		manager.target = target;
		manager.Resume_Sprite = new Sprite("resume");
		manager.Pause_Sprite = new Sprite("pausa");
		// The death sensor is a prefab trigger, given to Script_camera_morte, which holds it.
		GameObject sensoreMorte = Prefab("sensore_morte");
		Box(sensoreMorte, true);
		cam.AddComponent<Script_camera_morte>().sensore_morte = sensoreMorte;
		cam.AddComponent<MantieniSuonoCentrale>();
		Transition(cam);
		// Children of the camera at z offset 10 end up at z 0, so they move with the camera.
		GameObject pausa = Obj("pausa", 16, 8, cam, 10);
		Sprite(pausa, "pausa");
		pausa.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
		GameObject stop = Obj("stop", -16, 8, cam, 10);
		Sprite(stop, "stop", false);
		stop.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
		Text(Obj("Timer_Pausa", 0, 0, cam, 10), string.Empty).gameObject.AddComponent<Script_Timer_Pausa>();
		Text(Obj("FPS", 0, 9, cam, 10), string.Empty).gameObject.AddComponent<FPSCounter>();

		GameObject player = Obj("Player", 0, 0);
		// The player and its death box use layer 8, the obstacles and moving blocks layer 9, and
		// the body fragments layer 10.
		player.layer = 8;
		// The 1×1 box is stretched by this scale to 1×1.8.
		player.transform.localScale = new Vector3(1, 1.8f, 1);
		player.AddComponent<Rigidbody2D>();
		Box(player, false);
		player.AddComponent<Gravita>().gravita = -170;
		Sprite(Obj("PlayerSprite", 0, 0, player), "player_idle_1");
		GameObject morte = Obj("morteGameObj", 0, 0.5f, player);
		morte.layer = 8;
		Box(morte, false, 1, 0.5f);
		morte.AddComponent<script_Morte>();
		StateManager state = player.AddComponent<StateManager>();
		state.bandiera_presa = new Sprite("bandiera_presa");
		state.spritesIdle = Frames("player_idle", 4);
		state.spritesCorsa = Frames("player_corsa", 6);
		state.spritesRoll = Frames("player_roll", 8);
		state.spritesFrontFlip = Frames("player_flip", 8);
		state.spritesSaltoToCat = Frames("player_cat", 3);
		state.spritesUscitaCat = Frames("player_uscita_cat", 3);

		// A single material object is shared by all six fragments.
		PhysicsMaterial2D material = new PhysicsMaterial2D("senza_rimbalzo");
		foreach (string part in new[] { "corpo", "testa", "piede_destro", "piede_sinistro", "mano_destra", "mano_sinistra" })
		{
			// Each fragment starts far below the scene with its sprite hidden.
			GameObject fragment = Obj(part, 0, -30);
			fragment.layer = 10;
			Sprite(fragment, part, false);
			fragment.AddComponent<Rigidbody2D>();
			Box(fragment, true, 0.5f, 0.5f);
			fragment.AddComponent<Gravita>();
			fragment.AddComponent<ParteCorpo>().material = material;
		}
		return cam;
	}

	// ---- Levels ----

	/// <summary>One plain level with one of each piece the player meets; the goal leads to the next level.</summary>
	public static void Level(int n)
	{
		// Each level leads to the one after it, and the last goes back to the Menu: n = 29 leads
		// to Level_30, and n = 30 leads to the Menu.
		PlayScene(n < LevelCount ? "Level_" + (n + 1) : "Menu");
		// The 1×1 box is scaled to 400 wide, so it reaches from x -50 to 350, and its top at -0.9
		// meets the bottom of the 1.8-tall player at y 0.
		Box(Obj("terra", 150, -1.4f), false).transform.localScale = new Vector3(400, 1, 1);
		// Only the first level gets the touch hints and their two trigger zones.
		if (n == 1)
		{
			Box(Obj("touch_here_salto", 10, 0), true, 4, 6);
			Box(Obj("touch_here_rotola", 16, 0), true, 4, 6);
			GameObject touch = Obj("Touch_Here", 0, 0);
			Sprite(touch, "touch_here", false);
			Touch_Here_Script hint = touch.AddComponent<Touch_Here_Script>();
			hint.jump = new Sprite("touch_salta");
			hint.roll = new Sprite("touch_rotola");
		}
		Sensor("sensore_grande_salto", 20, 0);
		GameObject spine = Obj("spine", 30, 0);
		spine.layer = 9;
		Sprite(spine, "spine");
		Box(spine, false);
		Sensor("sensore_salto_gravitazionale", 40, 0, null, 1);
		Sensor("sensore_salto_to_cat", 55, 0, null, 1);
		GameObject parete = Obj("parete", 60, 5);
		Sprite(parete, "parete");
		// Scaled to 10 tall and centred at y 5, the wall stands from y 0 to 10.
		Box(parete, false).transform.localScale = new Vector3(1, 10, 1);
		Sensor("sensore_uscita_cat", 58, 12);
		MovingBlock(Obj("blocco_basso_mov", 80, 0.2f), 1);
		Sensor("Cambio_Direzione", 120, 0);
		// The finish sensor is at x 200, just before the flag at 205.
		Sensor("sensore_livello_completato", 200, 0);
		Sprite(Obj("Bandiera", 205, 2), "bandiera");
	}

	/// <summary>A block that slides when the player reaches its sensor, then locks at its stop.</summary>
	static void MovingBlock(GameObject block, int verso)
	{
		block.layer = 9;
		Sprite(block, "rombo");
		Box(block, false);
		// Kinematic, so it moves only when its script drives it.
		block.AddComponent<Rigidbody2D>().isKinematic = true;
		Script_Movimento_Blocco movimento = block.AddComponent<Script_Movimento_Blocco>();
		movimento.verso = verso;
		movimento.gravity = 250;
		// The centre is moved against verso, so with verso 1 the 7-wide box reaches from -7 to 0:
		// it lies wholly on the side the player comes from.
		Box(Child("sensore_mov", 0, 0, block), true, 7, 10).center = new Vector2(-verso * 3.5f, 0);
		Box(Child("sensore_ostacolo_mov_superato", 0, 4, block), true, 1, 6);
	}

	// ---- Endless mode ----

	public static void Resistenza()
	{
		// Endless mode has no next level, so it ends back at the Menu.
		GameObject cam = PlayScene("Menu");
		GameObject score = Obj("Score", 0, 8, cam, 10);
		Text(score, "0");
		score.AddComponent<Score>();

		GameObject angolo = Prefab("angolo"), bordo = Prefab("bordo"), bianco = Prefab("bianco");
		Sprite(angolo, "angolo");
		Sprite(bordo, "bordo");
		Sprite(bianco, "bianco");
		GameObject bassoFermo = Obstacle("blocco_basso_fermo");
		GameObject altoFermo = Obstacle("blocco_alto_fermo");
		GameObject bassoMov = Prefab("blocco_basso_mov");
		MovingBlock(bassoMov, 1);
		GameObject altoMov = Prefab("blocco_alto_mov");
		MovingBlock(altoMov, 1);
		// Three hidden "bianco" pieces are attached to the tall moving block; altoMov is a prefab,
		// so they are made as prefab children.
		foreach (string part in new[] { "bianco1", "bianco2", "bianco3" }) Sprite(Prefab(part, 0, 0, altoMov), "bianco", false);
		GameObject bandiera = Prefab("Cambio_Direzione");
		Sprite(bandiera, "bandiera");
		Box(bandiera, true, 2, 6);
		GameObject gravitazionale = Prefab("sensore_salto_gravitazionale");
		Box(gravitazionale, true);
		// Unlike the level's sensors, verso is left at its default here.
		gravitazionale.AddComponent<Script_Uscita_Cat>();

		GameObject blocco = Prefab("blocco_singolo");
		blocco.transform.localScale = new Vector3(100, 1.5f, 1);
		// The box covers x 0 to 1 and y -2 to 0 in local units, so with the scale it covers x 0 to
		// 100 and y -3 to 0.
		Box(blocco, false, 1, 2).center = new Vector2(0.5f, -1);
		GameObject capovolto = Prefab("blocco_singolo_capovolto");
		// The negative y scale mirrors the same box upward, to y 0 to 3.
		capovolto.transform.localScale = new Vector3(100, -1.5f, 1);
		Box(capovolto, false, 1, 2).center = new Vector2(0.5f, -1);

		GameObject cat = Prefab("cat_to_cat");
		Sprite(cat, "cat_to_cat");
		GameObject parete1 = Prefab("parete", 0, 0, cat), parete2 = Prefab("parete", 8, 4, cat);
		foreach (GameObject parete in new[] { parete1, parete2 })
		{
			Sprite(parete, "parete");
			Box(parete, false, 1, 10);
		}
		// Because cat is a prefab, Sensor makes these two sensors as part of it through Child.
		Sensor("sensore_salto_to_cat", -4, -7, cat, 1);
		Sensor("sensore_uscita_cat", 4, 4, cat);
		cat.AddComponent<cat_to_cat_script>().blocco_singolo = blocco;

		// Each block script gets references to the prefabs above, for the pieces it places.
		blocco_singolo_script singolo = blocco.AddComponent<blocco_singolo_script>();
		singolo.angolo = angolo; singolo.bordo = bordo; singolo.bianco = bianco;
		singolo.blocco_singolo = blocco;
		singolo.blocco_basso_fermo = bassoFermo; singolo.blocco_alto_fermo = altoFermo;
		singolo.blocco_basso_mov = bassoMov; singolo.blocco_alto_mov = altoMov;
		singolo.bandiera_obj = bandiera;
		singolo.blocco_singolo_capovolto = capovolto;
		singolo.sensore_salto_gravitazionale = gravitazionale;
		singolo.cat_to_cat = cat;
		blocco_singolo_capovolto_script rovescio = capovolto.AddComponent<blocco_singolo_capovolto_script>();
		rovescio.angolo = angolo; rovescio.bordo = bordo; rovescio.bianco = bianco;
		rovescio.blocco_singolo = blocco;
		rovescio.blocco_singolo_capovolto = capovolto;
		rovescio.blocco_basso_fermo = bassoFermo; rovescio.blocco_alto_fermo = altoFermo;
		rovescio.blocco_basso_mov = bassoMov; rovescio.blocco_alto_mov = altoMov;
		rovescio.bandiera_obj = bandiera;
		rovescio.sensore_salto_gravitazionale = gravitazionale;

		// The first ground block, under the player's feet.
		GameObject first = (GameObject)Object.Instantiate(blocco);
		// Its box then reaches from x -20 to 80 with its top at y -0.9, the height of the player's
		// feet.
		first.transform.position = new Vector3(-20, -0.9f, 0);
	}

	/// <summary>A still obstacle with the sensor above it that scores when the player passes.</summary>
	static GameObject Obstacle(string name)
	{
		GameObject o = Prefab(name);
		o.layer = 9;
		Sprite(o, "spine");
		Box(o, false);
		// The scoring sensor is a 1×6 trigger, 4 units above the obstacle.
		Box(Prefab("sensore_ostacolo_superato", 0, 4, o), true, 1, 6);
		return o;
	}

	// ---- Scores screen ----

	public static void PunteggiOnline(string rankUrl)
	{
		// The Timer comes first because RankLabel's GetScores looks it up.
		Timer();
		GameObject cam = Camera();
		cam.AddComponent<Camera_Punteggi>();
		// These coordinates must match the ones GetScores sets when it moves the board back to the
		// top.
		GameObject rank = Obj("Rank", -5.840541f, 4.933399f, null, -0.2f);
		Text(rank, string.Empty);
		rank.AddComponent<RankLabel>().url = rankUrl;
		Text(Obj("Name", 0, 0, rank), string.Empty);
		Text(Obj("Punteggi", 10, 0, rank), string.Empty);
		Text(Obj("YourPosition", 13, -5), string.Empty);
		Text(Obj("Position", 13, -6.5f), string.Empty);
		Button("Today", "Today", -10, 8);
		Button("Facebook", "Facebook", -2, 8);
		Button("AllTime", "All time", 6, 8);
		Button("Play", "Play", 15, -8.5f, 4);
		// This box is 24×13 and sits behind the board at z 1.
		Obj("RankSpace", 0, -1.5f, null, 1).AddComponent<BoxCollider>().size = new Vector3(24, 13, 1);
		Text(Obj("ScoreLabel", 15, 3), string.Empty).gameObject.AddComponent<ScoreLabel>();
		Text(Obj("BestScoreLabel", 15, 1), string.Empty).gameObject.AddComponent<BestScoreLabel>();
	}
}
